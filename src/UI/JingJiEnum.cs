namespace SyviTec.UI
{
    /// <summary>
    /// 竞技场板块类型
    /// </summary>
    public enum UIBlockJingJi_BlockType
    {
        /// <summary>
        /// 排行榜
        /// </summary>
        PaiHang,
        /// <summary>
        /// 奖励
        /// </summary>
        JiangLi,
        /// <summary>
        /// 日志
        /// </summary>
        JiLu
    }


    /// <summary>
    /// 竞技场面板类型枚举
    /// </summary>
    public enum UIPanel_JingJi_Totally_Type
    {
        /// <summary>
        /// 竞技
        /// </summary>
        JingJi,
        /// <summary>
        /// 悬赏
        /// </summary>
        XuanShang,
        /// <summary>
        /// 世界卡厄思
        /// </summary>
        ShiJie,

        /// <summary>
        /// The fourth arena panel mode, placed after ShiJie.
        /// </summary>
        ZhengDuo
    }
}
