using UnityEngine;

namespace FrameWorkHelper
{
    /// <summary>
    /// 单例基类: Instance 是场景中的 T(包括未激活的),场景中没有时新建一个物体挂上 T.
    /// Init 在实例确定时调用一次.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;
        private bool inited;

        public static T Instance
        {
            get
            {
                // A destroyed instance compares equal to null, so after a scene change the new
                // scene's object is found.
                if (instance == null)
                {
                    T found = FindObjectOfType<T>(true);
                    if (found == null)
                    {
                        found = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    SetInstance(found);
                }
                return instance;
            }
        }

        private static void SetInstance(T target)
        {
            instance = target;
            if (!target.inited)
            {
                target.inited = true;
                target.Init();
            }
        }

        /// <summary>
        /// 第一个醒来的实例成为单例(子类自己写了 Awake 时不会调用这里).
        /// </summary>
        protected virtual void Awake()
        {
            if (instance == null)
            {
                SetInstance((T)this);
            }
        }

        /// <summary>
        /// 初始化,每个实例只调用一次
        /// </summary>
        public virtual void Init()
        {
        }
    }
}
