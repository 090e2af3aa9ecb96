/*
 * Builds a battle enemy whose stats grow with its round numbers, then answers drop and pre-battle
 * queries for it. The constructor stores level, quality, preset, map and true round, then runs
 * Initail_Data. That sets HP, ATK, DEF, crit damage and speed from a round base value times
 * GetAddition, and only then calls RefineProperty, which scales those totals up again. The preset
 * ID selects portrait, offset, entries and the TuJian record of character 1. The map index selects
 * the drop table.
 */
using Fables.CodeTable;
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.MapSystem;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [System.Serializable]
    public class Character_Enemy : Character
    {
        public int _level;
        public int PinZhi;
        public int PresetID;
        public int MapIndex;
        public int True_Round;
        public Character_Enemy(int _pinzhi, int Round,int PreSetting, int MapID, int TrueRound)
        {
            _level = Round;
            PinZhi = _pinzhi;
            PresetID = PreSetting;
            MapIndex = MapID;
            True_Round = TrueRound;
            Initail_Data();
        }
        /// <summary>
        /// Base stats must be set before RefineProperty, because it reads the final HP, ATK and DEF
        /// values and adds percentages of them.
        /// </summary>
        public override void Initail_Data()
        {
            base.Initail_Data();
            long Round = CharacterHelper.GetRoundBaseValue(_level);
            double Addition = GetAddition(True_Round);
            // HP grows with quality through the 8 * PinZhi term. ATK and DEF do not use quality.
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, (Round * 8 * PinZhi + 100) * Addition);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (Round * 3 + 195) * Addition);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, Round * Addition);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, 140);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, 26 + PinZhi);
            RefineProperty();
            AddEntry(ConfigDataControllerCenter.Instance.EnemyDic[PresetID].EntryRecord.CopyNew());
        }
        /// <summary>
        /// Stat multiplier by true round. It is 1 up to 10000. Between 10000 and 20000 it rises
        /// linearly to 10, so 15000 gives 1 + 0.5 * 9 = 5.5. From 20000 on it interpolates between
        /// 10 * 2^(c-2) and 10 * 2^(c-1): 20000 gives 10 and 25000 gives 15.
        /// </summary>
        public double GetAddition(long TrueRound)
        {
            if(TrueRound <= 10000)
            {
                return 1f;
            }
            long c = TrueRound / 10000;
            // Caps the exponent band at 200 so Math.Pow stays bounded.
            if (c > 200)
                c = 200;
            if(TrueRound < 20000)
            {
                return 1+ ((TrueRound - 10000)*1d / 10000d) * 9d;
            }
            double a = 10 * Math.Pow(2, c - 2);
            double b = 10 * Math.Pow(2, c - 1);
            long Offset = TrueRound % 10000;
            if (Offset == 0)
            {
                return a;
            }
            return Offset * 1d / 10000 * (b - a) + a;
        }
        public override Sprite LiHui => ConfigDataControllerCenter.Instance.EnemyDic[PresetID].LiHui;
        public virtual float OffsetY => ConfigDataControllerCenter.Instance.EnemyDic[PresetID].offsetY;
        public List<EffectRecoder> GetEffect(int Level,int PinZhi)
        {
            return null;
        }
        /// <summary>
        /// Adds round-based boosts on top of the base stats. With True_Round 1000, List is 3, so HP
        /// gains 24% of its final value, ATK 12% and DEF 6%.
        /// </summary>
        public void RefineProperty()
        {
            int ChaR = True_Round / 100;
            int List = 1 + True_Round / 500;
            int ALL =ChaR;
            long Add = GetAdd_2(True_Round);
            
            
            // Only ALL is capped at 70. ChaR stays uncapped, so speed keeps rising with rounds: at
            // 12500 speed gains 1 + 125 + 70 = 196.
            if(ALL > 70)
            {
                ALL = 70;
            }
            
            
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, (double)(double)BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP)*8 * List/100d);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (double)(double)BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) * 4 * List / 100d);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, (double)(double)BattleData_Manager.GetFinalValue(PropertyTypeEnum.DEF) * 2 * List / 100d);
            
            
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, (1 + ChaR + ALL));
            // The four hit-related stats receive ALL plus GetAdd_2 with the flag set. At 12500
            // that is 70 + 1 = 71.
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, ALL + Add, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, ALL + Add, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, ALL + Add, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, ALL + Add, true);
        }
        /// <summary>
        /// Returns 0 below 11000 true rounds, then one per full 1000 past 11000. For example, 13500
        /// gives 2.
        /// </summary>
        public long GetAdd_2(long TtrueRound)
        {
            if (True_Round < 11000)
                return 0;
            return ((True_Round - 11000) / 1000);
            
        }
        /// <summary>
        /// Each call adds one experience to character 1's TuJian record for this preset before
        /// rolling the map drop.
        /// </summary>
        public override List<PropRecorder> GetDropProp()
        {
            OverAllData_Controller.Cha_Dic[1].GetTuJian(PresetID).AddExp(1);
            return OverAllData_Controller.GetMapRecorder(MapIndex).GetDrop(PinZhi, true);
        }
        public override List<PropRecorder> Only_GetDropProp()
        {
            // Rolls the same map drop without touching TuJian experience, then strips two prop IDs
            // from the result.
            List<PropRecorder> Temp= OverAllData_Controller.GetMapRecorder(MapIndex).GetDrop(PinZhi, true);
            Temp.RemoveAll(a => a.PropID == 4 || a.PropID == 87);
            return Temp;
        }
        /// <summary>
        /// Stops unless the mark count and character 1's TuJian level for this preset are both
        /// positive. Otherwise it adds their product as an Add_BeDamage entry: level 3 with count 2
        /// gives 6.
        /// </summary>
        internal override void TrrigerForeBattle(Battle_Character item)
        {
            int JingHu = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.EveryTuJianAddDamage);
            if (JingHu < 1)
                return;
            int Level = OverAllData_Controller.Cha_Dic[1].GetTuJian(PresetID).Level;
            if (Level <= 0)
                return;
            item.battle_Character_Info.AddEntry(EntryNameEnum.Add_BeDamage, Level * JingHu, 0);

        }
    }
}
