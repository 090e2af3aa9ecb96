namespace SyviTec.KeJinSystem
{
    /// <summary>
    /// 玩家行为的枚举
    /// </summary>
    [System.Serializable]
    public enum PlayerState
    {
        /// <summary>
        /// 发呆（ 默认状态 ）
        /// </summary>
        Idle,

        /// <summary>
        /// 移动 
        /// </summary>
        Moving,
    }
}
