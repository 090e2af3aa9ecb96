/*
 * Holds a character's five-slot lineup, its map, its saved lineups, and the ZhuanSheng and
 * ZhuanZhi progress of a SyviTec. Each slot stores a SyviTec index, and 0 marks an empty slot.
 * Every change to the slots calls SetMap with the current map, which for character 1 calls
 * EnterBattleForMap. It then asks UIPanel_BattleInfo, when present, to reload the JiBan. A JiBan
 * is active when its config count against this lineup is positive, and the effects of the active
 * JiBan are gathered as EntryRecords. ZhuanShengManager and ZhuanZhiManager check and spend props
 * through GameRecorder and add property values to a Character_SyviTec.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;
using SyviTec.SoundSystem;
using SyviTec.UI;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// MapIndex selects both the Map_Data config and the MapRecorder that supplies enemies.
    /// </summary>
    [Serializable]
    public class ZhenRongData
    {
        public int CharacterID;

        /// <summary>
        /// 5个位置
        /// </summary>
        public int[] ZhenRong;

        public int MapIndex;

        public List<Save_ZhenRong_Record> save_ZhenRong_Records;

        /// <summary>
        /// Starts with all five slots empty and MapIndex 1. save_ZhenRong_Records stays null until
        /// GetSaveZhenRong creates it.
        /// </summary>
        public ZhenRongData(int _CharacterID)
        {
            ZhenRong = new int[5];
            MapIndex = 1;
            CharacterID = _CharacterID;
        }

        public Map_Data GetMapData
        {
            get
            {
                return ConfigDataControllerCenter.Instance.MapDic[MapIndex];
            }
        }

        public MapRecorder GetMapRecorder
        {
            get
            {
                return OverAllData_Controller.GetMapRecorder(MapIndex);
            }
        }

        /// <summary>
        /// Ensures at least ten saved lineups by creating the list if it is null, appending empty
        /// records until there are ten, and replacing null entries. A longer list is kept as it is,
        /// and the same list instance is returned, so edits to it persist.
        /// </summary>
        public List<Save_ZhenRong_Record> GetSaveZhenRong()
        {
            if (save_ZhenRong_Records == null)
            {
                save_ZhenRong_Records = new List<Save_ZhenRong_Record>();
            }

            while (save_ZhenRong_Records.Count < 10)
            {
                save_ZhenRong_Records.Add(new Save_ZhenRong_Record());
            }

            for (int i = 0; i < save_ZhenRong_Records.Count; i++)
            {
                if (save_ZhenRong_Records[i] == null)
                {
                    save_ZhenRong_Records[i] = new Save_ZhenRong_Record();
                }
            }

            return save_ZhenRong_Records;
        }

        /// <summary>
        /// 激活的羁绊
        /// </summary>
        /// <returns></returns>
        public List<int> JiBan()
        {
            // Keeps every JiBan key whose GetCount for this lineup is above zero, then calls
            // OrderByMin keyed by that same count.
            List<int> ans = CharacterHelper.JiBanData.Keys.ToList().FindAll((a) => CharacterHelper.JiBanData[a].GetCount(this) > 0);
            ans.OrderByMin((a) => CharacterHelper.JiBanData[a].GetCount(this));
            return ans;
        }

        /// <summary>
        /// 激活且达成效果的羁绊
        /// </summary>
        /// <returns></returns>
        public List<int> JiBan_AllTrue()
        {
            // The test is simply a non-null TrrigerEffect result; each effect is evaluated again
            // in GetTrrigerJiBanEffect.
            List<int> ans = new List<int>();
            foreach (int item in JiBan())
            {
                if (CharacterHelper.JiBanData[item].TrrigerEffect(this) != null)
                {
                    ans.Add(item);
                }
            }

            return ans;
        }

        public List<EntryRecord> GetTrrigerJiBanEffect()
        {
            // Converts each non-null TrrigerEffect result of the active JiBan to an EntryRecord,
            // in JiBan order.
            List<EntryRecord> list_ToEffect = new List<EntryRecord>();
            foreach (int item in JiBan())
            {
                EffectRecoder effectRecoder = CharacterHelper.JiBanData[item].TrrigerEffect(this);
                if (effectRecoder != null)
                {
                    list_ToEffect.Add(effectRecoder.ToEntry());
                }
            }

            return list_ToEffect;
        }


        /// <summary>
        /// Exist(0) returns true whenever any slot is empty.
        /// </summary>
        public bool Exist(int SyviTecIndex)
        {
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] == SyviTecIndex)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool CanEnterBattle()
        {
            // MapIndex 0 blocks battle even with a full lineup. Otherwise one filled slot is
            // enough.
            if (MapIndex == 0) return false;

            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Without a free slot, AddSyviTec places nothing.
        /// </summary>
        public bool CanAdd()
        {
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] == 0)
                {
                    return true;
                }
            }
            return false;
        }


        public void AddSyviTec(int SyviTecIndex)
        {
            // Fills only the first empty slot and does not check whether the index is already
            // present. With no empty slot the array stays unchanged, but the map battle and JiBan
            // refresh still run.
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] == 0)
                {
                    ZhenRong[i] = SyviTecIndex;
                    break;
                }
            }
            SetMap(MapIndex);
            RefreJiBan_Main();
        }

        public void SetZhenRong(int[] ZhenRongData)
        {
            // Copies entry by entry, so ZhenRongData may hold at most five entries. A shorter
            // array leaves the later slots as they were.
            for (int i = 0; i < ZhenRongData.Length; i++)
            {
                ZhenRong[i] = ZhenRongData[i];
            }
            SetMap(MapIndex);
            RefreJiBan_Main();
        }

        /// <summary>
        /// Runs after every slot change with the unchanged MapIndex, so EnterBattle sees the new
        /// lineup.
        /// </summary>
        internal void SetMap(int Map_Index)
        {
            this.MapIndex = Map_Index;

            EnterBattle();
        }

        internal void EnterBattle()
        {
            // Only character 1 triggers EnterBattleForMap, and only when a BattleManagerCenter
            // exists with _battleTargetType 0. Any exception is logged and swallowed, so the
            // lineup edit still completes.
            if (CharacterID != 1) { return; }
            if (BattleManagerCenter.Instance == null)
            { return; }
            if (BattleManagerCenter.Instance._battleTargetType != 0)
            { return; }
            try
            {
                BattleManagerCenter.Instance.EnterBattleForMap();
            }
            catch (Exception)
            {

                Debug.Log("进入战斗出错");
            }
        }

        public void RemoveSyviTec(int SyviTecIndex)
        {
            // Removal is refused while at most one slot is filled, so this never empties the
            // lineup; the refusal shows the Tips_11 tip. Only the first matching slot is cleared.
            // An index not present changes nothing and skips the battle and JiBan refresh.
            if (CheckCanMove())
            {
                for (int i = 0; i < ZhenRong.Length; i++)
                {
                    if (ZhenRong[i] == SyviTecIndex)
                    {
                        ZhenRong[i] = 0;
                        SetMap(MapIndex);
                        RefreJiBan_Main();
                        return;
                    }
                }
            }
            else
            {
                UIOverAllTipsPanel uI_Do = UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>();
                uI_Do.EnterThisPanel(null, "Tips_11");
            }
        }

        public bool CheckCanMove()
        {
            return GetZhenRongCount() > 1;
        }

        public int GetZhenRongCount()
        {
            int ans = 0;
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] != 0)
                {
                    ans++;
                }
            }

            return ans;
        }
        /// <summary>
        /// Swaps two positions, including empty ones: with [3,0,7,0,0], ChangePosition(0,1) gives
        /// [0,3,7,0,0]. An index outside 0-4 throws before anything is written.
        /// </summary>
        public void ChangePosition(int Cur_Index, int TargetIndex)
        {
            int Cur_Syvitec = ZhenRong[Cur_Index];
            int Target_Syvitec = ZhenRong[TargetIndex];

            ZhenRong[Cur_Index] = Target_Syvitec;
            ZhenRong[TargetIndex] = Cur_Syvitec;

            SetMap(MapIndex);


            SoundPlayerManager.Instance.PlayAnotherAfx("咻");
            RefreJiBan_Main();
        }

        public Character[] GetEnemy()
        {
            return GetMapRecorder.GetEnemy();
        }

        void RefreJiBan_Main()
        {
            // Skips the reload when UIManager returns no UIPanel_BattleInfo.
            if (UIManager.Instance.GetUIWindows<UIPanel_BattleInfo>() == null)
            {
                return;
            }
            UIManager.Instance.GetUIWindows<UIPanel_BattleInfo>().LoadJiBan();
        }
    }

    [Serializable]
    public class ZhenRongManager
    {
        public ZhenRongData ZhenRong;

        public ZhenRongManager(int ChAID)
        {
            ZhenRong = new ZhenRongData(ChAID);
        }

        public bool ContainSyviTec(int SyviTecIndex)
        {
            return ZhenRong.ZhenRong.Contains(SyviTecIndex);
        }

        /// <summary>
        /// Scans from slot 0 and returns the first nonzero index, or 1 when every slot is empty.
        /// </summary>
        public int GetFirstChaIndex()
        {
            for (int i = 0; i < ZhenRong.ZhenRong.Length; i++)
            {
                if (ZhenRong.ZhenRong[i] != 0)
                {
                    return ZhenRong.ZhenRong[i];
                }
            }

            return 1;
        }
    }

    /// <summary>
    /// Every requirement and bonus is derived from Cur_ZhuanShenCount. With a count of 2,
    /// GameRecorder's CurYuLingShiLv must reach 1500, the SyviTec's level must reach 20000 and prop
    /// 163 must number 6. The next ZhuanSheng then adds 45 to each of five properties.
    /// </summary>
    [System.Serializable]
    public class ZhuanShengManager
    {
        /// <summary>
        /// 当前转生次数
        /// </summary>
        public int Cur_ZhuanShenCount;

        /// <summary>
        /// Running total of the amounts added to each property by past ZhuanSheng.
        /// </summary>
        public int PropertyAddition;

        public ZhuanShengManager()
        {
            Cur_ZhuanShenCount = 0;
        }

        /// <summary>
        /// 降低的御灵石的等级
        /// </summary>
        /// <returns></returns>
        public int ReduceLv_YuLi
        {
            get
            {
                return Cur_ZhuanShenCount * 10;
            }
        }

        public int MaxZhuanShengCount
        {
            get
            {
                return 9;
            }
        }

        public int PerZhuanSheng_AddProperty
        {
            get
            {
                return 15;
            }
        }

        public int CurZhuanShengCount_AddProperty
        {
            get
            {
                // Read before the count is incremented, so the first ZhuanSheng adds 15 and the
                // second 30.
                return PerZhuanSheng_AddProperty * (Cur_ZhuanShenCount + 1);
            }
        }

        public int ZhuanShengRemandYuLingShi_LV
        {
            get
            {
                return Cur_ZhuanShenCount * 250 + 1000;
            }
        }

        public int ZhuanShengRemandSyviTec_LV
        {
            get
            {
                return Cur_ZhuanShenCount * 5000 + 10000;
            }
        }

        public int RemandMengPoTangCount
        {
            get
            {
                return (Cur_ZhuanShenCount + 1) * 2;
            }
        }

        /// <summary>
        /// All three conditions must hold. The method only reads values and spends nothing.
        /// </summary>
        public bool CheckRemandEnough(Character_SyviTec character_SyviTec)
        {
            if (OverAllData_Controller.GameRecorder.CurYuLingShiLv < ZhuanShengRemandYuLingShi_LV)
            {
                return false;
            }

            if (character_SyviTec.Cur_Level < ZhuanShengRemandSyviTec_LV)
            {
                return false;
            }

            if (OverAllData_Controller.GameRecorder.GetPropNums(163) < RemandMengPoTangCount)
            {
                return false;
            }

            return true;
        }

        public void ZhuanSheng(Character_SyviTec character_SyviTec)
        {
            // Nothing happens when a requirement fails. On success the level drops to 1, prop 163
            // is changed by the cost, and the bonus is applied, all before Cur_ZhuanShenCount++,
            // so cost and bonus use the count from before the increment.
            if (CheckRemandEnough(character_SyviTec))
            {
                character_SyviTec.Cur_Level = 1;
                OverAllData_Controller.GameRecorder.ChangeProp(163, RemandMengPoTangCount, false, true);

                PropertyAddition += CurZhuanShengCount_AddProperty;
                character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, CurZhuanShengCount_AddProperty, true, true);

                character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, CurZhuanShengCount_AddProperty, true, true);

                character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, CurZhuanShengCount_AddProperty, true, true);
                character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, CurZhuanShengCount_AddProperty, true, true);

                character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, CurZhuanShengCount_AddProperty, true, true);
                Cur_ZhuanShenCount++;

            }

        }
    }


    /// <summary>
    /// AdditionCur is the total added so far to each of HP, ATK, DEF and Igonore_DEF.
    /// </summary>
    [Serializable]
    public class ZhuanZhiManager
    {
        public ZhiYe CurZhiYe;

        public int CurStrength;

        public long AdditionCur;

        /// <summary>
        /// Gives 20 at strength 0, 70 at 1 and 120 at 2.
        /// </summary>
        public long GetNextAddition()
        {

            return 20 + CurStrength * 50;
        }


        public void Strength(Character_SyviTec character_SyviTec)
        {
            // Cost and addition are both read before CurStrength++. From strength 0, the first
            // call costs 10 of prop 9 and adds 20; the next costs 20 and adds 70. Speed rises by 1
            // every time. CheckCanStrength is a separate call, not made here.
            PropRecorder stregnthPropRemand = GetStrengthRemand();
            OverAllData_Controller.GameRecorder.ChangeProp(stregnthPropRemand, false, true);
            long addition = GetNextAddition();
            AdditionCur += addition;

            CurStrength++;

            character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, addition, false, true);
            character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, addition, false, true);
            character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, addition, false, true);
            character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Igonore_DEF, addition, false, true);
            character_SyviTec.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, 1d, false, true);

        }

        public PropRecorder GetStrengthRemand()
        {
            int remand = 10 + CurStrength * 10;
            return new PropRecorder(9, remand);
        }

        public bool CheckCanStrength()
        {
            PropRecorder remand = GetStrengthRemand();
            return OverAllData_Controller.GameRecorder.GetPropNums(remand.PropID) >= remand.Nums;
        }


        /// <summary>
        /// CurZhiYe is set first because the skill lookup reads it. Prop 93 is changed by 1 through
        /// GameRecorder.
        /// </summary>
        public void ZhuanZhi(ZhiYe zhiYe, Character_SyviTec character_SyviTec)
        {
            CurZhiYe = zhiYe;
            OverAllData_Controller.GameRecorder.ChangeProp(93, 1L, false, true);
            character_SyviTec.AddSkill(character_SyviTec.GetSetttingData.GetSkill(CurZhiYe));
        }

        public void ResetWork(Character_SyviTec character_SyviTec)
        {
            // The skill is removed before CurZhiYe becomes None, because the lookup after the
            // reset would use None.
            character_SyviTec.RemoveSkill(character_SyviTec.GetSetttingData.GetSkill(CurZhiYe));
            CurZhiYe = ZhiYe.None;
        }
    }

}
