namespace SyviTec.PropSystem
{
    /// <summary>
    /// 效果的名字
    /// </summary>
    [System.Serializable]
    public enum EffectNameEnum
    {
        /// <summary>
        /// 改变战斗属性
        /// </summary>
        ChangeBattleProperty,
        /// <summary>
        /// 进场效果
        /// </summary>
        EntryEffect,
        /// <summary>
        /// 升到最高级
        /// </summary>
        Max_Level,
        /// <summary>
        /// 战斗属性
        /// </summary>
        AllProperty,

        /// <summary>
        /// 刷新突破
        /// </summary>
        RefreshTuPo,

        /// <summary>
        /// 减少副本关卡
        /// </summary>
        ReduceMapGuanKa,

        /// <summary>
        /// 增加扫荡挂机
        /// </summary>
        GetHoursSaoDang,

        /// <summary>
        /// 获得御灵师经验
        /// </summary>
        GetYuLingShiEXP,

        /// <summary>
        /// 缩短器定等级的等待时间
        /// </summary>
        ReDuceQiDingLevelTime,

        /// <summary>
        /// 增加炼器经验
        /// </summary>
        AddLianQiEXP,

        /// <summary>
        /// Entries added after AddLianQiEXP extend the list at the end, so earlier stored values
        /// stay unchanged.
        /// </summary>
        AddTuJianEXP,

        AddMark,

        AddBattleSpeed,

        AddDianKa,

        Add_XunBaoTiLi,

        /// <summary>
        /// This is the last effect kind; new kinds go after it to keep existing values stable.
        /// </summary>
        Add_YuLingShi_Property,
    }
}
