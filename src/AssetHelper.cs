/*
 * Declares the serializable asset kinds and whether a session starts as a new game or a load.
 */
using FrameWorkHelper;

using System;

using UnityEngine;

using SyviTec.UI;

namespace SyviTec
{
    [Serializable]
    public enum AssetType
    {
        YuLi = 0,
        Money = 1,
        YuLingShiEXP = 2//御灵石的经验
    }
    public enum EnterGameType
    {
        NewGame = 0,
        Load = 1
    }
}
