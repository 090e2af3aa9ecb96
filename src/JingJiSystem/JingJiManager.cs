/*
 * Runs three ranked contests among the characters in OverAllData_Controller.Cha_Dic, with ID 1
 * treated as the player: a score contest on JingJiJiFen, where each match moves points from loser
 * to winner, and two boss contests that track each character's damage to the current boss.
 * JingJiHelper holds the reward tables and boss ID cycles and handles matchmaking, win odds, score
 * changes and ranking; a character's rank is its 1-based position in a list sorted by
 * FrameWorkHelper.ArrayHelper. JingJiManager keeps a capped history of the player's matches.
 * WorldBossManage and XuanShangManage each hold a boss level and the current boss ID. Their Refre
 * mails the player's rank reward, resets the damage tallies, moves to the next boss ID and raises
 * the level; GetFinal doubles for each level.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;


namespace SyviTec.JingJiSystem
{
    public static class JingJiHelper
    {
        #region 数据序列表
        /// <summary>
        /// Reward per rank for the score contest: entry 0 is for rank 1 and entry 9 is for rank 10.
        /// JingJi_GetReward reads it as JingJiReward[rank - 1].
        /// </summary>
        public static List<PropSystem.PropRecorder> JingJiReward = new List<PropSystem.PropRecorder>()
        {
            new PropSystem.PropRecorder(95,648),
            new PropSystem.PropRecorder(95,358),
            new PropSystem.PropRecorder(95,258),
            new PropSystem.PropRecorder(95,198),
            new PropSystem.PropRecorder(95,168),
            new PropSystem.PropRecorder(95,128),
            new PropSystem.PropRecorder(95,88),
            new PropSystem.PropRecorder(95,58),
            new PropSystem.PropRecorder(95,38),
            new PropSystem.PropRecorder(95,28),
        };
        /// <summary>
        /// Reward per rank for the XuanShang boss, indexed the same way as JingJiReward; ranks
        /// above 10 get the fallback in XuanShang_GetReward.
        /// </summary>
        public static List<PropSystem.PropRecorder> XuanShangReward = new List<PropSystem.PropRecorder>()
        {
            new PropSystem.PropRecorder(93,3),
            new PropSystem.PropRecorder(93,2),
            new PropSystem.PropRecorder(93,1),
            new PropSystem.PropRecorder(19,98),
            new PropSystem.PropRecorder(19,88),
            new PropSystem.PropRecorder(19,78),
            new PropSystem.PropRecorder(19,68),
            new PropSystem.PropRecorder(19,58),
            new PropSystem.PropRecorder(19,48),
            new PropSystem.PropRecorder(19,38),
        };
        /// <summary>
        /// Reward per rank for the world boss; ranks above 10 get the fallback in
        /// WorldBoss_GetReward.
        /// </summary>
        public static List<PropSystem.PropRecorder> WorldBossReward = new List<PropSystem.PropRecorder>()
        {
            new PropSystem.PropRecorder(95,258),
            new PropSystem.PropRecorder(95,168),
            new PropSystem.PropRecorder(95,128),
            new PropSystem.PropRecorder(95,88),
            new PropSystem.PropRecorder(95,78),
            new PropSystem.PropRecorder(95,68),
            new PropSystem.PropRecorder(95,58),
            new PropSystem.PropRecorder(95,48),
            new PropSystem.PropRecorder(95,38),
            new PropSystem.PropRecorder(95,28),
        };
        /// <summary>
        /// Base amounts for GetWorlBossAllRewrad, which adds 200 per boss level to each Nums and
        /// leaves this list unchanged.
        /// </summary>
        public static List<PropSystem.PropRecorder> WorldBossKillAllHumandReward = new List<PropSystem.PropRecorder>()
        {
            new PropSystem.PropRecorder(1,388),
            new PropSystem.PropRecorder(7,288),
            new PropSystem.PropRecorder(9,188),
            new PropSystem.PropRecorder(6,88),
        };
        /// <summary>
        /// Cycle order used by XuanShang_GetNextBossID; after the last ID it wraps back to the
        /// first.
        /// </summary>
        public static List<int> XuanShangBossID = new List<int>
            {
                1,2,3,4
            };
        /// <summary>
        /// Cycle order used by WorldBoss_GetNextBossID; its IDs do not overlap XuanShangBossID.
        /// </summary>
        public static List<int> WorldBossID = new List<int>
            {
                5,6,7,8,9
            };
        #endregion
        #region 竞技
        /// <summary>
        /// Every call also adds 8 to ChengZhangSudu for all characters, so the reward should be
        /// claimed once per round. The rank comes from JingJi_GetRangeForCha and is at least 1, so
        /// Index - 1 never goes below 0.
        /// </summary>
        public static PropSystem.PropRecorder JingJi_GetReward()
        {
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                item.ChengZhangSudu += 8;
            }
            int Index = JingJi_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]);
            if (Index > 10)
                return new PropSystem.PropRecorder(80, 188);
            else
                return JingJiReward[Index - 1];
        }
        public static void JingJiJiFen_Inital()
        {
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                if (item.ID == 1)
                {
                    // The player always starts at the bottom of the starting band. Random.Range
                    // with int bounds excludes the upper bound, so the other characters start at
                    // 950 to 1049.
                    item.JingJiJiFen = 950;
                }
                else
                {
                    item.JingJiJiFen = UnityEngine.Random.Range(950, 1050);
                }
            }
        }
        public static List<CharacterSystem.Character_NPC> JingJi_GetRange()
        {
            // Sorts a copy, so the dictionary itself is never reordered.
            List<CharacterSystem.Character_NPC> characters = new List<CharacterSystem.Character_NPC>(OverAllData_Controller.Cha_Dic.Values);
            FrameWorkHelper.ArrayHelper.OrderByMin(characters, a => a.JingJiJiFen);
            return characters;
        }
        /// <summary>
        /// Returns the 1-based position of the character, matched with ==, in the list from
        /// JingJi_GetRange. If the character is not found it returns 10, which maps to the last
        /// reward entry rather than the fallback.
        /// </summary>
        public static int JingJi_GetRangeForCha(CharacterSystem.Character_NPC character_NPC)
        {
            List<CharacterSystem.Character_NPC> characters = JingJi_GetRange();
            for (int i = 0; i < characters.Count; i++)
            {
                if (characters[i] == character_NPC)
                {
                    return i + 1;
                }
            }
            return 10;
        }

        /// <summary>
        /// Change is the loser's score minus the winner's, so beating a higher-scored opponent pays
        /// more. For example, winner 1000 and loser 1200 gives 200, which falls in the 150 band and
        /// pays 30. Winner 1200 and loser 1000 gives -200, which pays 5. Gaps from -74 to 74 pay
        /// 15, and gaps of -225 or lower pay 1.
        /// </summary>
        public static int GetFenShuChange(CharacterSystem.Character_NPC Winer, CharacterSystem.Character_NPC Loser)
        {
            int WinerFen = Winer.JingJiJiFen;
            int Change = Loser.JingJiJiFen - WinerFen;
            if (Change >= 300)
                return 50;
            else if (Change >= 225)
                return 40;
            else if (Change >= 150)
                return 30;
            else if (Change >= 75)
                return 20;
            else if (Change > -75)
                return 15;
            else if (Change > -150)
                return 10;
            else if (Change > -225)
                return 5;
            else
                return 1;
        }

        /// <summary>
        /// The same amount is added to the winner and taken from the loser, so the total score
        /// across characters stays constant. Only matches involving the player go into the history,
        /// and the record notes whether the player won.
        /// </summary>
        public static void CulJiFen(CharacterSystem.Character_NPC Winer, CharacterSystem.Character_NPC Loser)
        {

            int Change = GetFenShuChange(Winer, Loser);
            Winer.JingJiJiFen += Change;
            Loser.JingJiJiFen -= Change;
            if (Winer.ID == 1 || Loser.ID == 1)
            {
                OverAllData_Controller.GameRecorder.jingJiManager.AddJingJiBattleRecord(new JingJIBattleRecord(Winer.ID, Loser.ID, Winer.ID == 1, Change));
            }
        }
        #endregion
        #region 战斗入口
        internal static void EnterBattle_JingJi()
        {
            // Opponents are the characters closest in score to the player, with the player removed
            // from the list. List.GetRange(0, 5) throws unless at least five other characters
            // remain, and one of those five is picked at random.
            List<CharacterSystem.Character_NPC> characters = new List<CharacterSystem.Character_NPC>(OverAllData_Controller.Cha_Dic.Values);
            characters.Remove(OverAllData_Controller.Cha_Dic[1]);
            FrameWorkHelper.ArrayHelper.OrderByMax(characters, a => Mathf.Abs(a.JingJiJiFen - OverAllData_Controller.Cha_Dic[1].JingJiJiFen));
            BattleSystem.BattleManagerCenter.Instance.EnterBattleForJingJi(FrameWorkHelper.ToolClass.GetRandomObjectInList(characters.GetRange(0, 5)));
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(PropSystem.Mark_Enum.JingJiCount, 1);
        }
        #endregion
        #region 自动进行
        internal static void AutoJingJi()
        {
            // One list is re-sorted for each character by score gap to that character. Each
            // non-player then fights a random pick from the five nearest entries. The player takes
            // part only as an opponent, and results apply immediately, so later pairings see the
            // updated scores.
            List<CharacterSystem.Character_NPC> characters = new List<CharacterSystem.Character_NPC>(OverAllData_Controller.Cha_Dic.Values);
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                if (item.ID != 1)
                {
                    FrameWorkHelper.ArrayHelper.OrderByMax(characters, a => Mathf.Abs(a.JingJiJiFen - item.JingJiJiFen));
                    JingJiAuto(item, FrameWorkHelper.ToolClass.GetRandomObjectInList(characters.GetRange(0, 5)));
                }
            }
        }
        /// <summary>
        /// Cha_1 wins when a roll of 1 to 100 is below ChangeRate, so a rate of 60 wins on 59 of
        /// the 100 outcomes. The player gets a 15-point edge whichever side it is on. A rate of 160
        /// always wins, and a rate of 0 always loses unless the player's bonus raises it.
        /// </summary>
        public static void JingJiAuto(CharacterSystem.Character_NPC Cha_1,CharacterSystem.Character_NPC Cha_2)
        {
            BigInteger Zhanli_1 = Cha_1.GetZhanLi();
            BigInteger Zhanli_2 = Cha_2.GetZhanLi();
            int ChangeRate = CulShengLv(Zhanli_1,Zhanli_2);
            if(Cha_1.ID == 1)
            {
                ChangeRate += 15;
            }else if(Cha_2.ID == 1)
            {
                ChangeRate -= 15;
            }
            if(UnityEngine.Random.Range(1,101)< ChangeRate)
            {
                CulJiFen(Cha_1, Cha_2);
            }
            else
            {
                CulJiFen(Cha_2, Cha_1);
            }
        }
        /// <summary>
        /// Returns a win rate for the first side. 160 means more than double the power, enough to
        /// win every roll even after the player's 15-point edge is taken off. 0 means less than
        /// half. Otherwise the rate is the first side's share of the combined power, truncated; for
        /// example, 150 against 100 gives 150/250, which is 60.
        /// </summary>
        public static int CulShengLv(BigInteger Zhanli_1,BigInteger ZhanLi_2)
        {
            if (Zhanli_1 > ZhanLi_2 * 2)
                return 160;
            else if (Zhanli_1 * 2 < ZhanLi_2)
                return 0;
            else
            {
                // Power is a BigInteger and is converted to double here, so very large values lose
                // precision but the ratio still works.
                double Total = (double)(Zhanli_1 + ZhanLi_2);
                int Isv = (int)(((double)Zhanli_1 / Total) * 100);
                return Isv;
            }
        }
        #endregion
        #region 悬赏之处
        public static void XuanShang_Inital()
        {
            // Starts a new XuanShang round by clearing every character's best hit. It also adds 5
            // to ChengZhangSudu, the same way the other modes add 8 and 10.
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                item.XuanShang_Damage = 0;
                item.ChengZhangSudu += 5;
            }

        }
        /// <summary>
        /// Unlike JingJi_GetReward, this has no side effects; the growth bonus for this mode is
        /// applied in XuanShang_Inital instead.
        /// </summary>
        public static PropSystem.PropRecorder XuanShang_GetReward()
        {
            int Index = XuanShang_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]);
            if (Index > 10)
                return new PropSystem.PropRecorder(80, 188);
            else
                return XuanShangReward[Index - 1];
        }
        public static List<CharacterSystem.Character_NPC> XuanShang_GetRange()
        {
            List<CharacterSystem.Character_NPC> characters = new List<CharacterSystem.Character_NPC>(OverAllData_Controller.Cha_Dic.Values);
            FrameWorkHelper.ArrayHelper.OrderByMin(characters, a => a.XuanShang_Damage);
            return characters;
        }
        public static int XuanShang_GetRangeForCha(CharacterSystem.Character_NPC character_NPC)
        {
            List<CharacterSystem.Character_NPC> characters = XuanShang_GetRange();
            for (int i = 0; i < characters.Count; i++)
            {
                if (characters[i] == character_NPC)
                {
                    return i + 1;
                }
            }
            return 10;
        }

        /// <summary>
        /// Steps to the next ID in XuanShangBossID, so 4 wraps to 1. Any ID not in the list, such
        /// as the 0 passed by the XuanShangManage constructor, restarts at 1. The final return is
        /// reached only if the search fails.
        /// </summary>
        public static int XuanShang_GetNextBossID(int CurBossID)
        {
            if (!XuanShangBossID.Contains(CurBossID))
                return 1;
            else
            {
                for (int i = 0; i < XuanShangBossID.Count; i++)
                {
                    if (XuanShangBossID[i] == CurBossID)
                    {
                        return XuanShangBossID[(i + 1) % XuanShangBossID.Count];
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Damage aimed at a boss other than the current one is ignored. For this boss the tally
        /// keeps the single best hit, not a running total, which differs from the world boss.
        /// </summary>
        public static void XuanShangDamageToBoss(CharacterSystem.Character_NPC Damage_Form,double Damage,int TargetBossID)
        {
            if(TargetBossID == OverAllData_Controller.GameRecorder.xuanShangManage.BossIndex)
            {
                if (Damage_Form.XuanShang_Damage <= Damage)
                {
                    Damage_Form.XuanShang_Damage = Damage;
                }
            }
        }

        public static void AutoXuanShang()
        {
            // The boss ID is captured before the loop, and the loop stops if it changes part way
            // through, so no hit is credited to a boss that has been replaced. Each non-player has
            // a 3 in 100 chance of recording a hit.
            int BossIndex = OverAllData_Controller.GameRecorder.xuanShangManage.BossIndex;
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                if (BossIndex != OverAllData_Controller.GameRecorder.xuanShangManage.BossIndex)
                    break;
                if (item.ID != 1)
                {
                    if (UnityEngine.Random.Range(1, 101) <= 3)
                        XuanShangDamageToBoss(item, item.GetDamage(),BossIndex);
                }
            }
        }
        /// <summary>
        /// Gives every non-player one guaranteed hit on the current boss, with no random roll.
        /// </summary>
        public static void AutoXuanShangForInital()
        {
            int BossIndex = OverAllData_Controller.GameRecorder.xuanShangManage.BossIndex;
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                if (item.ID != 1)
                {
                     XuanShangDamageToBoss(item, item.GetDamage(), BossIndex);
                }
            }
        }
        #endregion
        #region 全局函数 战斗入口
        internal static void EnterBattle_XuanShang()
        {
            XuanShangManage manage = OverAllData_Controller.GameRecorder.xuanShangManage;
            // Boss HP is fixed at a very large value rather than taken from XuanShangManage, which
            // tracks no HP; only the damage dealt counts for ranking.
            BigInteger HP = new BigInteger(1e51);
            BattleSystem.BattleManagerCenter.Instance.EnterBattleForBoss(new CharacterSystem.Character_Boss(0
            , manage.Index, manage.BossIndex, 0, HP, manage.Pro_ATK, manage.Pro_DEF,manage.Pro_ChuanTou, 0), BattleSystem.BattleTargetType.XuanShang);
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(PropSystem.Mark_Enum.XuanShangCount, 1);
        }

        #endregion
        #region 世界首领
        public static void WorldBoss_Initail()
        {
            // Starts a new world boss round by zeroing the damage totals. It also adds 10 to
            // ChengZhangSudu for every character.
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                item.World_Boss_Damage = 0;
                item.ChengZhangSudu += 10;
            }
        }
        public static PropSystem.PropRecorder WorldBoss_GetReward()
        {
            int Index = WorldBoss_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]);
            if (Index > 10)
                return new PropSystem.PropRecorder(18, 68);
            else
                return WorldBossReward[Index - 1];
        }
        /// <summary>
        /// Adds 200 for each level to every base amount; at level 3, for example, the first entry
        /// becomes 388 + 600 = 988.
        /// </summary>
        public static List<PropSystem.PropRecorder> GetWorlBossAllRewrad(int Index)
        {
            List<PropSystem.PropRecorder> propRecorders = new List<PropSystem.PropRecorder>();
            foreach (var item in WorldBossKillAllHumandReward)
            {
                propRecorders.Add(new PropSystem.PropRecorder(item.PropID, item.Nums+200*Index));
            }
            return propRecorders;
        }
        public static List<CharacterSystem.Character_NPC> WorldBoss_GetRange()
        {
            List<CharacterSystem.Character_NPC> characters = new List<CharacterSystem.Character_NPC>(OverAllData_Controller.Cha_Dic.Values);
            FrameWorkHelper.ArrayHelper.OrderByMin(characters, a => a.World_Boss_Damage);
            return characters;
        }
        public static int WorldBoss_GetRangeForCha(CharacterSystem.Character_NPC character_NPC)
        {
            List<CharacterSystem.Character_NPC> characters = WorldBoss_GetRange();
            for (int i = 0; i < characters.Count; i++)
            {
                if (characters[i] == character_NPC)
                {
                    return i + 1;
                }
            }
            return 10;
        }

        /// <summary>
        /// Steps through WorldBossID, wrapping 9 back to 5. An unknown ID, such as the 0 passed by
        /// the WorldBossManage constructor, starts at 5.
        /// </summary>
        public static int WorldBoss_GetNextBossID(int CurBossID)
        {
            if (!WorldBossID.Contains(CurBossID))
                return 5;
            else
            {
                for (int i = 0; i < WorldBossID.Count; i++)
                {
                    if (WorldBossID[i] == CurBossID)
                    {
                        return WorldBossID[(i + 1) % WorldBossID.Count];
                    }
                }
            }
            return 5;
        }

        /// <summary>
        /// Unlike the XuanShang tally, damage adds up across hits. It is credited before ChangeHP,
        /// because a killing blow makes ChangeHP call Refre, which ranks the characters and then
        /// zeroes the totals.
        /// </summary>
        public static void WorldBoss_DamageToBossForNPC(CharacterSystem.Character_NPC Damage_Form, double Damage, int TargetBossID)
        {
            if (TargetBossID == OverAllData_Controller.GameRecorder.worldBossManage.BossIndex)
            {
                    Damage_Form.World_Boss_Damage += Damage;
                    OverAllData_Controller.GameRecorder.worldBossManage.ChangeHP(Damage, Damage_Form);
            }
        }

        public static void WorldBossAuto()
        {
            // A kill inside the loop runs Refre and switches to a different boss ID, so the check
            // stops the rest of this pass from hitting the new boss. Each non-player has a 5 in
            // 100 chance of attacking.
            int BossIndex = OverAllData_Controller.GameRecorder.worldBossManage.BossIndex;
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                if (BossIndex != OverAllData_Controller.GameRecorder.worldBossManage.BossIndex)
                    break;
                if (item.ID != 1)
                {
                    if (UnityEngine.Random.Range(1, 101) <= 5)
                        WorldBoss_DamageToBossForNPC(item, item.GetDamage(), BossIndex);
                }
            }
        }
        /// <summary>
        /// Updates only the player's tally without touching boss HP. Call it before
        /// WorldBoss_DmageAfterPlayer, because a kill there runs Refre, which ranks and then resets
        /// the totals.
        /// </summary>
        public static void WorldBoss_DamageToBossForPlayer(BigInteger damage)
        {
            OverAllData_Controller.Cha_Dic[1].World_Boss_Damage += (double)damage;
        }
        /// <summary>
        /// Reduces the shared boss HP on the player's behalf and may end the round through
        /// ChangeHP.
        /// </summary>
        public static void WorldBoss_DmageAfterPlayer(BigInteger damage)
        {
            OverAllData_Controller.GameRecorder.worldBossManage.ChangeHP((double)damage, OverAllData_Controller.Cha_Dic[1]);
        }
        #endregion
        internal static void EnterBattleWorldBoss()
        {
            var manage = OverAllData_Controller.GameRecorder.worldBossManage;
            // The battle gets the full HP for the current level from manage.HP, not RemandHP.
            BattleSystem.BattleManagerCenter.Instance.EnterBattleForBoss(new CharacterSystem.Character_Boss(0
            , manage.Index, manage.BossIndex, 0, manage.HP, manage.Pro_ATK, manage.Pro_DEF, manage.Pro_ChuanTou, 0), BattleSystem.BattleTargetType.WorldBoss);
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(PropSystem.Mark_Enum.WorldBossCount, 1);
        }
    }

    [Serializable]
    public class JingJiManager
    {
        /// <summary>
        /// Upper limit on stored records; AddJingJiBattleRecord trims the list down to this many.
        /// </summary>
        public int MaxCount;
        /// <summary>
        /// History in the order added, oldest first.
        /// </summary>
        public List<JingJIBattleRecord> jingJIBattleRecordsList;

        public JingJiManager(int _MaxCount)
        {
            MaxCount = _MaxCount;
            jingJIBattleRecordsList = new List<JingJIBattleRecord>();
        }

        public void AddJingJiBattleRecord(JingJIBattleRecord jingJIBattleRecord)
        {
            jingJIBattleRecordsList.Add(jingJIBattleRecord);
            // Removes records from the front until the limit holds, so the newest MaxCount records
            // remain; a MaxCount of 0 leaves the list empty.
            while (jingJIBattleRecordsList.Count > MaxCount)
            {
                jingJIBattleRecordsList.Remove(jingJIBattleRecordsList[0]);
            }
        }
    }


    [Serializable]
    public class WorldBossManage
    {
        /// <summary>
        /// Boss level, starting at 1 and raised by Refre; it feeds GetFinal for all stats.
        /// </summary>
        public int Index;
        public int BossIndex;
        /// <summary>
        /// HP left on the current boss. It is reset to HP at each new level, and any overkill is
        /// discarded.
        /// </summary>
        public double RemandHP;
        public WorldBossManage()
        {
            // Index must be set before HP is read, because HP is computed from GetFinal(Index).
            Index = 1;
            RemandHP = (double)HP;
            BossIndex = JingJiHelper.WorldBoss_GetNextBossID(0);
        }
        public PresetBoss GetPresetBoss => ConfigDataControllerCenter.Instance.GetBOSS(BossIndex);
        /// <summary>
        /// Each stat combines a fixed base with GetFinal(Index), so all stats grow at the same rate
        /// per level.
        /// </summary>
        public BigInteger Pro_ATK => FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(20000, GetFinal(Index));
        public BigInteger Pro_ChuanTou => FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(15000, GetFinal(Index));
        public BigInteger Pro_DEF => FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(10000, GetFinal(Index));
        public BigInteger HP => FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(100000000, GetFinal(Index));

        /// <summary>
        /// Ends the current round. The player's rank and reward must be read, and both mails
        /// queued, before WorldBoss_Initail zeroes the damage totals. The all-players reward uses
        /// the level before the increment. RemandHP is set last so that it takes the HP of the new
        /// level.
        /// </summary>
        public void Refre()
        {
            int rangeforCha = JingJiHelper.WorldBoss_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]);
            PropSystem.PropRecorder propRecorder = JingJiHelper.WorldBoss_GetReward();
            if (rangeforCha <= 10)
                OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(3, 5, rangeforCha, new PropSystem.PropRecorder[] { propRecorder }));
            else
                OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(3, 6, rangeforCha, new PropSystem.PropRecorder[] { propRecorder }));

            OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(4, 7, 0, JingJiHelper.GetWorlBossAllRewrad(Index).ToArray()));
            JingJiHelper.WorldBoss_Initail();

            BossIndex = JingJiHelper.WorldBoss_GetNextBossID(BossIndex);
            Index += 1;
            RemandHP = (double)HP;
        }

        /// <summary>
        /// Damage comes in as a double, while HP is computed as a BigInteger. When HP reaches 0 or
        /// below, the player gets an extra mail and achievement, but only if the player dealt the
        /// final blow; the round then ends either way.
        /// </summary>
        public void ChangeHP(double Damage,CharacterSystem.Character_NPC DamageFrom)
        {
            RemandHP -= Damage;
            if (RemandHP <= 0)
            {
                if (DamageFrom.ID == 1)
                {
                    OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(5, 8, 0, JingJiHelper.GetWorlBossAllRewrad(Index).ToArray()));
                    FrameWorkHelper.ACUnLockSteam.UnlockAchievement("AC10");
                }
                Refre();
            }
        }
        /// <summary>
        /// Does the same as the player's kill branch in ChangeHP without checking HP, so the caller
        /// decides that the boss has died.
        /// </summary>
        public void KillBoss_Player()
        {
            OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(5, 8, 0, JingJiHelper.GetWorlBossAllRewrad(Index).ToArray()));
            FrameWorkHelper.ACUnLockSteam.UnlockAchievement("AC10");
            Refre();
        }
        /// <summary>
        /// Clamps the level to 1 through 120 and returns 2^(level - 1): level 1 gives 1 and level 3
        /// gives 4. The largest value, 2^119, stays within float range.
        /// </summary>
        public float GetFinal(float Index)
        {
            if (Index<1)
            {
                Index = 1;
            }
            if(Index > 120)
            {
                Index = 120;
            }
            return Mathf.Pow(2, (Index - 1));
        }
    }

    [Serializable]
    public class XuanShangManage
    {
        /// <summary>
        /// Boss level used by GetFinal; it starts at 1 and goes up by one in each Refre.
        /// </summary>
        public int Index;
        public int BossIndex;

        public XuanShangManage()
        {
            Index = 1;
            BossIndex = JingJiHelper.XuanShang_GetNextBossID(0);
        }
        public PresetBoss GetPresetBoss => ConfigDataControllerCenter.Instance.GetBOSS(BossIndex);
        public BigInteger Pro_ATK => FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(25000, GetFinal(Index));
        public BigInteger Pro_ChuanTou => FrameWorkHelper.NumsHelper.PlusFloat_Biginteger(25000, GetFinal(Index));
        /// <summary>
        /// Defense is half the attack, using BigInteger integer division.
        /// </summary>
        public BigInteger Pro_DEF => Pro_ATK / 2;
        /// <summary>
        /// Ranks the player by best single hit and mails the matching reward. Rank 1 also unlocks
        /// an achievement. After that it clears the tallies, moves to the next boss and raises the
        /// level.
        /// </summary>
        public void Refre()
        {

            int rangeforCha = JingJiHelper.XuanShang_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]);
            PropSystem.PropRecorder propRecorder = JingJiHelper.XuanShang_GetReward();
            if(rangeforCha <= 10)
                OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(2, 3, rangeforCha, new PropSystem.PropRecorder[] { propRecorder }));
            else
                OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(2, 4, rangeforCha, new PropSystem.PropRecorder[] { propRecorder }));

            if (rangeforCha == 1)
                FrameWorkHelper.ACUnLockSteam.UnlockAchievement("AC11");
            JingJiHelper.XuanShang_Inital();
            BossIndex = JingJiHelper.XuanShang_GetNextBossID(BossIndex);
            Index += 1;
        }

        /// <summary>
        /// Unlike WorldBossManage.GetFinal, this clamps only at the top, so a level below 1 gives a
        /// fraction; level 0, for example, gives 0.5.
        /// </summary>
        public float GetFinal(int Index)
        {
            if (Index > 120)
            {
                Index = 120;
            }
            return Mathf.Pow(2, (Index - 1));
        }
    }


}
