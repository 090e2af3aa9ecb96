/*
 * Serializable final-battle settings. A ScriptableObject asset lists the stages, and each stage
 * names its boss preset IDs, one extra entry added to every boss, and a stat manager whose base
 * and percent values every boss copies.
 */
using UnityEngine;
using System.Collections.Generic;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using FrameWorkHelper;

namespace SyviTec.JieSuanSystem
{
    [CreateAssetMenu(fileName = "终局战斗数据配置文件", menuName = "数据编辑/终局战斗数据配置文件")]
    [System.Serializable]
    public class ZhongJu_Config_Data : ScriptableObject
    {
        public List< ZhongJuSetttingData> zhongJuSetttingDatas;
    }
    [System.Serializable]
    public class ZhongJuSetttingData
    {
        public int TiaoZhanID;
        public int RemandShiLianCengSHu;
        public  EntryNameEnum AdditionEffect ;
        public List<int> BossID;
        public BattleData_Manager BattleData_Manager;

    }
   
}
