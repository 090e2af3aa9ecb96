namespace SyviTec.JieSuanSystem
{
    /// <summary>
    /// 結算枚举种类
    /// </summary>
    public enum JieSuanTypeEnum
    {
        /// <summary>
        /// 炼器等级
        /// </summary>
        LianQiLv,

        /// <summary>
        /// 器定等级
        /// </summary>
        QiDingLv,

        /// <summary>
        /// 打造装备数量
        /// </summary>
        MakeEquipCount,

        /// <summary>
        /// 强化锻炼
        /// </summary>
        QiangHuaLv,

        /// <summary>
        /// 合成
        /// </summary>
        HeChengCount,

        /// <summary>
        /// 上阵影灵等级
        /// </summary>
        ShangZhen_SyviTec_Lv,

        /// <summary>
        /// 战力
        /// </summary>
        ZhanLi,

        /// <summary>
        /// 影灵神通
        /// </summary>
        SyviTec_ShenTong,

        /// <summary>
        /// 通关数量
        /// </summary>
        TongGuanCount,

        /// <summary>
        /// 解锁阵法
        /// </summary>
        JieSuoZhenFaCoung,

        /// <summary>
        /// Members without a summary keep their place in the sequence. Adding or removing any
        /// member renumbers every one after it.
        /// </summary>
        MaxZhenFaLevel,

        /// <summary>
        /// 抽奖次数
        /// </summary>
        ChouJiangCount,

        /// <summary>
        /// 研究等级
        /// </summary>
        YanJiu_Lv,

        /// <summary>
        /// 影灵数量
        /// </summary>
        SyviTecCount,


        /// <summary>
        /// The counters from here down line up with counters in Mark_Enum and Task_Detail, but each
        /// enum has its own numbering, so convert by name rather than by integer.
        /// </summary>
        TuJianLevel,

        StoreCostMoney,

        RemandMoney,

        TaskCount,

        JingJiCount,

        XuanShangCount,

        WorldBossCount,
    }
}
