/*
 * Defines formations and the player's progress in each. ZhenFaData holds a formation's effect
 * list: its ChangeBattleProperty effects give stat bonuses, and an EntryEffect is turned into an
 * EntryRecord by GetEntry. ZhenFaRecorder stores the level, the unlock flag and four stat
 * recorders, and its unlock and level-up steps spend props through GameRecorder.ChangeProp. When
 * the recorder's formation is character 1's CurZhenFa, changes are wrapped in that character's
 * UnloadZhenFa and LoadZhenFa calls; otherwise only the recorder changes.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;
using static SyviTec.ConfigDataControllerCenter;

namespace SyviTec.CharacterSystem
{ /// <summary>
  /// 英灵阵法
  /// </summary>
    [Serializable]
    public class ZhenFaData : IIndexID
    {

        public int _id;
        public int ID { get => _id; set => _id = value; }
        /// <summary>
        /// The name key comes from ID; ID 2 gives "ZhenFa_Name_2".
        /// </summary>
        public String Zhen_Fa_Name { get => TextHelper.GetTureText(String.Format("ZhenFa_Name_{0}",ID)); }
        /// <summary>
        /// 字符串解析
        /// 第一个连等 属性加成加成
        /// 第二个冒号  入场效果 
        /// </summary>
        public List<EffectRecoder> ZhenFa_Skill;


        public string GetZhenFaEffect()
        {
            string Temp = "";
            // Stat effects are joined with commas and followed by a newline, then the entry
            // effect's text is appended. Find returns null when no EntryEffect exists, so
            // ZhenFa_Skill needs one here.
            List<EffectRecoder> List = ZhenFa_Skill.FindAll(a => a.EffectNameEnum == EffectNameEnum.ChangeBattleProperty);
            for (int i = 0; i < List.Count; i++)
            {
                Temp += List[i].GetReflectionClass().GetUseEffect_1(List[i]);
                if (i == List.Count - 1)
                {
                    Temp += "\n";
                }
                else
                {
                    Temp += ",";
                }
            }
            EffectRecoder Emtry = ZhenFa_Skill.Find(a => a.EffectNameEnum == EffectNameEnum.EntryEffect);
            Temp += Emtry.GetReflectionClass().GetUseEffect_1(Emtry);
          
            return Temp;
        }

        public EntryRecord GetEntry()
        {
            // Returns the first EntryEffect in list order, converted by ToEntry, or null when
            // there is none.
            foreach (var item in ZhenFa_Skill)
            {
                if (item.EffectNameEnum == EffectNameEnum.EntryEffect)
                {
                    return item.ToEntry();
                }
            }
            return null;
        }

    }
    /// <summary>
    /// 英灵阵法录制器
    /// </summary>
    [Serializable]
    public class ZhenFaRecorder
    {
        public int ZhenFaID;
        public int Level;
        public bool JieSuo;

        /// <summary>
        /// 属性记录器
        /// </summary>
        public List<BattleData_Recorder> property_RecordersList;

        public ZhenFaRecorder(int ID)
        {
            this.ZhenFaID = ID;
            // Starts at level 1 with a base of 500 in each stat, set by InitalBaseProperty.
            this.Level = 1;
            InitalBaseProperty();
        }
       

        public ZhenFaData GetZhenFaData
        {
            get
            {
                return CharacterHelper.ZhenFaDic[this.ZhenFaID];
            }
        }

        public PropRecorder GetJieSuoRemand()
        {
            // Unlocking costs a fixed 100 of prop 8, with no mark reduction.
            return new PropRecorder(8, 100L);
        }
        public PropRecorder GetLevlUPRemand()
        {
            // The cost is 20 of prop 7 per current level, reduced through the ReDuce_ZhenWen mark
            // count. Level 1 prices 20 and level 5 prices 100 before the reduction.
            int Value=this.Level  * 20;
            int ReduceValue = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.ReDuce_ZhenWen);
            Value = ToolClass.Cul_Percent_ToInt(Value, ReduceValue,true);
            return new PropRecorder(7, Value);
        }

        public void LevelUp()
        {
            // When this formation is active on character 1, its bonuses are taken off before the
            // change and loaded again after, so the character's totals are rebuilt from the new
            // values.
            if (OverAllData_Controller.Cha_Dic[1].CurZhenFa == ZhenFaID)
            {
                OverAllData_Controller.Cha_Dic[1].UnloadZhenFa();
                LevelUp_AddProperty();
                OverAllData_Controller.Cha_Dic[1].LoadZhenFa(ZhenFaID);
            }
            else
            {
                LevelUp_AddProperty();

            }

        }
        public void AddPropertyPercent(PropertyTypeEnum propertyTypeEnum, int Value)
        {
            // Both branches change only the first recorder of the matching type; only the active
            // branch wraps the change in the unload and reload.
            if (OverAllData_Controller.Cha_Dic[1].CurZhenFa == ZhenFaID)
            {
                OverAllData_Controller.Cha_Dic[1].UnloadZhenFa();
                

                foreach (var item in this.property_RecordersList)
                {
                    if (item.PropertyTypeEnum == propertyTypeEnum)
                    {
                        item.PercentAddition += Value;
                        break;
                    }
                }
                OverAllData_Controller.Cha_Dic[1].LoadZhenFa(ZhenFaID);

            }
            else
            {
                foreach (var item in this.property_RecordersList)
                {
                    if (item.PropertyTypeEnum == propertyTypeEnum)
                    {
                        item.PercentAddition += Value;
                        break;
                    }
                }
            }

        }
        private void LevelUp_AddProperty()
        {
            // Charges GetLevlUPRemand before Level increments, so the price uses the level being
            // left, and stock is not checked here. The base gain is 200+35*Level, so going from
            // level 1 to 2 adds 235 to each stat.
            OverAllData_Controller.GameRecorder.ChangeProp(GetLevlUPRemand(), false,true);
            int AddValue = 200 + (35 * Level);
            foreach (var item in property_RecordersList)
            {
                item.Base_Value += AddValue;
            }
            Level += 1;
        }

        public void Open()
        {
            // Neither the stock of prop 8 nor the current JieSuo value is checked before the
            // unlock cost is spent.
            OverAllData_Controller.GameRecorder.ChangeProp(GetJieSuoRemand(), false,true);
            JieSuo = true;
        }

      
        private void InitalBaseProperty()
        {
     
            property_RecordersList = new List<BattleData_Recorder>();
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.HP, 500));
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.ATK, 500));
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.DEF, 500));
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.Igonore_DEF, 500));

        }

       

        public void LoadZhenFa()
        {

            foreach (var item in this.property_RecordersList)
            {
                // Recorder totals are read with a zero base; UnloadZhenFa passes the same amounts
                // with false as the last argument.
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(item.PropertyTypeEnum, (double)item.GetFinal(new BigInteger(0)), false, true);

            }
            foreach (var item in this.GetZhenFaData.ZhenFa_Skill)
            {
                // Only ChangeBattleProperty effects are applied on load; UnloadZhenFa reverses
                // exactly this set.
                if(item.EffectNameEnum== EffectNameEnum.ChangeBattleProperty)
                {
                    item.GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1], item);
                }
            }
        }
        public void UnloadZhenFa()
        {
            foreach (var item in this.property_RecordersList)
            {
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(item.PropertyTypeEnum, (double)item.GetFinal(new BigInteger(0)), false, false);
            }
            foreach (var item in this.GetZhenFaData.ZhenFa_Skill)
            {
                if (item.EffectNameEnum == EffectNameEnum.ChangeBattleProperty)
                {
                    item.GetReflectionClass().ReverseTrriger(OverAllData_Controller.Cha_Dic[1], item);
                }
            }
        }

        /// <summary>
        /// Returns 0 for a type with no recorder.
        /// </summary>
        public BigInteger GetPropertyValue(PropertyTypeEnum propertyTypeEnum)
        {
            foreach (var item in property_RecordersList)
            {
                if (item.PropertyTypeEnum == propertyTypeEnum)
                {
                    return item.GetFinal(new BigInteger());
                }
            }
            return 0;
        }
    }
}
