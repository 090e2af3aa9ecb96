namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Picks the style used to show a popup battle text; normal is the zero value and so the
    /// default.
    /// </summary>
    public enum ShowStringType
    {
        /// <summary>
        /// 普通文本
        /// </summary>
        normal,
        /// <summary>
        /// 治疗文本
        /// </summary>
        ZhiLiao,
        /// <summary>
        /// 红色文本
        /// </summary>
        Red,
        /// <summary>
        /// 白色文本
        /// </summary>
        White
    }
}
