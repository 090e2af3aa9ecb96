/*
 * Editor-created asset that keeps LevelUpRemandCount together with two lists of LingQi settings
 * for editing in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.PropSystem;
namespace SyviTec
{
    [Serializable]
    [CreateAssetMenu(menuName = "数据编辑/御灵法宝设定", fileName = "御灵法宝设置")]
    public class YuLing_Equi_LingQi_Data_Config : ScriptableObject
    {
        public int LevelUpRemandCount;
        public List<LingQiDataSetting> lingQiDataSettings;
        public List<LingQi_Data_DetailSetting> lingQi_Data_DetailSettings;
    }
}
