namespace SyviTec.UI
{
    /// <summary>
    /// 布阵的枚举类
    /// </summary>
    public enum BuZhenType
    {
        /// <summary>
        /// 默认状态
        /// </summary>
        Default,

        /// <summary>
        /// 拖拽状态
        /// </summary>
        Draging,
    }
}
