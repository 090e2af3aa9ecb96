namespace SyviTec.UI
{
    /// <summary>
    /// 点卡的购买（一期没有玩家和玩家的交易）
    /// </summary>
    public enum UIPanel_DianKa_SellBuy_PanelType
    {
        /// <summary>
        /// 点卡的充值
        /// </summary>
        Buy_DianKa,

        /// <summary>
        /// 点卡的提取
        /// </summary>
        Sell_DianKa
    }
}
