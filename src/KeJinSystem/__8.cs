/*
 * Tracks wing records, created on demand by index, and the equipped index. Levelling consumes the
 * configured upgrade item and copies the resulting level into the wing's target mark count.
 */
using System;
using System.Collections.Generic;
using GameDefineType;
using UI.FrameWork;
using UI.UIPanel_Tool;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.UI;

namespace SyviTec.KeJinSystem
{
    [CreateAssetMenu(fileName = "翅膀配置文件", menuName = "数据编辑/翅膀配置文件")]
    [System.Serializable]
    public class Wing_Config_Data : ScriptableObject
    {
        public List<Wing_Setting_Data> WingSettingList;
    }

    [System.Serializable]
    public class WingManager
    {
        public List<WingRecord> wingRecords;
        /// <summary>
        /// Equipped wing index; zero until SetPeiDai is called.
        /// </summary>
        public int CurPeiDai;
      

        public WingManager()
        {
            wingRecords = new List<WingRecord>();
            CurPeiDai = 0;
        }

        public WingRecord GetWingREcorder(int Index)
        {
            foreach (var item in wingRecords)
            {
                if (item.Index == Index)
                {
                    return item;
                }

            }

            // An unknown index gets a new locked record at level 0, which the recursive call then
            // returns.
            wingRecords.Add(new WingRecord(Index));

            return GetWingREcorder(Index);
        }
        public void SetPeiDai(int Index)
        {
            CurPeiDai = Index;
        }

    }

    [System.Serializable]
    public class WingRecord
    {
        public int Index;
        public bool JieSuo;

        public int Level;

        public WingRecord(int WingIndex)
        {
            Index = WingIndex;
        }

        public Wing_Setting_Data GetData
        {
            get
            {
                return ConfigDataControllerCenter.Instance.WingSettingDic[Index];
            }
        }

        /// <summary>
        /// Marks the wing unlocked, takes one upgrade item and adds one level, so the first call
        /// unlocks the wing and brings it to level 1.
        /// </summary>
        void UnlockThis()
        {
            JieSuo = true;

            OverAllData_Controller.GameRecorder.ChangeProp(GetData.LevelUpRemandPropid, 1, false);
            Level++;
        }

        public void LevelUp()
        {
            UnlockThis();
            OverAllData_Controller.GameRecorder.Mark_Manger.GetMaekRecord(GetData.TargetMark).Count = Level;
        }

        public void LevelUpToMax()
        {
            JieSuo = true;

            // Consumes every held upgrade item and adds that many levels; 7 items raise level 3 to
            // 10. With none held, the wing is still marked unlocked.
            Int64 Nums = (Int64)OverAllData_Controller.GameRecorder.GetPropNums(GetData.LevelUpRemandPropid);
            if (Nums > 0)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(GetData.LevelUpRemandPropid, Nums, false);
            }

            Level += (int)Nums;

            OverAllData_Controller.GameRecorder.Mark_Manger.GetMaekRecord(GetData.TargetMark).Count = Level;
        }
    }
}
