using UnityEngine;

namespace FrameWorkHelper
{
    /// <summary>
    /// 从 Resources 加载预制体并生成实例
    /// </summary>
    public class ResourcesManager : MonoSingleton<ResourcesManager>
    {
        /// <summary>
        /// 生成预制体 Name 的实例(放在 Parent 下),返回它身上的 T
        /// </summary>
        public T Load<T>(string Name, Transform Parent = null) where T : Component
        {
            GameObject prefab = Resources.Load<GameObject>(Name);
            GameObject model = Parent == null ? Instantiate(prefab) : Instantiate(prefab, Parent);
            return model.GetComponent<T>();
        }
    }
}
