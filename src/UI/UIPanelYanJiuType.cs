namespace SyviTec.UI
{
    /// <summary>
    /// The research panel tabs; Maker is 0 and therefore the default tab value.
    /// </summary>
    public enum UIPanelYanJiuType
    {
        /// <summary>
        /// 改造
        /// </summary>
        Maker,
        /// <summary>
        /// 属性
        /// </summary>
        Asset,
        /// <summary>
        /// 战斗
        /// </summary>
        Battle,
        /// <summary>
        /// 其他
        /// </summary>
        Other,
    }
}
