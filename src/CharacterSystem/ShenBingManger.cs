/*
 * ShenBingManger keeps one ShenBingRecorder per ID, created on the first lookup. Each recorder
 * stores ChangeBattleProperty effects whose Params_1 come from the config entry for its ID
 * (Fire_Lian and Water_Lian), and whose Params_2 hold the totals added so far. LevelUp and TuPo
 * spend their cost, fire new effects on the character under key 1 in Cha_Dic, and fold their
 * amounts into the stored totals by Params_1. LevelUp adds 1 per call and raises Cur_Lv; TuPo adds
 * 5 to both and raises MaxLv by 100.
 */
using System;
using System.Collections.Generic;
using FrameWorkHelper;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
        public class ShenBingManger
        {
            public List<ShenBingRecorder> shenBingRecordersList;

            public ShenBingManger()
            {
                shenBingRecordersList = new List<ShenBingRecorder>();
            }

            public List<ShenBingRecorder> GetShenBingRecord()
            {
                // Returns the stored list itself, after OrderByMax by ID, so callers that change
                // it change the manager.
                shenBingRecordersList.OrderByMax(a => a.ID);
                return shenBingRecordersList;
            }

            public ShenBingRecorder GetShenBingRecord(int ID)
            {
                foreach (var item in shenBingRecordersList)
                {
                    if (item.ID == ID)
                    {
                        return item;
                    }
                }

                // A missing ID gets a new recorder appended, and the recursive call then finds it
                // in the loop, so this overload never returns null.
                shenBingRecordersList.Add(new ShenBingRecorder(ID));
                return GetShenBingRecord(ID);
            }
        }


        [Serializable]
        public class ShenBingRecorder
        {
            public int ID;
            public List<EffectRecoder> effectRecoders;
            public long MaxLv;
            public long Cur_Lv;

            public ShenBingRecorder(int _id)
            {
                ID = _id;
                effectRecoders = new List<EffectRecoder>();
                // Both seed effects start with Params_2 of 0, so later merges in GetEffectToAdd
                // find a matching Params_1 and add to them. GetData must have an entry for this ID
                // when the recorder is built.
                effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                    (int) (PropertyTypeEnum) GetData.Fire_Lian, 0, 0, false));
                effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                    (int) (PropertyTypeEnum) GetData.Water_Lian, 0, 0, false));
            }


            public LingQi_Data_DetailSetting GetData
            {
                get { return ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Dic[ID]; }
            }

            #region 强化代码集区

            public PropRecorder GetStrengthRemand(ShenBingStrengthType shenBingStrengthType)
            {
                // The cost grows by 10000 per level and is capped at 1000000: Cur_Lv 0 needs
                // 10000, and Cur_Lv 99 or above needs 1000000. A type whose value is 0 pays in
                // prop 85; any other type pays in prop 81.
                long Num = (Cur_Lv + 1) * 10000;
                if (Num > 1000000) Num = 1000000;
                return new PropRecorder((int) shenBingStrengthType == 0 ? 85 : 81, Num);
            }


            public EffectRecoder GetStrengthEffect(ShenBingStrengthType shenBingStrengthType)
            {
                switch (shenBingStrengthType)
                {
                    case ShenBingStrengthType.Fire_Lian:
                        return new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                            (int) (PropertyTypeEnum) GetData.Fire_Lian, 1, 0, false);
                    case ShenBingStrengthType.Water_Lian:
                        return new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                            (int) (PropertyTypeEnum) GetData.Water_Lian, 1, 0, false);
                    // Any other type falls back to the Water_Lian effect.
                    default:
                        return new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                            (int) (PropertyTypeEnum) GetData.Water_Lian, 1, 0, false);
                }
            }

            #endregion

            #region 突破代码集区

            /// <summary>
            /// 获取当前突破的优先
            /// </summary>
            public List<EffectRecoder> GetTuPoEffect()
            {
                List<EffectRecoder> temp = new List<EffectRecoder>();
                temp.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                    (int) (PropertyTypeEnum) GetData.Fire_Lian, 5, 0, false));
                temp.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty,
                    (int) (PropertyTypeEnum) GetData.Water_Lian, 5, 0, false));

                return temp;
            }

            /// <summary>
            /// 检查是否可以突破
            /// </summary>
            public bool CheckCanTuPo()
            {
                PropRecorder Remand = GetTupoRemand();
                if (OverAllData_Controller.GameRecorder.GetPropNums(Remand.PropID) < Remand.Nums)
                {
                    return false;
                }

                return true;
            }

            public bool CheckCanJieSuo()
            {
                PropRecorder Remand = GetTupoRemand();
                if (OverAllData_Controller.GameRecorder.GetPropNums(Remand.PropID) < Remand.Nums)
                {
                    return false;
                }

                // Unlocking differs from the TuPo check only in also requiring MaxLv to still be
                // 0.
                if (MaxLv > 0) return false;

                return true;
            }

            public PropRecorder GetTupoRemand()
            {
                return new PropRecorder(GetData.GetShenBingRemandPropID(), 1);
            }

            /// <summary>
            /// 突破
            /// </summary>
            public void TuPo()
            {
                var temp = GetTupoRemand();
                OverAllData_Controller.GameRecorder.ChangeProp(temp, false, true);
                GetEffectToAdd(GetTuPoEffect());
                // Each TuPo spends one of the item from GetShenBingRemandPropID and raises MaxLv
                // by 100.
                MaxLv += 100;
            }

            #endregion
            /// <summary>
            /// 提升神兵等级
            /// </summary>
            public void LevelUp(ShenBingStrengthType shenBingStrengthType)
            {
                var tempNeed = GetStrengthRemand(shenBingStrengthType);
                // The cost is computed from Cur_Lv before it is raised.
                OverAllData_Controller.GameRecorder.ChangeProp(tempNeed, false, true);
                var temp = GetStrengthEffect(shenBingStrengthType);
                GetEffectToAdd(temp);
                Cur_Lv++;
            }

            void GetEffectToAdd(List<EffectRecoder> _effectRecoders)
            {
                foreach (var item in _effectRecoders)
                {
                    GetEffectToAdd(item);
                }
            }

            void GetEffectToAdd(EffectRecoder effectRecoder)
            {
                // Bool_Value is set before the effect fires, and the same object may then be
                // stored in the list.
                effectRecoder.Bool_Value = true;
                effectRecoder.GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1],
                    effectRecoder);

                foreach (var item in effectRecoders)
                {
                    // Only the first entry with the same Params_1 is merged. For example, a stored
                    // Water_Lian total of 7 plus a TuPo amount of 5 becomes 12. If no entry
                    // matches, the effect object itself is appended.
                    if (item.Params_1 == effectRecoder.Params_1)
                    {
                        item.Params_2 += effectRecoder.Params_2;
                        return;
                    }
                }

                effectRecoders.Add(effectRecoder);
            }

        }
}
