/*
 * Keeps per-map progress: the current and best round, unlock and sweep state, the sweep lineup and
 * its pending loot. It also builds enemy waves and drop lists from the map's config entry,
 * Map_Data, looked up by ID. Sweeping runs through AddTimer, which turns elapsed time into sweep
 * progress. Each time the timer passes 48 units, it rolls one unboosted drop into SaoDangGetProp,
 * where the loot waits until GetAllProp or GetSaoDangProp hands it to the game record. AddRound
 * fires the map effect tied to the current round before advancing. ShengShou_Record, held per map,
 * tracks a strengthening level that feeds stats into character 1.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.CharacterSystem;
using SyviTec.FormulaSystem;
using SyviTec.MessageSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.BattleSystem
{
    [Serializable]
    public class MapRecorder : IIndexID
    {
        public int _id;
        public int ID { get => _id; set => _id = value; }

        public int DropAddition_Percent;

        /// <summary>
        /// Sweep time needed per payout: 4 * 12 = 48 units of whatever time AddTimer receives. The
        /// value is static, so every map shares it.
        /// </summary>
        static float SaoDangRemandTimer = (float)4 * 12;
        public int SaoDangAddition_Percent;
        public bool SaoDangOpen;
        public bool Open;
        public int CurRound;
        /// <summary>
        /// 扫荡阵容
        /// </summary>
        public List<int> SaoDangZhenRong;
        /// <summary>
        /// 打怪获得回合数
        /// </summary>
        public List<int> GetPropRoundGet;
        /// <summary>
        /// 扫荡计时器
        /// </summary>
        public float SaoDang_Timer;

        /// <summary>
        /// Loot gathered by CulSaoDangShouYi and ChuanQiuChan, held until GetAllProp or
        /// GetSaoDangProp moves it out.
        /// </summary>
        public List<PropRecorder> SaoDangGetProp;
        /// <summary>
        /// 最大回合数,用于表示难度
        /// </summary>
        public long MaxRound;

        public ShengShou_Record shengShou_Record;

        public MapRecorder(int Index)
        {
            _id = Index;
            CurRound = 1;
            SaoDangZhenRong = new List<int>();
            SaoDangGetProp = new List<PropRecorder>();
            // Only map 1 starts unlocked; the others start locked, and the UnloadMap effect is
            // what sets Open on them.
            Open = _id == 1;
            GetPropRoundGet = new List<int>();
            shengShou_Record = new ShengShou_Record();
        }

        /// <summary>
        /// Static config for this map, fetched by ID on every access.
        /// </summary>
        internal Map_Data Map_Data => ConfigDataControllerCenter.Instance.MapDic[ID];

        internal void AddTimer(float time)
        {
            if (!CanAddTimer())
            {
                return;
            }
            // The speed multiplier is 100 plus the power bonus plus the map's sweep percentage,
            // divided by 100. Two mark counts then each scale it by (100 + count) / 100. For
            // example, a power bonus of 50, sweep 20 and time 1 give 1.7; a SaoDangShouYi count of
            // 10 makes it 1.87, and a VIP count of 0 leaves it at 1.87.
            float Cul_Num = (GetZhanLiAddition(GetSaoDangZhenRong_ZhanLi()) + GetSaoDangShouYi() + 100) / 100f * time;
            // 扫荡收益加成
            int Drop_Mark = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.SaoDangShouYi);
            Cul_Num = Cul_Num * (100 + Drop_Mark) / 100f;
            int SaoDang_Mark = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.VIP_SaoDangSpeed);
            Cul_Num = Cul_Num * (100 + SaoDang_Mark) / 100f;
            SaoDang_Timer += Cul_Num;
            // Converting right after adding keeps SaoDang_Timer at 48 or less between calls, so
            // GetSaoDangJinDu returns at most 1.
            CulSaoDangShouYi();
        }

        public bool CanAddTimer()
        {
            // Sweeping needs both the unlock flag and at least one lineup member; otherwise
            // AddTimer discards the time.
            if (!SaoDangOpen || SaoDangZhenRong.Count < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 领取扫荡收益
        /// </summary>
        private void CulSaoDangShouYi()
        {
            // The check is strictly greater, so a timer of exactly 48 waits for the next call.
            // Each full 48 pays one tier-1 drop rolled without boosts, so a timer of 100 pays two
            // and keeps 4.
            while (SaoDang_Timer > SaoDangRemandTimer)
            {
                SaoDang_Timer -= SaoDangRemandTimer;
                List<PropRecorder> Drop_List = GetDrop(1, false);
                PropHelper.ChanPropListInPropList(SaoDangGetProp, Drop_List, true);
            }
        }

        /// <summary>
        /// Lump payout for a stretch of time. Add is divided into whole 48-unit periods, so 100
        /// gives 2 and the leftover 4 is dropped; SaoDang_Timer is not touched. Prop 4 is granted
        /// as the unboosted tier-1 amount times that count, and each tier-1 drop entry then rolls
        /// once for all periods together. Unlike AddTimer, this method does not check CanAddTimer.
        /// </summary>
        public void ChuanQiuChan(float Add)
        {
            // 计算这段时间获得的体
            int Timer = (int)(Add / SaoDangRemandTimer);
            List<PropRecorder> CaoSong_PropList = new List<PropRecorder> { new PropRecorder(4, GetYuLiDrop(1, false) * Timer) };
            foreach (Drop_Recorder DropRe in Map_Data.GetDrop(1))
            {
                PropRecorder drop = DropRe.GetDropByCount(Timer);
                // A roll that yields nothing comes back with PropID 0 and is skipped.
                if (drop.PropID != 0)
                    PropHelper.ChangePropInPropList(CaoSong_PropList, drop.PropID, drop.Nums);
            }
            PropHelper.ChanPropListInPropList(SaoDangGetProp, CaoSong_PropList, true);
        }


        /// <summary>
        /// 获取扫荡进度
        /// </summary>
        /// <returns></returns>
        public float GetSaoDangJinDu()
        {
            // Progress toward the next payout as a fraction of 48; a timer of 12 gives 0.25.
            return SaoDang_Timer / SaoDangRemandTimer;
        }


        /// <summary>
        /// Maps total lineup power to a percentage bonus in three bands. Power up to 1e11 gives 0
        /// to 100, power from 1e11 to 1e12 gives 100 to 200, and each further tenfold adds another
        /// 100. Negative input gives 0.
        /// </summary>
        public static int GetZhanLiAddition(BigInteger x)
        {

            // 处理负数输入
            if (x.Sign < 0) return 0;

            // 计算关键阈值
            BigInteger SmallP = BigInteger.Parse("100000000000");
            BigInteger BigP = BigInteger.Parse("1000000000000");

            // 情况1：x小于1000亿，直接计算比例
            if (x <= SmallP)
            {
                // For example, 5e10 gives 5e10 * 100 / 1e11 = 50.
                return (int)(x * 100 / SmallP);
            }

            // 情况2：x在1000亿到1万亿之间，使用线性映射
            if (x <= BigP)
            {
                BigInteger numerator = (x - SmallP) * 100;
                BigInteger denominator = BigP - SmallP;
                // For example, 5.5e11 gives 100 + (4.5e11 * 100) / 9e11 = 150; the band ends at
                // 200 for 1e12.
                return 100 + (int)(numerator / denominator);  // 直接返回整数比例部分
            }

            // 情况3：x大于1万亿，按每10倍划分区间
            int exponent = (int)(Math.Floor(Math.Log10((double)x / (double)BigP)));
            BigInteger f = BigP * BigInteger.Pow(10, exponent);
            int base_value = 200 + exponent * 100;
            BigInteger delta = f * 10;
            BigInteger part = x - f;
            BigInteger deltaAdjust = delta - f;
            BigInteger ratio_numerator = part * 100;
            BigInteger ratio = ratio_numerator / deltaAdjust;
            return base_value + (int)(ratio);
        }


        public Character[] GetEnemy()
        {
            // There are always five slots. Each slot's entry from GetEnemyCount is a tier (1, 2 or
            // 3) that GetEnemy_Single turns into an enemy.
            Character[] Character_List = new Character[5];
            int[] EnemyCount = GetEnemyCount();
            for (int i = 0; i < EnemyCount.Length; i++)
            {
                Character_List[i] = GetEnemy_Single(EnemyCount[i]);
            }
            return Character_List;
        }

        /// <summary>
        /// 获得敌方数量
        /// </summary>
        /// <returns></returns>
        public int[] GetEnemyCount()
        {
            int[] EnemyCount = new int[5];
            // The wave layout cycles every five rounds, and only rounds divisible by 5 place a
            // tier-3 (boss) slot. Round 10 gives tiers 1,1,2,3,2, and round 11 gives five tier-1
            // slots. For any CurRound of 1 or more, one of the remainders 0 to 4 matches.
            int ZhiYu = CurRound % 5;
            if (ZhiYu == 0)
            {
                EnemyCount[0] = 1;
                EnemyCount[1] = 1;
                EnemyCount[2] = 2;
                EnemyCount[3] = 3;
                EnemyCount[4] = 2;
            }
            else if (ZhiYu == 1)
            {
                EnemyCount[0] = 1;
                EnemyCount[1] = 1;
                EnemyCount[2] = 1;
                EnemyCount[3] = 1;
                EnemyCount[4] = 1;
            }
            else if (ZhiYu == 2)
            {
                EnemyCount[0] = 1;
                EnemyCount[1] = 1;
                EnemyCount[2] = 1;
                EnemyCount[3] = 2;
                EnemyCount[4] = 1;
            }
            else if (ZhiYu == 3)
            {
                EnemyCount[0] = 1;
                EnemyCount[1] = 1;
                EnemyCount[2] = 2;
                EnemyCount[3] = 2;
                EnemyCount[4] = 1;
            }
            else if (ZhiYu == 4)
            {
                EnemyCount[0] = 1;
                EnemyCount[1] = 1;
                EnemyCount[2] = 2;
                EnemyCount[3] = 2;
                EnemyCount[4] = 2;
            }
            return EnemyCount;
        }


        public Character_Enemy GetEnemy_Single(int TargetID)
        {
            // Passes the tier, the scaled level from GetTrueRound, the config enemy ID for the
            // tier, this map's ID and the raw round.
            return new Character_Enemy(TargetID, GetTrueRound(), GetEnemtID(TargetID), ID, CurRound);
        }

        /// <summary>
        /// 获得设置回合数
        /// </summary>
        /// <returns></returns>
        public int GetTrueRound()
        {
            // Scales the round by the map's growth speed and adds its base. For example, speed
            // 1.5, base 10 and round 4 give 16 after truncation to int.
            return (int)(CurRound * Map_Data.ChengZhangSpeed + Map_Data.BaseRound);
        }

        private int GetEnemtID(int Index)
        {
            // 3 selects the boss, 2 the elite, and any other value the common enemy.
            if (Index == 3)
            {
                return Map_Data.Boss_ID;
            }
            else if (Index == 2)
            {
                return Map_Data.JingYing_ID;
            }
            else
            {
                return Map_Data.LouLou_ID;
            }
        }


        /// <summary>
        /// 获得掉落
        /// </summary>
        /// <param name="PinZhi"></param>
        /// <returns></returns>
        internal List<PropRecorder> GetDrop(int PinZhi, bool Addition = true)
        {
            // Every drop list starts with prop 4 at the amount from GetYuLiDrop. With Addition
            // false, as in sweeping, the drop bonus is 0, no KeJiDrop items are added and
            // DoubleDrop stays 0.
            List<PropRecorder> Drop_List = new List<PropRecorder> { new PropRecorder(4, GetYuLiDrop(PinZhi, Addition)) };

            List<Drop_Recorder> Drop_Test_List = Map_Data.GetDrop(PinZhi);
            int Drop_Addition = GetDrop_Addition(PinZhi, Addition);

            if (Addition)
            {
                Drop_List.AddRange(KeJiDrop(PinZhi, Drop_Addition));
            }

            // DoubleDrop counts up to two independent bonus rolls and is passed to each drop entry
            // that succeeds.
            int DoubleDrop = 0;
            if (Addition)
            {
                int PercentAdd = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.VIP_PercentAddCount);
                if (UnityEngine.Random.Range(1, 101) < PercentAdd)
                {
                    DoubleDrop++;
                }
                if (UnityEngine.Random.Range(1, 101) < CurRound / 10000)
                {
                    DoubleDrop++;
                }
            }
            foreach (var Drop_Test in Drop_Test_List)
            {
                // Each config entry rolls on its own using the summed bonus. Successful entries
                // are merged into Drop_List by prop ID.
                if (Drop_Test.DropOrNot(Drop_Addition))
                {
                    PropRecorder prop = Drop_Test.GetDrop(DoubleDrop);
                    PropHelper.ChangePropInPropList(Drop_List, prop.PropID, prop.Nums);
                }
            }

            return Drop_List;
        }


        /// <summary>
        /// Extra drops gated by mark counts. Prop 87, with a count equal to the tier, is always
        /// included. Each mark gives a percent chance through OKToDrop, scaled by the drop bonus.
        /// </summary>
        private List<PropRecorder> KeJiDrop(int PinZhi, int Addition)
        {
            List<PropRecorder> Drop_List = new List<PropRecorder>
            {
                new PropRecorder(87, PinZhi)
            };
            // The Extal_Money count is doubled before the roll, so a count of 10 gives a 20% base
            // chance.
            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_Money) * 2, Addition))
            {
                Drop_List.Add(new PropRecorder(80, 2));
            }

            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_LiShiBenJi), Addition))
            {
                Drop_List.Add(new PropRecorder(9, 1));
            }
            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_HanTie), Addition))
            {
                Drop_List.Add(new PropRecorder(1, 1));
            }
            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_ZhenWen), Addition))
            {
                Drop_List.Add(new PropRecorder(7, 1));
            }
            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_RandomJinNang), Addition))
            {
                Drop_List.Add(new PropRecorder(18, 1));
            }

            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_YuLingBaoDian), Addition))
            {
                Drop_List.Add(new PropRecorder(84, 1));
            }
            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_LianQiBaoDian), Addition))
            {
                Drop_List.Add(new PropRecorder(86, 1));
            }
            if (OKToDrop(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Extal_GuaiWuTuJian), Addition))
            {
                // Uses the tier as the enemy selector, so the reward follows this map's boss,
                // elite or common enemy.
                int GuaiWuId = GetEnemtID(PinZhi);
                Drop_List.Add(new PropRecorder(ConfigDataControllerCenter.Instance.EnemyDic[GuaiWuId].ContranctID, 1));
            }
            int PercentCount = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_1);
            int BigRatePercent = 0;
            if (PercentCount != 0)
            {

                // A Wing_CB_1 count from 1 to 10 gives a count * 10 percent chance of one prop 95.
                // Above 10 it gives (count - 10) / 25 + 1 for certain, plus a ((count - 10) % 25)
                // * 4 percent chance of one more. For example, a count of 40 gives 2, with a 20%
                // chance of a third.
                if (PercentCount <= 10 && PercentCount > 0)
                {
                    if (UnityEngine.Random.Range(1, 101) <= (PercentCount * 10))
                    {
                        BigRatePercent = 1;
                    }
                }
                else
                {
                    int ToTalC = (PercentCount - 10) / 25 + 1;
                    if (UnityEngine.Random.Range(1, 101) <= (PercentCount - 10) % 25 * 4)
                    {
                        ToTalC++;
                    }
                    BigRatePercent = ToTalC;
                }
            }
            if (BigRatePercent > 0)
            {
                Drop_List.Add(new PropRecorder(95, BigRatePercent));
            }

            return Drop_List;
        }

        public bool OKToDrop(int Value, int Addition)
        {
            // The chance in percent is Value * (100 + Addition) / 100 with integer division,
            // checked against a roll from 1 to 100, since the int upper bound of Random.Range is
            // exclusive. Value 10 with Addition 50 gives 15, a 15% chance. Value 0 never drops,
            // and a result of 100 or more always drops.
            int Result = Value * (100 + Addition) / 100;
            return UnityEngine.Random.Range(1, 101) <= Result;
        }

        public long GetYuLiDrop(int PinZhi, bool Addition)
        {
            // 获得经验值
            long YuLi = (int)(150 * (1 + (PinZhi * 0.5)));
            // The base amount is 150 * (1 + tier * 0.5), which gives 225, 300 and 375 for tiers 1,
            // 2 and 3. It is then multiplied by (CurRound + BaseRound + 1000) / 1000, which grows
            // with the round.
            YuLi *= (CurRound + Map_Data.BaseRound + 1000) / 1000;
            //处理回合位置
            if (Addition)
            {
                //获得经验增幅
                int JingYanPercentAddition = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_Drop_YuLi);
                // With Addition, three percentage boosts are applied in turn through
                // ToolClass.Cul_Percent_ToInt, with the battle-wide one last.
                YuLi = ToolClass.Cul_Percent_ToInt(YuLi, JingYanPercentAddition, false);
                #region VIP增幅
                int VipJingYanAddition = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.VIP_YuLiDrop);
                YuLi = ToolClass.Cul_Percent_ToInt(YuLi, VipJingYanAddition, false);
                #endregion
                //在最后统一增幅
                YuLi = ToolClass.Cul_Percent_ToInt(YuLi, MonoSingleton<BattleManagerCenter>.Instance.BattleYuLiDropAddition, false);
            }



            return YuLi;
        }

        public int GetDrop_Addition(int PinZhi, bool Addition)
        {
            // The bonus percent is a plain sum of four parts: this map's DropAddition_Percent,
            // character 1's final Lucky value, the all-enemy mark and the mark for the given tier.
            // Without Addition it is 0.
            int Addition_ = 0;
            if (Addition)
            {
                Addition_ += DropAddition_Percent;
                Character_NPC _Character_0 = OverAllData_Controller.Cha_Dic[1];
                Addition_ += (int)_Character_0.BattleData_Manager.GetFinalValue(PropertyTypeEnum.Lucky, null);
                //掉落额外增幅
                Addition_ += OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.All_Enemy_Drop);

                if (PinZhi == 1)
                {
                    Addition_ += OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.LouLou_Drop);
                }
                if (PinZhi == 2)
                {
                    Addition_ += OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.JingYing_Drop);
                }
                if (PinZhi == 3)
                {
                    Addition_ += OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Boss_Drop);
                }
            }
            return Addition_;
        }

        public int GetSaoDangShouYi()
        {
            return SaoDangAddition_Percent;
        }

        public void ChangeZhenRong(int Index, bool AddTrue_Reducefalse = true)
        {
            // Adding an index already present is ignored, so the lineup holds no duplicates.
            // Removing an absent index does nothing.
            if (AddTrue_Reducefalse)
            {
                if (!SaoDangZhenRong.Contains(Index))
                {
                    SaoDangZhenRong.Add(Index);
                }
            }
            else
            {
                SaoDangZhenRong.Remove(Index);
            }

        }

        public BigInteger GetSaoDangZhenRong_ZhanLi()
        {
            // Lineup entries are indices into character 1's units. Their power values are summed
            // here for GetZhanLiAddition.
            Character_NPC _Character_Self = OverAllData_Controller.Cha_Dic[1];
            BigInteger BigInteger = 0;
            foreach (var item in SaoDangZhenRong)
            {
                BigInteger += _Character_Self.GetSyviTecByIndex(item).GetZhanLi();
            }
            return BigInteger;
        }

        /// <summary>
        ///  获得所有道具
        /// </summary>
        public void GetAllProp()
        {
            OverAllData_Controller.GameRecorder.ChangeProp(SaoDangGetProp, true);
            // Clearing right after the hand-over means the same loot can't be collected twice.
            SaoDangGetProp.Clear();
        }

        public void GetSaoDangProp(int Prop)
        {
            foreach (var propRecorder in SaoDangGetProp)
            {
                if (propRecorder.PropID == Prop)
                {
                    OverAllData_Controller.GameRecorder.ChangeProp(propRecorder, true, true);
                    SaoDangGetProp.Remove(propRecorder);
                    // Leaving the loop right after Remove is required, because continuing a
                    // foreach over a list that was just changed throws. Only the first entry with
                    // that prop ID is collected.
                    break;
                }
            }
        }

        /// <summary>
        /// 增加回合数
        /// </summary>
        public void AddRound()
        {
            // At most one map effect fires per call: the first whose GuanKa equals the current
            // round. It fires only if that round is not already in GetPropRoundGet, so replaying a
            // round after ReduceRound does not fire it again.
            foreach (var item in Map_Data.mapEffectRecorders)
            {
                if (item.GuanKa == CurRound && !GetPropRoundGet.Contains(CurRound))
                {
                    GetPropRoundGet.Add(CurRound);
                    item.TrrigerThisEffect(ID);
                    break;
                }
            }
            // While the lock flag is set, the round stays put, so the effect check above still
            // runs but the player does not advance.
            if (!UIPanelWanJiaGongJu.lockGuanKa)
            {
                CurRound++;
                // Whenever the last cleared round, one below current, passes MaxRound, MaxRound is
                // raised to it.
                if (CurRound - 1 > MaxRound)
                {
                    MaxRound = CurRound - 1;
                }
            }

        }

        public void ReduceRound(int Value)
        {
            // Clamps the round first, then restarts the map battle if the current battle target is
            // a map.
            ReduceRound_1(Value);
            // 如果是挑战，启动战斗
            if (MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.Map)
            {
                MonoSingleton<BattleManagerCenter>.Instance.EnterBattleForMap();
            }
        }
        public void ReduceRound_1(int Value)
        {
            CurRound -= Value;
            if (CurRound < 1)
            {
                // Round 1 is the floor, so round 3 reduced by 5 becomes 1.
                CurRound = 1;
            }
        }

        public ShengShou_Record GetShengshouRecorder()
        {
            if (shengShou_Record == null)
            {
                shengShou_Record = new ShengShou_Record();
            }
            return shengShou_Record;
        }

        public long GetMaxRound()
        {
            // Reading also raises MaxRound to CurRound - 1 when it lags, the same rule AddRound
            // keeps.
            if (MaxRound < CurRound - 1)
            {
                MaxRound = (CurRound - 1);
            }
            return MaxRound;
        }
    }



    [Serializable]
    public class PresetEnemy
    {
        public int Index;
        public UnityEngine.Sprite LiHui;
        public EntryRecord EntryRecord;
        public int PinZhi;

        public float offsetY;
        public string Name => TextHelper.GetTureText($"Enemy_Name_{Index}");
        public int ContranctID => 900 + Index;

    }



    [Serializable]
    public class ShengShouData
    {
        public int Index;
        public UnityEngine.Sprite Pic;
        public string Name => TextHelper.GetTureText($"ShengShouName_{Index}");
        public PropertyTypeEnum Property1;

        public PropertyTypeEnum Property2;

        public PropertyTypeEnum Property3;

        public int RemandPropID;


    }
    [Serializable]
    public class ShengShou_Record
    {
        public int CurStrength;

        public long AdditionCur;

        public long special;

        public long GetNextAddition()
        {
            // The stat gain for the next strengthen grows by 50 per level: 20 at level 0 and 170
            // at level 3.
            return 20 + CurStrength * 50;
        }

        public long GetSpecialAddition_Next()
        {
            int SuperJian = 0;
            // True when the next strengthen reaches a level of the form 250k + 1, the levels at
            // which Strength raises special. The result previews what special will be after that
            // step.
            if ((CurStrength + 250) % 250 == 0)
            {
                SuperJian = 1;
            }
            return special + SuperJian;
        }

        public void Strength(ShengShouData shengShouData)
        {
            // Does not check the cost or the cap itself; callers use CheckCanStrength and
            // CheckMaxOK for that. The cost is taken before CurStrength rises, which matches what
            // GetStrengthRemand previews.
            PropRecorder propRecorder = GetStrengthRemand(shengShouData);
            OverAllData_Controller.GameRecorder.ChangeProp(propRecorder, false, true);
            long Value = GetNextAddition();
            AdditionCur += Value;
            CurStrength += 1;
            Character_NPC _Character_Self = OverAllData_Controller.Cha_Dic[1];
            _Character_Self.BattleData_Manager.ChangeProprtyValue(shengShouData.Property1, Value, false, true);
            _Character_Self.BattleData_Manager.ChangeProprtyValue(shengShouData.Property2, Value, false, true);
            // Levels 1, 251, 501 and so on each add 1 to special and 1 to Property3.
            if ((CurStrength + 250 - 1) % 250 == 0)
            {
                special += 1;
                _Character_Self.BattleData_Manager.ChangeProprtyValue(shengShouData.Property3, 1, true, true);
            }
        }

        public PropRecorder GetStrengthRemand(ShengShouData shengShouData)
        {
            // The cost starts at 10, grows by 10 per level and is capped at 50000, which is
            // reached at level 4999.
            int Value = 10 + CurStrength * 10;
            if (Value > 50000)
            {
                Value = 50000;
            }
            return new PropRecorder(shengShouData.RemandPropID, Value);
        }

        public bool CheckCanStrength(ShengShouData shengShouData)
        {
            PropRecorder propRecorder = GetStrengthRemand(shengShouData);
            return OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums;
        }

        public bool CheckMaxOK(long Max)
        {
            // Once the level reaches the cap, shows a tip that includes Max and returns false.
            if (CurStrength < Max)
            {
                return true;
            }
            else
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, string.Format(TextHelper.GetTureText("UI_316"), Max), null);
                return false;
            }

        }



        public void RefineData(MapRecorder mapRecorder)
        {
            // Heci is the number of 250-level milestones passed, which is CurStrength / 250
            // rounded up; level 251 gives 2, for levels 1 and 251. If special is behind, the
            // missing Property3 points are granted and special catches up. special is never
            // lowered here.
            long Heci = (CurStrength + 249) / 250;
            if (Heci > special)
            {
                Character_NPC _Character_Self = OverAllData_Controller.Cha_Dic[1];
                _Character_Self.BattleData_Manager.ChangeProprtyValue(mapRecorder.Map_Data.ShengShouData.Property3, Heci - special, true, true);
                special = Heci;
            }
        }
    }
}
