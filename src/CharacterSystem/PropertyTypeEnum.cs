namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 属性类型枚举
    /// </summary>
    [System.Serializable]
    public enum PropertyTypeEnum
    {
        /// <summary>
        /// 攻击力
        /// </summary>
        ATK,

        /// <summary>
        /// 防御力
        /// </summary>
        DEF,

        /// <summary>
        /// 生命值
        /// </summary>
        HP,

        /// <summary>
        /// 速度
        /// </summary>
        Speed,

        /// <summary>
        /// 命中
        /// </summary>
        MingZhong,

        /// <summary>
        /// 闪避
        /// </summary>
        ShanBi,

        /// <summary>
        /// 暴击
        /// </summary>
        BaoJi,

        /// <summary>
        /// 暴击抗性
        /// </summary>
        BaoJi_Resist,

        /// <summary>
        /// 暴击伤害
        /// </summary>
        BaoJi_Damage,

        /// <summary>
        /// 连击数
        /// </summary>
        LianJi,

        /// <summary>
        /// 反击
        /// </summary>
        FanJi,

        /// <summary>
        /// 恢复类
        /// </summary>
        Recovery,

        /// <summary>
        /// 吸血类
        /// </summary>
        XiXie,

        /// <summary>
        /// 增伤
        /// </summary>
        DamageAddition,

        /// <summary>
        /// 减伤
        /// </summary>
        DamageReduce,

        /// <summary>
        /// 无视防御力
        /// </summary>
        Igonore_DEF,
        
        /// <summary>
        /// 返伤
        /// </summary>
        RetrunDamage,
        
        /// <summary>
        /// 幸运值
        /// </summary>
        Lucky,

        /// <summary>
        /// 生命上限扩展(突破等级上限)
        /// </summary>
        MAX_HP_EX,

        /// <summary>
        /// 攻击上限扩展(突破等级上限)
        /// </summary>
        MAX_ATK_EX,
    }
}
