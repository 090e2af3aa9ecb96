namespace SyviTec.PropSystem
{
    /// <summary>
    /// All is 0, so an unset Prop_Type means every category. It is a filter choice, not a real item
    /// kind.
    /// </summary>
    [System.Serializable]
    public enum Prop_Type
    {
        /// <summary>
        /// 所有
        /// </summary>
        All,
        /// <summary>
        /// 装备
        /// </summary>
        Equi,
        /// <summary>
        /// 灵气
        /// </summary>
        LingQi,
        /// <summary>
        /// 物材
        /// </summary>
        Mat,
        /// <summary>
        /// 令牌
        /// </summary>
        LingPai,
        /// <summary>
        /// 宝石
        /// </summary>
        BaoShi,
        /// <summary>
        /// 碎片
        /// </summary>
        SuiPian,
        /// <summary>
        /// 宝箱
        /// </summary>
        BaoXiang,
        /// <summary>
        /// 资产
        /// </summary>
        Asset,
        /// <summary>
        /// 特殊
        /// </summary>
        Special
    }
}
