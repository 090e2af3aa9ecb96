namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 玩家状态类型
    /// </summary>
    public enum StateType
    {
        /// <summary>
        /// 存活
        /// </summary>
        Alive,
        /// <summary>
        /// 死亡
        /// </summary>
        Dead,
        /// <summary>
        /// 未装载
        /// </summary>
        UnLoad
    }
}
