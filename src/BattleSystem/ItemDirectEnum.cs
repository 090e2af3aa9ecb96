namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 行为的最终执行者 或 受击者
    /// </summary>
    public enum ItemDirectEnum
    {
        /// <summary>
        /// Names which side an action finally lands on; Null stands for no direct receiver.
        /// </summary>
        Self,
        Target,
        AllTarget,
        Null
    }
}
