using UnityEngine;

namespace SyviTec.UI
{
    /// <summary>
    /// 突破品质的枚举
    /// </summary>
    [System.Serializable]
    public enum TuPoPinZhi
    {
        /// <summary>
        /// 金色品质
        /// </summary>
        JinSe,
        /// <summary>
        /// 红色品质
        /// </summary>
        HongSe,
        /// <summary>
        /// 紫色品质
        /// </summary>
        ZiSe,
        /// <summary>
        /// 蓝色品质
        /// </summary>
        LanSe
    }
}
