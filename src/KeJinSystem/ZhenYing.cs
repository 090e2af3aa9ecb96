namespace SyviTec.KeJinSystem
{
    /// <summary>
    /// 客官阵营
    /// </summary>
    [System.Serializable]
    public enum ZhenYing
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        Default = 0,
        /// <summary>
        /// 东
        /// </summary>
        East = 1,
        /// <summary>
        /// 西
        /// </summary>
        West = 2
    }
}
