namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 玩家的状态（增加或减少）
    /// </summary>
    public enum CompareResult
    {
        /// <summary>
        /// Same is 0, so a default value means unchanged.
        /// </summary>
        Same, Up, Down
    }
}
