/*
 * Holds preset lineups as an editor-created asset. A ZhenRongConfig keeps a list of entries, and
 * each entry pairs an Index and a ZhenFaID with a list of lineup indices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static SyviTec.ConfigDataControllerCenter;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    [CreateAssetMenu(menuName = "数据编辑/预设阵容配置文件", fileName = "预设阵容文件")]
    public class ZhenRongConfig : ScriptableObject
    {
        public List<ZhenRong_Config_Data> YuSheZhenRong;
    }
    [Serializable]
    public class ZhenRong_Config_Data
    {
        public int Index;
        public int ZhenFaID;
        public List<int> ZhenRong_Index;
    }
}
