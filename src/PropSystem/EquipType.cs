namespace SyviTec.PropSystem
{
    /// <summary>
    /// 装备类型
    /// </summary>
    [System.Serializable]
    public enum EquipType
    {
        /// <summary>
        /// 武器
        /// </summary>
        Weapon,
        /// <summary>
        /// 衣服
        /// </summary>
        Cloth,
        /// <summary>
        /// 披风
        /// </summary>
        Cape,
        /// <summary>
        /// 腰带
        /// </summary>
        Belt,
        /// <summary>
        /// 护腕
        /// </summary>
        HuWan,
        /// <summary>
        /// 项链
        /// </summary>
        XiangLian,
        /// <summary>
        /// 挂坠
        /// </summary>
        GuaZhui,
        /// <summary>
        /// 戒指
        /// </summary>
        JieZhi,
        /// <summary>
        /// 鞋子
        /// </summary>
        XieZi,
        /// <summary>
        /// 护符
        /// </summary>
        HuFu
    }
}
