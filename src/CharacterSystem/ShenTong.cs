/*
 * Defines a learnable skill with a grade (PinZhi), a maximum level and one base effect. Learn
 * applies the base effect to a character through its reflection class, and GetEffectByLevel builds
 * a copy of that effect scaled by level. CheckCanLearn and CheckCanLearn_NoTips gate learning on
 * three checks in order: the grade prerequisite from CheckForeRemand, the learned level not yet
 * being MaxLevel, and holding enough of prop 6 as priced by RemandProp. Only CheckCanLearn shows a
 * tip or opens the buy path when a check fails.
 */
using FrameWorkHelper;
using System;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class ShenTong : IIndexID
    {
        public int _id;
        /// <summary>
        /// 神通编号
        /// </summary>
        public int ID { get => _id; set => _id = value; }
        /// <summary>
        /// 品阶等级
        /// </summary>
        public int PinZhi;

        /// <summary>
        /// 神通效果
        /// </summary>
        public EffectRecoder effectRecoders;

        /// <summary>
        ///最大等级
        /// </summary>
        public int MaxLevel;

        public ShenTong(int BianHao, int PinJie,int ZuiDaDengJi,EffectRecoder effectRecoder)
        {
            this.ID = BianHao;
            this.PinZhi= PinJie;
            this.MaxLevel = ZuiDaDengJi;
            this.effectRecoders = effectRecoder;
        }
        /// <summary>
        /// 学习神通  将神通效果添加到角色身上
        /// </summary>
        /// <param name="character"></param>
        public void Learn(Character character)
        {
            // Applies the unscaled base effect through TrrigerDaily, not the level-scaled copy
            // from GetEffectByLevel.
            this.effectRecoders.GetReflectionClass().TrrigerDaily(character, this.effectRecoders);
        }

        public String PicName
        {
            get
            {
                // Icon names derive from ID; ID 12 gives "Icon_ShenTong_12", and PicName_BW gives
                // "Icon_ShenTong_12_BW".
                return string.Format("Icon_ShenTong_{0}", this.ID);
            }
        }
        public String PicName_BW
        {
            get
            {
                return string.Format("Icon_ShenTong_{0}_BW", this.ID);
            }
        }
        /// <summary>
        /// 获取该神通的等级效果
        /// </summary>
        /// <param name="Level"></param>
        /// <returns></returns>
        public EffectRecoder GetEffectByLevel(int Level)
        {
            // Levels above MaxLevel are clamped down, while lower values, including zero, pass
            // unchanged. Only Params_2 scales: a base Params_2 of 5 with MaxLevel 10 gives 15 at
            // level 3 and 50 at level 12. Each call returns a new EffectRecoder.
            if (Level > MaxLevel)
            {
                Level = MaxLevel;
            }
            return new EffectRecoder(this.effectRecoders.EffectNameEnum, this.effectRecoders.Params_1, this.effectRecoders.Params_2*Level, this.effectRecoders.Params_3, this.effectRecoders.Bool_Value);
        }

        /// <summary>
        /// 检查是否可以学习神通
        /// </summary>
        /// <param name="cur_SyviTec"></param>
        /// <returns></returns>
        internal bool CheckCanLearn(Character_SyviTec cur_SyviTec)
        {
            // The checks stop at the first failure. A missing prerequisite therefore shows the
            // Tips_12 tip even when props are also short.
            if (!CheckForeRemand(cur_SyviTec))
            {
               
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel> ().EnterThisPanel(null, "Tips_12");
                return false;
            }
            // Learning stops once the stored level of this skill equals MaxLevel.
            if (cur_SyviTec.GetShenTong(ID).Level == MaxLevel)
            {
                return false;
            }
            PropRecorder propRecorder = RemandProp();
            if (OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID)< propRecorder.Nums)
            {
                // A shortage of prop 6 opens the purchase path for that same prop ID instead of
                // showing a tip.
                PropHelper.CheckPropAndBuy(6);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the same checks in the same order as CheckCanLearn, but with no UI side effects.
        /// </summary>
        public bool CheckCanLearn_NoTips(Character_SyviTec cur_SyviTec)
        {
            if (!CheckForeRemand(cur_SyviTec))
            {
                return false;
            }
            if (cur_SyviTec.GetShenTong(ID).Level == MaxLevel)
            {
                return false;
            }
            PropRecorder propRecorder = RemandProp();
            if (OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) < propRecorder.Nums)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Grade 1 has no prerequisite. Any other grade needs at least one learned skill of the
        /// grade directly below, at that skill's own MaxLevel. For example, a grade-3 skill unlocks
        /// once any grade-2 skill is maxed.
        /// </summary>
        public bool CheckForeRemand(Character_SyviTec character_SyviTec)
        {
            if(this.PinZhi==1)
            {
                return true;
            }
            foreach (var item in character_SyviTec.shenTongRecords)
            {
                if(item.GetShenTong().PinZhi == this.PinZhi-1&& item.Level== item.GetShenTong().MaxLevel)
                {
                    return true;
                }
            }
            return false;
        }

        public PropRecorder RemandProp()
        {
            // The base cost is 20 for grade 1 and for any grade not listed, then 50, 150, 500,
            // 1000 and 1500 for grades 2 to 6.
            int Value=20;
            if (this.PinZhi == 2)
            {
                Value = 50;
            }
            if (this.PinZhi == 3)
            {
                Value = 150;
            }
            if (this.PinZhi == 4)
            {
                Value = 500;
            }
            if (this.PinZhi == 5)
            {
                Value = 1000;
            }
            if (this.PinZhi == 6)
            {
                Value = 1500;
            }
            // The Reduce_ShenTong mark count and the base cost go through
            // ToolClass.Cul_Percent_ToInt with true. The result is the amount of prop 6 required.
            int ReduceValue=OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_ShenTong);
            Value = ToolClass.Cul_Percent_ToInt(Value, ReduceValue,true);
            return new PropRecorder(6, Value);
        }
    }
}
