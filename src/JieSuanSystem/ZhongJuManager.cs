/*
 * Serializable tracker of the current final-battle stage, starting at stage 1. GetData reads that
 * stage's settings from the config center. GetBoss turns each listed boss preset ID into a
 * Character_Boss that carries the stage's stats and extra entry, and EnterBattle hands that list
 * to the battle manager.
 */
using UnityEngine;
using System.Collections.Generic;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using FrameWorkHelper;

namespace SyviTec.JieSuanSystem
{
    [System.Serializable]
    public class ZhongJuManager
    {

        public ZhongJuManager()
        {
            CurZhongJuIndex = 1;
        }
        public int CurZhongJuIndex;
        public bool OverTalk = false;

        public int ReturnJinDu
        {
            get {

                // Example: stage 3 gives 60.
                return CurZhongJuIndex * 20;
            }
        }
        public static PropRecorder PropRecorder
        {
            get
            {
                // Builds a new record on every read.
                return (new PropRecorder(95, 500000));

            }
        }
        public ZhongJuSetttingData GetData
        {
            get
            {
                return ConfigDataControllerCenter.Instance.ZhongJu_Data_Dic[CurZhongJuIndex];
            }
        }
        public void EnterBattle()
        {
           SyviTec.BattleSystem.BattleManagerCenter.Instance.EnterBattleFor_Ending(GetBoss());
        }

        public List<Character_Boss> GetBoss()
        {
            List<Character_Boss>ding = new List<Character_Boss>();
            ding = new List<Character_Boss>() ;
            
            foreach(var item in GetData.BossID)
            {
                ding.Add(new Character_Boss(1, 1, item, 1, 1, GetData.BattleData_Manager, GetData.AdditionEffect ));
            }
            return ding;
        }

    }
}
