using UnityEngine;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 角色的两大职业
    /// </summary>
    [System.Serializable]
    public enum ZhiYe
    {
        /// <summary>
        /// None is the zero value, so an unset field reads as None rather than Shen.
        /// </summary>
        None,
        /// <summary>
        /// 神
        /// </summary>
        Shen,
        /// <summary>
        /// 魔
        /// </summary>
        Mo
    }
}
