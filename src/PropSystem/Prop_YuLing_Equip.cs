/*
 * Defines an equippable item whose effect records are applied to or reversed from a character. Its
 * value comes from its quality, and its upgrade eligibility from a target item ID. Upgrade checks
 * read the player's holdings of each required item.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem.Refine;

namespace SyviTec.PropSystem
{
    [Serializable]
    public class Prop_YuLing_Equip : Prop
    {
        public List<EffectRecoder> Property;

        public override Prop_Type Prop_Type
        {
            get
            {
                return Prop_Type.LingPai;
            }
        }

        public override bool ShowLv
        {
            get
            {
                return true;
            }
        }

        public override bool CanLevelUp
        {
            get
            {
                return TarGetLevelUpPropID != 0;
            }
        }

        public int TarGetLevelUpPropID;
        public List<PropRecorder> LevelUpRemandProp;

        public override int ValueCost
        {
            get
            {
                // Value grows fivefold per quality level from 10: quality 1 gives 10, and quality
                // 3 gives 250.
                return Mathf.RoundToInt(10f * Mathf.Pow(5f, (float)(base.PinZhi_Level - 1)));
            }
            set
            {
                base.ValueCost = value;
            }
        }

        /// <summary>
        /// True applies each effect through TrrigerDaily, and false undoes each one through
        /// ReverseTrriger. Equip and unequip should therefore pass opposite flags over the same
        /// Property list.
        /// </summary>
        public void LoadToHumand(Character_SyviTec character_SyviTec, bool UpTrueFalseDown)
        {
            foreach (var item in Property)
            {
                if (UpTrueFalseDown)
                {
                    item.GetReflectionClass().TrrigerDaily(character_SyviTec, item);
                }
                else
                {
                    item.GetReflectionClass().ReverseTrriger(character_SyviTec, item);
                }
            }
        }

        /// <summary>
        /// Only ChangeBattleProperty effects count as plain properties; the entry effect is left
        /// out.
        /// </summary>
        public List<EffectRecoder> GetAllProperty()
        {
            List<EffectRecoder> re = new List<EffectRecoder>();
            foreach (var item in Property)
            {
                if (item.EffectNameEnum == EffectNameEnum.ChangeBattleProperty)
                {
                    re.Add(item);
                }
            }
            return re;
        }

        /// <summary>
        /// Returns the first EntryEffect record, logging and returning null when there is none.
        /// </summary>
        public EffectRecoder GetTeXiao()
        {
            foreach (var item in Property)
            {
                if (item.EffectNameEnum == EffectNameEnum.EntryEffect)
                {
                    return item;
                }
            }

            Debug.Log("出错,没有特效");

            return null;
        }

        public bool EnoughToHecheng()
        {
            if (!CanLevelUp)
            {
                return false;
            }
            // Upgrading needs a non-zero target ID and at least the listed amount of every
            // required item.
            foreach (var item in LevelUpRemandProp)
            {
                if (OverAllData_Controller.GameRecorder.GetPropNums(item.PropID) < item.Nums)
                {
                    return false;
                }
            }
            return true;
        }

        public Int64 CanMakeCount()
        {
            // Starts at Int64.MaxValue so the smallest per-item ratio wins. Needing 3 of A with 10
            // held and 2 of B with 5 held gives 3 and 2, so the result is 2. An empty requirement
            // list leaves the starting value untouched, which maps to 0.
            Int64 re = Int64.MaxValue;

            foreach (var item in LevelUpRemandProp)
            {
                Int64 num = (Int64)(OverAllData_Controller.GameRecorder.GetPropNums(item.PropID) / item.Nums);
                if (num<re)
                {
                    re = num;
                }
            }

            return re == Int64.MaxValue ? 0 : re;
        }
    }
}
