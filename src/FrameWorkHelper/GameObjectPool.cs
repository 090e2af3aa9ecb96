using System.Collections.Generic;
using UnityEngine;

namespace FrameWorkHelper
{
    /// <summary>
    /// 对象池:物体用完后由自己 SetActive(false) 交回,下次加载同名预制体时重新使用
    /// </summary>
    public class GameObjectPool : MonoSingleton<GameObjectPool>
    {
        private readonly Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// 取一个未激活的 Name 实例放到 Parent 下并激活,没有就新生成一个;返回它身上的 T
        /// </summary>
        public T LoadModel<T>(string Name, Transform Parent) where T : Component
        {
            if (!pool.TryGetValue(Name, out List<GameObject> models))
            {
                models = new List<GameObject>();
                pool.Add(Name, models);
            }
            // Objects destroyed with their scene count as null and are dropped.
            models.RemoveAll(a => a == null);
            GameObject model = models.Find(a => !a.activeSelf);
            if (model == null)
            {
                model = Instantiate(Resources.Load<GameObject>(Name), Parent);
                models.Add(model);
            }
            else
            {
                model.transform.SetParent(Parent, false);
                model.SetActive(true);
            }
            return model.GetComponent<T>();
        }
    }
}
