namespace SyviTec.PropSystem
{
    /// <summary>
    /// 印记枚举
    /// </summary>
    [System.Serializable]
    public enum Mark_Enum
    {
        /// <summary>
        /// 降低物可行的寒铁
        /// </summary>
        Reduce_HanTie,

        /// <summary>
        /// 增加装备经验
        /// </summary>
        Add_Equip_EXP,

        /// <summary>
        /// 增加装备速度
        /// </summary>
        Add_Equip_Speed,

        /// <summary>
        /// 增加装备属性
        /// </summary>
        Add_Equip_Property,

        /// <summary>
        /// 装备赋术词条
        /// </summary>
        Equip_FuShuEntry,

        /// <summary>
        /// 减少物可行物材神事
        /// </summary>
        Reduce_WuCaiShenShi,

        /// <summary>
        /// 加快器定等级升级
        /// </summary>
        Add_QiDing_LevelUp_Speed,

        /// <summary>
        /// 器定等级提升装备属性
        /// </summary>
        Add_EquipProperty_QiDingLevel,

        /// <summary>
        /// 炼器等级提升装备属性
        /// </summary>
        Add_EquipProperty_LianQiLevel,

        /// <summary>
        /// 增加熔炼锻炼消耗物材
        /// </summary>
        Add_RongLianQiangHuaStore,

        /// <summary>
        /// 减少锻炼消耗
        /// </summary>
        Reduce_QiangHuaStore,

        /// <summary>
        /// 减少阵问消耗
        /// </summary>
        ReDuce_ZhenWen,

        /// <summary>
        /// 影响阵法攻击力
        /// </summary>
        Add_ZhenFa_ATK,

        /// <summary>
        /// 影响阵法防御力
        /// </summary>
        Add_ZhenFa_DEF,

        /// <summary>
        /// 影响阵法穿透
        /// </summary>
        Add_ZhenFa_ChuanTou,

        /// <summary>
        /// 影响阵法生命值
        /// </summary>
        Add_ZhenFa_HP,

        /// <summary>
        /// 掉落御里获得
        /// </summary>
        Add_Drop_YuLi,

        /// <summary>
        /// This name appears with no summary and sits between the YuLi drop and CanNian entries.
        /// Renumbering would shift all the marks after it.
        /// </summary>
        Reduce_Level_YuLi,

        /// <summary>
        /// 减少残念
        /// </summary>
        Reduce_CanNian,

        /// <summary>
        /// 破境石消耗
        /// </summary>
        Reduce_PoJingShi,

        /// <summary>
        /// 神通残念消耗
        /// </summary>
        Reduce_ShenTong,

        /// <summary>
        /// 缩减刷新抽奖时间
        /// </summary>
        Reduce_ChouJiangRefreTime,

        /// <summary>
        /// 增加试练次数
        /// </summary>
        ShiLianChou_AddCount,
        
        /// <summary>
        /// 模拟抽奖刷新
        /// </summary>
        Refresh_ChouJiang_GetProp,
        
        /// <summary>
        /// These four drop marks are separated by enemy grade and have no summaries.
        /// </summary>
        All_Enemy_Drop,
        Boss_Drop,
        JingYing_Drop,
        LouLou_Drop,
        
        /// <summary>
        /// 掉落，增加扫荡收益
        /// </summary>
        SaoDangShouYi,
        
        /// <summary>
        /// 熔炼，出售，靓仔高售价
        /// </summary>
        Store_Sell_Price,
        
        /// <summary>
        /// 商店刷新时间缩短
        /// </summary>
        Store_RefreTime,
        
        /// <summary>
        /// 商店折扣更低
        /// </summary>
        Store_Lower_ZheKou,
        
        
        /// <summary>
        /// Marks without summaries still take the next value in sequence.
        /// </summary>
        GetRefreTuPoCount,

        /// <summary>
        /// 增加御里士经验
        /// </summary>
        AddYuLingShi_EXP,
        
        AddTuJianExp,
        
        /// <summary>
        ///  增加图鉴属性
        /// </summary>
        TuJian_ATK, 
        TuJian_DEF, 
        TuJian_ChuanTou, 
        TuJian_HP, 
 
        /// <summary>
        /// 每一张图鉴增加战力
        /// </summary>
        EveryTuJianAddDamage,

        /// <summary>
        /// 减少历事本基
        /// </summary>
        Reduce_LiShiBenJi,
        
        
        /// <summary>
        /// The Extal_ group runs on across the separate comma line through Extal_LianQiBaoDian as
        /// one continuous block.
        /// </summary>
        Extal_Money,   
        Extal_LiShiBenJi, 
        Extal_HanTie,
        Extal_ZhenWen, 
        Extal_RandomJinNang,
        Extal_YuLingBaoDian, 
        Extal_GuaiWuTuJian
        ,
        Extal_LianQiBaoDian,

        /// <summary>
        /// These Task_ marks line up by name with the task counters in the other enums, but each
        /// enum has its own numbering.
        /// </summary>
        Task_Make_Equip_Count,
        Task_RongLian_Equip_Count,
        Task_HeCheng_Equip_Count,
        Task_Cost_MoneyCount,
        Task_TaskFinish_Count,

        JingJiCount,
        XuanShangCount,
        WorldBossCount,

        /// <summary>
        /// ZhanBai is also a member name in Task_Detail; the two are separate enums with different
        /// numeric values.
        /// </summary>
        ZhanBai,
        
        VIP_YuLiDrop,

        VIP_SaoDangSpeed,
        
        VIP_PercentAddCount,
        
        VIP_EquipSpeed,
        
        
        MingShang_XunBao_TiLi_Limit,
        
        
        MingShang_RenFang,
        MingShang_DiFang,
        MingShang_TianFang,
        MingShang_CangBaoTu,

        VIP_MZ_BJ,
        
        /// <summary>
        /// The four Wing marks are the last members and take the highest values.
        /// </summary>
        Wing_CB_1,
        Wing_CB_2,
        Wing_CB_3,
        Wing_CB_4
    }
}
