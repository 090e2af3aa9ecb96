using System;

namespace FrameWorkHelper
{
    /// <summary>
    /// 按类名反射创建对象
    /// </summary>
    public static class ReflectionClasstFactory
    {
        /// <summary>
        /// 每次新建一个全名为 FullName 的类(在 T 所在的程序集中查找)的对象;NonPublic 为真时也可用非公开的构造函数
        /// </summary>
        public static T CreatReflectionClassObject<T>(string FullName, bool NonPublic)
        {
            Type type = typeof(T).Assembly.GetType(FullName, true);
            return (T)Activator.CreateInstance(type, NonPublic);
        }
    }
}
