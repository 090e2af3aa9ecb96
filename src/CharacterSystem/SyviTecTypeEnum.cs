namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 角色行会枚举
    /// </summary>
    [System.Serializable]
    public enum SyviTecTypeEnum
    {
        /// <summary>
        /// Numbering starts at 1, so FuZhu is 2 and FaShu is 6. A default(SyviTecTypeEnum) is 0,
        /// which matches no member.
        /// </summary>
        All = 1,
        /// <summary>
        /// 辅助
        /// </summary>
        FuZhu,
        /// <summary>
        /// 弹克
        /// </summary>
        TanKe,
        /// <summary>
        /// 刺客
        /// </summary>
        CiKe,
        /// <summary>
        /// 战士
        /// </summary>
        ZhanShi,
        /// <summary>
        /// 法术
        /// </summary>
        FaShu,
    }
}
