namespace SyviTec.JieSuanSystem
{
    /// <summary>
    /// 通关奖励类型
    /// </summary>
    [System.Serializable]
    public enum TongGuanReward_Type
    {
        /// <summary>
        /// 获得道具
        /// </summary>
        GetProp,

        /// <summary>
        /// 增加属性
        /// </summary>
        AddProperty,
    }
}
