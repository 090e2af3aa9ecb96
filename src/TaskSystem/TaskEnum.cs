namespace SyviTec.TaskSystem
{
    /// <summary>
    /// 任务类型
    /// </summary>
    [System.Serializable]
    public enum TaskType
    {
        /// <summary>
        /// 所有
        /// </summary>
        All,

        /// <summary>
        /// 进程任务
        /// </summary>
        Task_JinChen,

        /// <summary>
        /// 通关任务
        /// </summary>
        Task_TongGuan,

        /// <summary>
        /// 兑换任务
        /// </summary>
        Task_DuiHuan
    }

    /// <summary>
    /// 任务详情类型
    /// </summary>
    [System.Serializable]
    public enum Task_Detail
    {
        /// <summary>
        /// 起始
        /// </summary>
        ChuShi,
        /// <summary>
        /// 上阵影灵等级
        /// </summary>
        ShangZhen_SyviTecLV,

        /// <summary>
        /// 制作装备数量
        /// </summary>
        Make_Equip_Count,

        /// <summary>
        /// 装备穿戴
        /// </summary>
        EquipLoad,

        /// <summary>
        /// 七路等级
        /// </summary>
        QiLu_LV,

        /// <summary>
        /// 熔炼装备次数
        /// </summary>
        RongLian_Equip_Count,

        /// <summary>
        /// 锻造等级
        /// </summary>
        QiangHua_Lv,

        /// <summary>
        /// 系统设置-扫荡-开启
        /// </summary>
        SaoDangOpen,

        /// <summary>
        /// 系统设置-扫荡-设置
        /// </summary>
        SheZhiSaoDang,

        /// <summary>
        /// 通关图
        /// </summary>
        TongGuan_Map,

        /// <summary>
        /// 神通等级
        /// </summary>
        ShenTongLv,

        /// <summary>
        /// 提升星级
        /// </summary>
        TiSheng_Star,

        /// <summary>
        /// 影灵装备
        /// </summary>
        SyviTecEquip,

        /// <summary>
        /// 合成装备
        /// </summary>
        HeCheng_Equip_Count,

        /// <summary>
        /// 解锁地图
        /// </summary>
        JieSuoMap,

        /// <summary>
        /// 解锁阵法数量
        /// </summary>
        JieSuo_ZhenFa_Count,

        /// <summary>
        /// 阵法等级
        /// </summary>
        ZhenFa_Lv,

        /// <summary>
        /// 抽奖次数
        /// </summary>
        ChouJiangCount,

        /// <summary>
        /// 研究等级
        /// </summary>
        YanJiu_Lv,

        /// <summary>
        /// 炼气等级
        /// </summary>
        LianQiLv,

        /// <summary>
        /// 解锁影灵数量
        /// </summary>
        JieSuoSyviTecCount,

        /// <summary>
        /// 图鉴等级
        /// </summary>
        TuJian_Level,

        /// <summary>
        /// 商店的使用情况
        /// </summary>
        Store_Use,

        /// <summary>
        /// 御灵石等级
        /// </summary>
        YuLingLv,

        /// <summary>
        /// 回收
        /// </summary>
        HuiShou,
        
        /// <summary>
        /// 战败（熔炼，兑换术术，费用）
        /// </summary>
        ZhanBai,
        
        /// <summary>
        /// 影灵等级
        /// </summary>
        SyviTec_Lv,
        
        /// <summary>
        /// 超过三转开启
        /// </summary>
        OverZhuanZhi,
        /// <summary>
        ///  开启声兽
        /// </summary>
        OpenShengShou,

        /// <summary>
        /// Unlock-type task details; each member takes the next implicit value after OpenShengShou.
        /// </summary>
        OpenZhenYing,

        OpenXunBao,
        
        OpenShiLian,
        /// <summary>
        /// The name is used exactly as spelled. Renaming it breaks any data that stores the name.
        /// </summary>
        OpenChiBnag,
        OpenMingShang,
        OpenShenBing,
        PlayerGongJu,
        OpenZhuanSheng,
        OpenZhongJu,
        /// <summary>
        /// This is the last task detail, so new kinds are appended after it.
        /// </summary>
        TongGuanZhongJu,
    }
}
