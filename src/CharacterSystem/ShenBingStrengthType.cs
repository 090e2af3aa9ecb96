namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 神兵强化的类型
    /// </summary>
    [System.Serializable]
    public enum ShenBingStrengthType
    {
        /// <summary>
        /// 赤焰炼神兵
        /// </summary>
        Fire_Lian,
        /// <summary>
        /// 玄水炼神兵
        /// </summary>
        Water_Lian
    }
}
