namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Serializable enum of map bonus kinds. As with the other serializable enums, the order of
    /// members fixes their stored numbers.
    /// </summary>
    [System.Serializable]
    public enum MapEffectEnum
    {
        /// <summary>
        /// 单图卸载
        /// </summary>
        UnloadMap,
        /// <summary>
        /// 扫荡卸载
        /// </summary>
        SaoDangUnLoad,
        /// <summary>
        /// 扫荡收益
        /// </summary>
        SaoDangShouyi,
        /// <summary>
        /// 掉率
        /// </summary>
        DropPercent,
        /// <summary>
        /// 获得道具
        /// </summary>
        GetProp,
        /// <summary>
        /// 完成一场战斗
        /// </summary>
        FinishGame
    }
}
