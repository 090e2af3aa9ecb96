using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.PropSystem
{
    /// <summary>
    /// Gem color kinds. The project's comments give Red as 0, and the serializable order sets every
    /// stored value.
    /// </summary>
    [System.Serializable]
    public enum BaoShiType
    {
        /// <summary>
        /// 红宝石
        /// </summary>
        Red,
        /// <summary>
        /// 蓝宝石
        /// </summary>
        Blue,
        /// <summary>
        /// 紫宝石
        /// </summary>
        Purple,
        /// <summary>
        /// 绿宝石
        /// </summary>
        Green,
        /// <summary>
        /// 橙宝石
        /// </summary>
        Orange,
        /// <summary>
        /// 黄宝石
        /// </summary>
        Yellow,
    }
}
