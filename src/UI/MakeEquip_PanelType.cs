namespace SyviTec.UI
{
    /// <summary>
    /// 制作装备面板的枚举
    /// </summary>
    public enum MakeEquip_PanelType
    {
        /// <summary>
        /// 锻炼
        /// </summary>
        DuanZao,
        /// <summary>
        /// 熔炼
        /// </summary>
        RongLian,
        /// <summary>
        /// 合成
        /// </summary>
        HeCheng,
        /// <summary>
        /// 强化
        /// </summary>
        QiangHua,
        /// <summary>
        /// 神兵
        /// </summary>
        ShenBing,
    }
}
