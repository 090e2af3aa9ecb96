namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 阵容羁绊枚举
    /// </summary>
    [System.Serializable]
    public enum ZhenRongJiBanTypeEnum
    {
        /// <summary>
        /// 三国群英
        /// </summary>
        SanGuoQunYing,
        /// <summary>
        /// 梁山群雄
        /// </summary>
        LiangShanQunXiong,
        /// <summary>
        /// 倾国倾城
        /// </summary>
        QingGuoQingCheng,
        /// <summary>
        /// 千古流芳
        /// </summary>
        QianGuLiuFang,
        /// <summary>
        /// 神鬼致意
        /// </summary>
        ShenGuiZhiYi,
        /// <summary>
        /// 万人敌
        /// </summary>
        WanRenDi,
        /// <summary>
        /// 乱世谋臣
        /// </summary>
        LuanShiMouCheng,
        /// <summary>
        /// 济世名医
        /// </summary>
        JiShiMingYi,
        /// <summary>
        /// 忠肝义胆
        /// </summary>
        ZhongGangYiDan,
        /// <summary>
        /// 杰骜不逊
        /// </summary>
        JieAoBuXun,
        /// <summary>
        /// 义勇犯顾
        /// </summary>
        YiWuFanGu,

        /// <summary>
        /// 羲星屈景
        /// </summary>
        XiXingQuJing,
    }
}
