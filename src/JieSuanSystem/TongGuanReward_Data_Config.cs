/*
 * Editor-creatable ScriptableObject asset that holds the list of clear-point reward definitions.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameWorkHelper;




namespace SyviTec.JieSuanSystem
{
    [CreateAssetMenu(fileName = "通关奖励配置文件", menuName = "数据编辑/通关奖励配置文件")]
    [System.Serializable]
    public class TongGuanReward_Data_Config : ScriptableObject
    {
        public List<TongGuanReward_Data> tongGuanReward_DatasList;
    }
}
