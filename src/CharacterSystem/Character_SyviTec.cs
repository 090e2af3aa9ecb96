/*
 * Models a companion bound to a master character. On creation it builds base battle stats and
 * registers itself in the global SyviTec_Dic. It then grows through levels, stars, level-cap
 * raises and ShenTong learning. Each kind of growth builds a list of EffectRecoder entries, and
 * each entry's reflection class applies it to this object through TrrigerDaily. Levels can be
 * gained one at a time through LevelUp, or through LevelUpTo, which sums the per-level base in
 * closed form and applies it once; both end with RefineSkill, which grants config skills at level
 * thresholds. Costs are cut by counts from the global Mark_Manger and the rebirth manager.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class Character_SyviTec : Character
    {
        /// <summary>
        /// Key into ConfigDataControllerCenter.YuLingIndex_Dic; the setting data, portrait,
        /// contract prop and skill IDs are all looked up with it.
        /// </summary>
        public int SyviTec_Index;
        /// <summary>
        /// ID of the owning character in Cha_Dic, or -1 for none; the constructor skips master
        /// registration on -1, and GetMasterPropertyFinal returns a zero record when the ID is not
        /// in Cha_Dic.
        /// </summary>
        public int Master_ID;
        public int Star;
        public int Cur_Level;
        /// <summary>
        /// Level cap, set to 500 in Initail_Data and raised by 500 on each AddMaxLevel call.
        /// </summary>
        public int Max_Level;
        /// <summary>
        /// Skill IDs held; AddSkill keeps it free of duplicates and RefineSkill adds nothing once
        /// it holds three.
        /// </summary>
        public List<int> Skills;
        public YuLingEquipManager yuLingEquipManager;

        public Character_SyviTec(int Index, int TargetNPCID)
        {
            // Initail_Data must run first: it assigns ID and registers this object in
            // SyviTec_Dic, and the master's AddSyviTec call below uses that ID.
            Initail_Data();
            SyviTec_Index = Index;
            Master_ID = TargetNPCID;
            // With a master, the lookup uses the Dictionary indexer, so a Master_ID missing from
            // Cha_Dic throws KeyNotFoundException.
            if (Master_ID != -1)
            {
                OverAllData_Controller.Cha_Dic[Master_ID].AddSyviTec(ID);
            }

            // The level is set to 1 before RefineSkill so that the level-1 skill, SkillID[0], is
            // granted at creation.
            Cur_Level = 1;
            RefineSkill();
            ZhuanZhiManager = new ZhuanZhiManager();
        }


        /// <summary>
        /// Replaces the battle data and lists and sets fixed starting stats: HP 15000, Speed 30,
        /// ATK 1000, DEF 400 and Igonore_DEF 200. It also draws a new ID from GameRecorder and adds
        /// this object to SyviTec_Dic; Dictionary.Add throws if that ID is already registered.
        /// </summary>
        public override void Initail_Data()
        {
            BattleData_Manager = new BattleData_Manager();
            BattleData_Manager.Initail_SyviTec();
            BattleEntry = new List<EntryRecord>();
            Max_Level = 500;
            Skills = new List<int>();
            ID = OverAllData_Controller.GameRecorder.GetSyviTec_ID();
            OverAllData_Controller.SyviTec_Dic.Add(ID, this);
            yuLingEquipManager = new YuLingEquipManager();
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, 15000, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, 30, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, 1000, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, 400, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Igonore_DEF, 200, false, true);
            shenTongRecords = new List<ShenTongRecord>();
        }

        public SyviTec_SettingData GetSetttingData { get { return ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index]; } }

        public override Sprite LiHui
        {
            get
            {
                return GetSetttingData.GetPic(this);
            }
        }

        /// <summary>
        /// Experience needed from Cur_Level, cut by two successive percentages with integer
        /// division. A base cost of 1000, a Reduce_Level_YuLi count of 20 and a rebirth
        /// ReduceLv_YuLi of 10 give 1000 * 80 / 100 = 800, then 800 * 90 / 100 = 720. Length is
        /// passed to CharacterHelper.GetLevelUpEXP unchanged.
        /// </summary>
        public long GetLevelUpExp(int Length = 0)
        {
            long Cost = CharacterHelper.GetLevelUpEXP(Cur_Level, Length);


            //减法削去公式
            int Perent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_Level_YuLi);
            long Result = Cost * (100 - Perent) / 100;
            int Percent2 = GetZhuanShengManger().ReduceLv_YuLi;
            Result = Result * (100 - Percent2) / 100;
            return Result;
        }
        public void LevelToTargetLevel(int TargetLevel, int cur_CengShu)
        {
            // Only a raise does anything here; a target at or below the current level leaves both
            // level and stats unchanged.
            if (TargetLevel - Cur_Level > 0)
            {
                // LevelUpTo grants the summed per-level growth first. The loop then assigns,
                // rather than adds, layer-based values to the percent and base fields, so a later
                // call with a different cur_CengShu replaces the earlier values.
                LevelUpTo(TargetLevel);
                for (int i = 0; i < BattleData_Manager.battleData_Recorders_List.Count; i++)
                {
                    long Percent;
                    PropertyTypeEnum prop = BattleData_Manager.battleData_Recorders_List[i].PropertyTypeEnum;
                    if (RandomBaseProperty.Contains(prop))
                    {
                        // For cur_CengShu 10, ATK, DEF and Igonore_DEF get 10000 + 5000 = 15000,
                        // while HP gets 1,000,000 + 100,000 = 1,100,000.
                        Percent = 100 * 100 + cur_CengShu * 500;
                        if (prop == PropertyTypeEnum.HP)
                        {
                            Percent = 100 * 10000 + cur_CengShu * 10000;
                        }
                        BattleData_Manager.battleData_Recorders_List[i].PercentAddition = Percent;
                    }
                    else if (RandomMaxProperty.Contains(prop))
                    {
                        // Layer 10 gives a base of 130 to each property in RandomMaxProperty.
                        Percent = 100 + cur_CengShu * 3;
                        BattleData_Manager.battleData_Recorders_List[i].Base_Value = Percent;
                    }
                    else if (prop == PropertyTypeEnum.Speed)
                    {
                        // Layer 10 gives Speed a base of 350 and a percent addition of 60.
                        long Base = cur_CengShu * 35;
                        BattleData_Manager.battleData_Recorders_List[i].Base_Value = Base;
                        Percent = 50 + cur_CengShu;
                        BattleData_Manager.battleData_Recorders_List[i].PercentAddition = Percent;
                    }
                    else if (prop == PropertyTypeEnum.Recovery)
                    {
                        // Integer division: layers 0 to 9 give 0, and the cap of 30 is reached
                        // from layer 300 on.
                        int Base = cur_CengShu / 10;
                        if (Base > 30)
                        {
                            Base = 30;
                        }
                        BattleData_Manager.battleData_Recorders_List[i].Base_Value = Base;
                    }
                }
            }
        }
        /// <summary>
        /// Builds each pass's effect list from the level before incrementing, so going from 49 to
        /// 51 uses the bases for 49 (1) and 50 (2). Skills are refreshed once after the loop; a
        /// Count of zero or less changes no level but still runs RefineSkill.
        /// </summary>
        public void LevelUp(int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                foreach (EffectRecoder effectRecoder in GetLevelUpEffect())
                {
                    effectRecoder.GetReflectionClass().TrrigerDaily(this, effectRecoder);
                }
                Cur_Level++;
            }
            RefineSkill();
        }
        public List<EffectRecoder> GetLevelUpEffect()
        {
            List<EffectRecoder> effectRecoders = new List<EffectRecoder>();
            //宠物属性 加数计算公式
            long AdditionEX = Cur_Level / 50 + 1;

            int Percent = GetZhuanShengManger().Cur_ZhuanShenCount;
            if (Percent > 0)
            {
                // Each rebirth adds 25 percent, truncated: base 2 with two rebirths becomes 2 *
                // 150 / 100 = 3, while base 1 with one rebirth stays at 1 * 125 / 100 = 1.
                AdditionEX = AdditionEX * (Percent * 25 + 100) / 100;
            }

            // Per base unit this grants ATK 225, DEF 15, HP 24 and Igonore_DEF 15;
            // ApplyBatchEffects uses the same factors on a summed base.
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.ATK, 15 * AdditionEX * 15, 0, false));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.DEF, 15 * AdditionEX, 0, false));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.HP, 24 * AdditionEX, 0, false));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.Igonore_DEF, 15 * AdditionEX, 0, false));

            return effectRecoders;
        }

        /// <summary>
        /// Contract-prop cost of the next star. Below 15 stars it doubles every five stars: 20 for
        /// stars 0–4, 40 for 5–9 and 80 for 10–14. From 15 on it is 100 per full 200 stars plus 40
        /// for each full five stars past 14, so star 15 costs 100 and star 20 costs 100 + 1 * 40 =
        /// 140. The Reduce_CanNian count then adjusts it through Cul_Percent_ToInt.
        /// </summary>
        public PropRecorder GetStarRemand()
        {
            int Nums = 0;
            if (Star < 15)
            {
                Nums = (int)(20 * Mathf.Pow(2, Star / 5));
            }
            else
            {
                Nums = 100 * (Star / 200 + 1) + ((Star - 14) / 5) * 40;
            }

            int Percent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_CanNian);
            Nums = (Nums.Cul_Percent_ToInt(Percent));
            return new PropRecorder(GetSetttingData.ContractPropID, Nums);
        }
        /// <summary>
        /// Effects are built from Star before it is incremented, so the star being left decides the
        /// bonus.
        /// </summary>
        public void LevelUpStar()
        {
            foreach (EffectRecoder effectRecoder in GetLevelUpStarEffect())
            {
                effectRecoder.GetReflectionClass().TrrigerDaily(this, effectRecoder);
            }
            Star++;
        }
        public List<EffectRecoder> GetLevelUpStarEffect()
        {
            List<EffectRecoder> effectRecoders = new List<EffectRecoder>();
            // Grows by one every five stars and is capped at 20 from star 95 on, so each of the
            // four stat grants below ranges from 5 to 100.
            int AddtionValue = Star / 5 + 1;
            if (AddtionValue > 20)
            {
                AddtionValue = 20;
            }

            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.ATK, 5 * AddtionValue, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.HP, 5 * AddtionValue, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.DEF, 5 * AddtionValue, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.Igonore_DEF, 5 * AddtionValue, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.Speed, 1, 0, false));

            // One extra property, picked from LevelUpStartEffect by Star / 5 through GetOrder.
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)LevelUpStartEffect.GetOrder(Star / 5), 1, 0, true));

            return effectRecoders;
        }

        /// <summary>
        /// Grants the config skills whose thresholds are met: index 0 from level 1, index 1 from
        /// 200 and index 2 from 500. AddSkill ignores skills already held, so repeated calls are
        /// harmless, and once three skills are held it returns at once.
        /// </summary>
        private void RefineSkill()
        {
            if (Skills.Count >= 3)
            {
                return;
            }
            if (Cur_Level >= 1)
            {
                AddSkill(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index].SkillID[0]);
            }
            if (Cur_Level >= 200)
            {
                AddSkill(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index].SkillID[1]);
            }
            if (Cur_Level >= 500)
            {
                AddSkill(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index].SkillID[2]);
            }
        }

        /// <summary>
        /// Grants all three config skills regardless of level, with the same duplicate check.
        /// </summary>
        public void RefineSkill_ByShiLian()
        {
            AddSkill(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index].SkillID[0]);
            AddSkill(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index].SkillID[1]);
            AddSkill(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[SyviTec_Index].SkillID[2]);
        }

        /// <summary>
        /// Adds the ID and calls the skill's AddSkill hook only when the ID is new, so the hook
        /// runs once per skill held.
        /// </summary>
        public void AddSkill(int SkillID)
        {
            if (!Skills.Contains(SkillID))
            {
                Skills.Add(SkillID);
                SkillHelper.Skill_Dic[SkillID].AddSkill(this);
            }
        }

        /// <summary>
        /// The skill's RemoveSkill hook runs whether or not the ID was in Skills, and
        /// SkillHelper.Skill_Dic must contain the ID.
        /// </summary>
        public void RemoveSkill(int SkillID)
        {
            Skills.Remove(SkillID);
            SkillHelper.Skill_Dic[SkillID].RemoveSkill(this);
        }

        /// <summary>
        /// Cost of the next cap raise is ten per full hundred of the current cap: 500 gives 50 and
        /// 1000 gives 100. The Reduce_PoJingShi count then adjusts it.
        /// </summary>
        public PropRecorder GetMaxLevelRemand()
        {
            int Nums = Max_Level / 100 * 10;
            int Percent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_PoJingShi);
            Nums = (Nums.Cul_Percent_ToInt(Percent));
            return new PropRecorder(3, Nums);
        }
        public void AddMaxLevel()
        {
            // The cap rises before the cap effect list is applied.
            Max_Level += 500;

            foreach (EffectRecoder effectRecoder in GetLevelUpMaxLevelEffect())
            {
                effectRecoder.GetReflectionClass().TrrigerDaily(this, effectRecoder);
            }
        }
        public List<EffectRecoder> GetLevelUpMaxLevelEffect()
        {
            List<EffectRecoder> effectRecoders = new List<EffectRecoder>();
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.Max_Level, 500, 0, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.ATK, 10, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.HP, 10, 0, true));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.DEF, 10, 0, true));
            // These two entries use the raised cap, so the first call passes 1000.
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.MAX_HP_EX, Max_Level, 0, false));
            effectRecoders.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.MAX_ATK_EX, Max_Level, 0, false));

            return effectRecoders;
        }
        /// <summary>
        /// 获取 爪牙 主人属性最终值
        /// </summary>
        /// <param name="propertyTypeEnum"></param>
        /// <returns></returns>
        public BattleData_Recorder GetMasterPropertyFinal(PropertyTypeEnum propertyTypeEnum)
        {
            // Without a master in Cha_Dic, callers get a new record with value 0 rather than an
            // exception.
            if (!OverAllData_Controller.Cha_Dic.ContainsKey(Master_ID))
            {
                return new BattleData_Recorder(propertyTypeEnum, 0);
            }
            else
            {
                return OverAllData_Controller.Cha_Dic[Master_ID].BattleData_Manager.GetData(propertyTypeEnum);
            }
        }

        public List<ShenTongRecord> shenTongRecords;

        /// <summary>
        /// Sum of the levels of all ShenTong records; 0 when there are none.
        /// </summary>
        public int GetShenTongLevel()
        {
            int CurLevel = 0;
            foreach (var item in shenTongRecords)
            {
                CurLevel += item.Level;
            }
            return CurLevel;
        }


        /// <summary>
        /// Only ShenTong whose effect is an EntryEffect count, each as level times PinZhi; a
        /// level-3 entry of PinZhi 4 adds 12.
        /// </summary>
        int GetShenTongZhanLi()
        {
            int CurLevel = 0;
            foreach (var item in shenTongRecords)
            {
                if (item.GetShenTong().effectRecoders.EffectNameEnum == EffectNameEnum.EntryEffect)
                {
                    CurLevel += item.Level * item.GetShenTong().PinZhi;
                }

            }
            return CurLevel;
        }

        /// <summary>
        /// Computes combat power. Final values of non-percent properties are summed into a
        /// BigInteger. The percent properties, the ShenTong score and the final Speed, read with a
        /// null character, go into an array that CulFinalValuePercentArray applies to that sum.
        /// Each property's config setting decides whether it counts as percent.
        /// </summary>
        public BigInteger GetZhanLi()
        {
            BigInteger FixValues = 0;
            List<long> PercentValues = new List<long>() { GetShenTongZhanLi() };
            foreach (var item in BattleData_Manager.battleData_Recorders_List)
            {
                if (ConfigDataControllerCenter.Instance.GetPropertySetting(item.PropertyTypeEnum).Percent)
                {
                    PercentValues.Add((long)BattleData_Manager.GetFinalValue(item.PropertyTypeEnum, this));
                }
                else
                {
                    FixValues += BattleData_Manager.GetFinalValue(item.PropertyTypeEnum, this);
                }
            }

            PercentValues.Add((long)BattleData_Manager.GetFinalValue(PropertyTypeEnum.Speed, null));
            return FixValues.CulFinalValuePercentArray(PercentValues.ToArray());
        }

        /// <summary>
        /// Find-or-create: an unknown ID gets a new record appended, so after this call
        /// shenTongRecords always holds a record for the ID.
        /// </summary>
        public ShenTongRecord GetShenTong(int Index)
        {
            foreach (var item in shenTongRecords)
            {
                if (item.ShenTong_ID == Index)
                {
                    return item;
                }
            }
            ShenTongRecord shenTongRecord = new ShenTongRecord()
            {
                ShenTong_ID = Index
            };
            shenTongRecords.Add(shenTongRecord);
            return shenTongRecord;
        }


        /// <summary>
        /// Returns true as soon as any ShenTong in CharacterHelper.ShenTongDic passes
        /// CheckCanLearn_NoTips, and false for an empty dictionary.
        /// </summary>
        public bool CheckCanLearnShenTong()
        {

            foreach (var item in CharacterHelper.ShenTongDic.Values)
            {
                if (item.CheckCanLearn_NoTips(this))
                {
                    return true;

                }
            }
            return false;
        }


        public void LearnShenTong(int Index)
        {
            // The record's level is raised before the ShenTong's Learn is called; an unknown Index
            // first gets a new record through GetShenTong.
            GetShenTong(Index).Level++;
            CharacterHelper.ShenTongDic[Index].Learn(this);
        }

        public override List<PropRecorder> Only_GetDropProp()
        {
            // Range with int bounds excludes the upper bound, so rolls run 1–100 and 51–100 give
            // nothing: a 50 percent chance of one contract prop.
            if (UnityEngine.Random.Range(1,101)>50)
            {
                return new List<PropRecorder>();
            }
            List<PropRecorder> propRecorders = new List<PropRecorder>();
            propRecorders.Add(new PropRecorder(GetSetttingData.ContractPropID, 1));

            return propRecorders;
        }

        /// <summary>
        /// Properties that LevelToTargetLevel sets through PercentAddition.
        /// </summary>
        static List<PropertyTypeEnum> RandomBaseProperty = new List<PropertyTypeEnum>()
        {
            PropertyTypeEnum.ATK,PropertyTypeEnum.DEF,PropertyTypeEnum.HP,PropertyTypeEnum.Igonore_DEF
        };
        /// <summary>
        /// Properties that LevelToTargetLevel sets through Base_Value.
        /// </summary>
        static List<PropertyTypeEnum> RandomMaxProperty = new List<PropertyTypeEnum>()
        {
            PropertyTypeEnum.MingZhong,PropertyTypeEnum.ShanBi,PropertyTypeEnum.BaoJi,PropertyTypeEnum.BaoJi_Resist,PropertyTypeEnum.BaoJi_Damage,PropertyTypeEnum.LianJi
            ,PropertyTypeEnum.FanJi,PropertyTypeEnum.DamageAddition,PropertyTypeEnum.DamageReduce,PropertyTypeEnum.Lucky
        };
        /// <summary>
        /// Pool for the extra star property in GetLevelUpStarEffect.
        /// </summary>
        static List<PropertyTypeEnum> LevelUpStartEffect = new List<PropertyTypeEnum>()
        {
            PropertyTypeEnum.BaoJi,PropertyTypeEnum.DamageAddition,PropertyTypeEnum.LianJi,PropertyTypeEnum.FanJi,PropertyTypeEnum.DamageReduce,PropertyTypeEnum.MingZhong
            ,PropertyTypeEnum.ShanBi,PropertyTypeEnum.BaoJi_Resist
        };

        public ZhuanZhiManager ZhuanZhiManager;

        /// <summary>
        /// Returns the existing manager, creating one if the field is null.
        /// </summary>
        public ZhuanZhiManager GetZhuanZhi()
        {
            if (ZhuanZhiManager == null)
            {
                ZhuanZhiManager = new ZhuanZhiManager();
            }
            return ZhuanZhiManager;
        }


        /// <summary>
        /// Closed-form counterpart of LevelUp(targetLevel - Cur_Level): the per-level bases are
        /// summed and applied in one batch. Targets at or below the current level do nothing.
        /// </summary>
        public void LevelUpTo(int targetLevel)
        {
            if (targetLevel <= Cur_Level)
                return;
            long totalBase = CalculateTotalBase(Cur_Level, targetLevel);
            ApplyBatchEffects(totalBase);
            Cur_Level = targetLevel;
            RefineSkill();
        }

        /// <summary>
        /// 计算从 startLevel 到 endLevel-1 的所有等级的基础底数（等级 / 50 + 1 之和）
        /// </summary>
        private long CalculateTotalBase(long startLevel, long endLevel)
        {
            // Sums L / 50 + 1 over levels L from startLevel to endLevel - 1, split into the floor
            // part and one per level. From 49 to 101 the floors give 0 + 50 * 1 + 2 = 52; adding
            // 52 levels gives 104, which matches the 1 + 50 * 2 + 3 that LevelUp would apply.
            if (startLevel >= endLevel) return 0;

            // 直接按区间求和，转换为等级区间
            // 每个等级 L 提供底数 (L // 50 + 1)
            // 求和计算：分块求和 (优化版)
            // 公式： S = Sum_{L=startLevel}^{endLevel-1} floor(L/50) + (endLevel - startLevel)

            long levelDiff = endLevel - startLevel;
            long sumOfFloors = CalculateFloorSum(startLevel, endLevel - 1);

            return sumOfFloors + levelDiff;
        }

        /// <summary>
        /// 计算 Sum_{L=start}^{end} floor(L/50) (O(1) 复杂度)
        /// </summary>
        private long CalculateFloorSum(long start, long end)
        {
            // Groups levels into 50-level blocks, each adding its block index times the count of
            // its levels in range. For 49..100, the partial start block gives 0 * 1, the partial
            // end block 2 * 1 and the one full middle block 1 * 50, for a total of 52.
            if (start > end) return 0;

            long BlockSize = 50;

            long quotientStart = start / BlockSize;
            long quotientEnd = end / BlockSize;

            // 1. 起始块非满层和 (Partial Block)
            if (quotientStart == quotientEnd)
            {
                // 如果起始和结束在同一个整数块内，直接计算总和
                return quotientStart * (end - start + 1);
            }

            long totalSum = 0;

            // 1.1 处理起始块 (P=quotientStart)
            // 块的终点是 BlockSize * (P + 1) - 1
            long endOfStartBlock = Math.Min(BlockSize * (quotientStart + 1) - 1, end);
            long countInStartBlock = endOfStartBlock - start + 1;
            totalSum += quotientStart * countInStartBlock; // P * N1

            // 2. 处理结束块 (Partial Block)
            // 块的起点是 BlockSize * P
            long startOfEndBlock = BlockSize * quotientEnd;
            long countInEndBlock = end - startOfEndBlock + 1;
            totalSum += quotientEnd * countInEndBlock; // P * N2

            // 3. 处理完整的中间块 (Full Blocks): P' 从 P+1 到 Q-1
            // 确保有完整的块存在 (即 quotientEnd > quotientStart + 1)
            if (quotientEnd - quotientStart > 1)
            {
                // 求和 P'=quotientStart + 1 到 P'=quotientEnd - 1
                long kMin = quotientStart + 1;
                long kMax = quotientEnd - 1;

                // 公式: (kMin + kMax) * (kMax - kMin + 1) / 2 * BlockSize
                long sumOfQuotients = (kMin + kMax) * (kMax - kMin + 1) / 2;
                totalSum += BlockSize * sumOfQuotients;
            }

            return totalSum;
        }

        /// <summary>
        /// A totalBase of 104 gives ATK 23400, DEF 1560, HP 2496 and Igonore_DEF 1560.
        /// </summary>
        private void ApplyBatchEffects(long totalBase)
        {
            // 若无实际升级（totalBase = 0），直接返回
            if (totalBase == 0)
                return;

            // 构建批量效果（复用单次公式，乘以总底数）
            List<EffectRecoder> batchEffects = new List<EffectRecoder>();
            batchEffects.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.ATK, 15 * totalBase * 15, 0, false));
            batchEffects.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.DEF, 15 * totalBase, 0, false));
            batchEffects.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.HP, 24 * totalBase, 0, false));
            batchEffects.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)PropertyTypeEnum.Igonore_DEF, 15 * totalBase, 0, false));

            // 触发批量效果（完全复用原有逻辑）
            foreach (EffectRecoder effect in batchEffects)
            {
                effect.GetReflectionClass().TrrigerDaily(this, effect);
            }
        }

        /// <summary>
        /// 获取转生管理器
        /// </summary>
        public ZhuanShengManager GetZhuanShengManger()
        {
            // Created on first use when the field is null; GetLevelUpExp and GetLevelUpEffect
            // reach it through this method.
            if (zhuanShengManager == null)
            {
                zhuanShengManager = new ZhuanShengManager();
            }
            return zhuanShengManager;
        }

        public ZhuanShengManager zhuanShengManager;


    }
}
