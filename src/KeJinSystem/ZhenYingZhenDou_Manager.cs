/*
 * Runs a timed two-faction (East/West) territory war over plots with IDs 1 to 13. The constructor
 * builds the plots and one record per character in Cha_Dic, then Initail randomly splits every
 * character except ID 1 between the two rosters. StartGame adds character 1 to the chosen side,
 * makes plot 1 West's home base and plot 13 East's, and resets the war state. AddTimer drives
 * everything: a 300-second countdown sets CanOpen, then, once StartGame has set HasOpen, each call
 * advances scoring, LingLi regeneration, NPC contributions, target choice, the home-base check and
 * every character record. After 28800 seconds of play, JieSuan mails the player's reward and the
 * flags are reset for the next round.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Numerics;
using SyviTec.PropSystem;
using System;
using SyviTec.YouJianSystem;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem;
#pragma warning disable
namespace SyviTec.KeJinSystem
{
    [Serializable]
    public class ZhenYingZhenDou_Manager
    {
        public ZhenYingZhenDou_Manager()
        {
            EastPlayer = new List<int>();
            WestPlayer = new List<int>();
            diKuaiData_Recorders = new List<DiKuaiData_Recorder>();
            // Creates 13 plots with IDs 1 to 13 in ascending order, so index 0 always holds plot
            // 1, which CheckAll uses as its reference.
            for (int i = 1; i < 14; i++)
            {
                diKuaiData_Recorders.Add(new DiKuaiData_Recorder(i));
            }
            // Starts above AddTimer's 300-second threshold, so the first AddTimer call after
            // construction sets CanOpen at once.
            OpenCulTime = 7195;
            playerZhengDouRecords = new List<PlayerZhengDouRecord>();
            // Every character, the player (ID 1) included, gets a record, so GetCha(1) can find
            // the player.
            foreach (int TempKey in OverAllData_Controller.Cha_Dic.Keys)
            {
                playerZhengDouRecords.Add(new PlayerZhengDouRecord(TempKey));
            }
            Initail();
        }

        /// <summary>
        /// Accumulates time toward PlayerKeJin, which runs once more than 250 seconds have built
        /// up.
        /// </summary>
        public float PlayerKeJinCulTime;

        /// <summary>
        /// Read by CheckAll; once true, CheckTarget stops changing targets.
        /// </summary>
        public bool AllOver;

        /// <summary>
        /// Set by CheckDaBenYing when a home base is lost; from then on only Winner's faction keeps
        /// acting (see CheckZhenYingXingDong).
        /// </summary>
        public bool Finish;

        public ZhenYing Winner;

        /// <summary>
        /// Becomes true when the 300-second pre-game countdown in AddTimer runs out.
        /// </summary>
        public bool CanOpen;

        /// <summary>
        /// Set by StartGame; while false, AddTimer does nothing after the countdown.
        /// </summary>
        public bool HasOpen;

        public int OpenCount;

        /// <summary>
        /// Guards Initail so the rosters are shuffled only once per round; FinishGameEndTime clears
        /// it.
        /// </summary>
        public bool InitailOK;

        /// <summary>
        /// Pre-game countdown accumulator, compared against 300 seconds in AddTimer.
        /// </summary>
        public float OpenCulTime;

        /// <summary>
        /// Elapsed play time in seconds; the war ends once it exceeds 28800.
        /// </summary>
        public float OpenGameTime;

        /// <summary>
        /// The faction the player (character ID 1) joined in StartGame; it decides which score,
        /// ranking and target are the player's.
        /// </summary>
        public ZhenYing PlayZhenYing;

        /// <summary>
        /// Character IDs on the East roster; StartGame appends ID 1 here when the player picks
        /// East.
        /// </summary>
        public List<int> EastPlayer;

        public List<int> WestPlayer;

        /// <summary>
        /// Faction pools of LingLi, capped at MaxLingli by AddZhenSyviTecLi; EastLingLi is used for
        /// East and WestLingli for any other value.
        /// </summary>
        public int EastLingLi;

        public int WestLingli;

        public static float OpenTime_RemandTime = 300;

        public const int MaxLingli = 600000;

        /// <summary>
        /// Plot IDs each faction is currently heading for; StartGame sets them to -1, which matches
        /// no plot, so CheckTarget picks a neighbor on the next tick.
        /// </summary>
        public int Target_East;

        public int Target_West;

        /// <summary>
        /// Accumulator for AddJiFen, which runs once more than 60 seconds have built up.
        /// </summary>
        public float JifenCulTime = 0;

        /// <summary>
        /// Faction scores that grow from owned plots; JieSuan reads the player's side and then
        /// zeroes both.
        /// </summary>
        public long Jifen_East = 0;

        public long Jifen_West = 0;

        /// <summary>
        /// Accumulator for the roughly once-per-second LingLi regeneration in AddTimer.
        /// </summary>
        public float RecoveryCulTime = 0;

        public List<DiKuaiData_Recorder> diKuaiData_Recorders;

        public List<PlayerZhengDouRecord> playerZhengDouRecords;

        /// <summary>
        /// Count of finished wars; JieSuan caps it at 20 and uses it as a reward multiplier.
        /// </summary>
        public int Round = 0;

        /// <summary>
        /// Player command mode; while it is true and AutoZhiHui is false, CheckTarget leaves the
        /// player's faction target alone.
        /// </summary>
        public bool ZhiHui = false;

        /// <summary>
        /// Set by JieSuan when the player ranks first.
        /// </summary>
        public bool First = false;

        public bool AutoZhiHui = false;

        public void Initail()
        {
            if (InitailOK) return;
            EastPlayer.Clear();
            WestPlayer.Clear();
            // Copies the character IDs and removes the player (ID 1), who is added to a side later
            // in StartGame.
            List<int> TempList = new List<int>(OverAllData_Controller.Cha_Dic.Keys);
            TempList.Remove(1);
            // Integer Random.Range excludes the upper bound, so West gets 9, 10 or 11 characters
            // and East gets the rest. For example, 24 NPCs and a roll of 10 give West 10 and East
            // 14.
            int WestPlayerCount = UnityEngine.Random.Range(9, 12);
            while (TempList.Count > 0)
            {
                // Picks one remaining ID at random; the first WestPlayerCount picks go West and
                // the rest go East.
                int RandomPlayer = FrameWorkHelper.ToolClass.GetRandomObjectInList(TempList);
                if (WestPlayer.Count < WestPlayerCount)
                {
                    WestPlayer.Add(RandomPlayer);
                }
                else
                {
                    EastPlayer.Add(RandomPlayer);
                }
                TempList.Remove(RandomPlayer);
            }
            InitailOK = true;
        }

        public void StartGame(ZhenYing zhenYing)
        {
            PlayZhenYing = zhenYing;
            if (PlayZhenYing == ZhenYing.East)
            {
                // The player joins the chosen roster before the faction loop below, so the
                // player's record is set up along with everyone else's.
                EastPlayer.Add(1);
            }
            else
            {
                WestPlayer.Add(1);
            }
            foreach (int TempID in EastPlayer)
            {
                GetCha(TempID).Initail(ZhenYing.East);
            }
            foreach (int TempID in WestPlayer)
            {
                GetCha(TempID).Initail(ZhenYing.West);
            }
            // Plot 1 is West's home base and plot 13 is East's; every other plot starts neutral.
            // CheckDaBenYing relies on this layout.
            for (int i = 0; i < diKuaiData_Recorders.Count; i++)
            {
                if (diKuaiData_Recorders[i].ID == 1)
                {
                    diKuaiData_Recorders[i].Initail(ZhenYing.West);
                }
                else if (diKuaiData_Recorders[i].ID == 13)
                {
                    diKuaiData_Recorders[i].Initail(ZhenYing.East);
                }
                else
                {
                    diKuaiData_Recorders[i].Initail(ZhenYing.Default);
                }
            }

            Target_East = -1;
            Target_West = -1;
            OpenCulTime = 0;
            // Both factions start the war with full LingLi.
            EastLingLi = WestLingli = MaxLingli;
            JifenCulTime = 0;
            RecoveryCulTime = 0;
            Finish = false;
            Winner = ZhenYing.Default;
            // Opens the game clock that AddTimer advances.
            HasOpen = true;
            AllOver = false;
            PlayerKeJinCulTime = 0;
            ZhiHui = false;
            AutoZhiHui = false;
        }

        private void FinishGameEndTime()
        {
            //开始结算
            JieSuan();
            HasOpen = false;
            OpenGameTime = 0;
            // Clearing CanOpen and OpenCulTime restarts the 300-second countdown, and clearing
            // InitailOK lets Initail reshuffle the rosters next time.
            CanOpen = false;
            OpenCulTime = 0;
            InitailOK = false;
            Finish = false;
            AllOver = false;
            PlayerKeJinCulTime = 0;
            // Incremented after JieSuan, so the settlement just done used the previous count.
            Round++;
            AutoZhiHui = false;
        }

        /// <summary>
        /// 战后结算，玩家根据排名获得积分
        /// </summary>
        private void JieSuan()
        {
            long GetItemCount = 0;
            // Only the top three ranks get the flat bonus of 25%, 15% or 10% of the faction score;
            // any other rank gets nothing here.
            int PlayerPaiMing = GetPlayerPaiMing();
            long jifen = PlayZhenYing == ZhenYing.East ? Jifen_East : Jifen_West;

            if (PlayerPaiMing == 1)
            {
                GetItemCount = jifen * 25 / 100;
            }
            else if (PlayerPaiMing == 2)
            {
                GetItemCount = jifen * 15 / 100;
            }
            else if (PlayerPaiMing == 3)
            {
                GetItemCount = jifen * 10 / 100;
            }

            if (PlayerPaiMing == 1)
            {
                First = true;
            }

            // The share part uses half the faction score, weighted by the player's fraction of the
            // faction's GongXun.
            jifen /= 2;

            float PlayerJiFenPercent = GetPlayerJiFenPercent();

            // Example: score 10000 at rank 2 gives 1500, then 5000 × 0.2 adds 1000, for 2500.
            GetItemCount += (long)(jifen * PlayerJiFenPercent);

            if (Round > 20)
            {
                Round = 20;
            }

            // Multiplies by (10 + Round) / 10 in integer math: Round 0 gives ×1, Round 3 turns
            // 2500 into 3250, and the cap of 20 gives ×3.
            GetItemCount = GetItemCount * (10 + Round) / 10;

            int MakeCount = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_3);

            if (MakeCount > 0)
            {
                // Each Wing_CB_3 mark adds 5%: two marks turn 3250 into 3250 × 110 / 100 = 3575,
                // which is then passed to ToMax_1.
                GetItemCount = (GetItemCount * (100 + MakeCount * 5)) / 100;
                GetItemCount = FrameWorkHelper.NumsHelper.ToMax_1(GetItemCount);
            }

            // The reward goes out as a mail record carrying the player's rank and a single prop
            // entry with the computed count.
            OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianData_Record(
                    7, 10, PlayerPaiMing, new PropRecorder[] { new PropRecorder(95, GetItemCount) }));

            // Both scores are zeroed so the next war starts from nothing.
            Jifen_East = Jifen_West = 0;

            if (PlayerPaiMing == 1)
            {
                FrameWorkHelper.ACUnLockSteam.UnlockAchievement("AC25");
            }
        }

        public void AddTimer(float Timer)
        {
            //如果还没开局
            if (!CanOpen)
            {
                // Before the countdown ends, the tick only feeds the countdown; the tick that
                // reaches 300 returns without counting any play time.
                OpenCulTime += Timer;
                //开局倒计时
                if (OpenCulTime >= 300)
                {
                    CanOpen = true; //表示可以开局了
                    OpenCulTime = 0;//累计归零
                }
                return;
            }
            if (!HasOpen) return; //没有开局跳过后续计时

            OpenGameTime += Timer;

            if (OpenGameTime > 28800) //大于八小时游戏结束
            {
                FinishGameEndTime();
                return;
            }

            JifenCulTime += Timer;
            // Strict greater-than, and the accumulator resets to 0 instead of carrying the
            // overflow, so the leftover past 60 seconds is dropped.
            if (JifenCulTime > 60)
            {
                JifenCulTime = 0;
                AddJiFen();
            }

            RecoveryCulTime += Timer;
            if (RecoveryCulTime > 1)
            {
                RecoveryCulTime = 0;
                // Each faction still acting gains 1 LingLi per cycle, and the player's faction
                // gains 4 more even after it has lost, so a still-acting player side gets 5.
                if (CheckZhenYingXingDong(ZhenYing.East))
                {
                    AddZhenSyviTecLi(ZhenYing.East, 1);
                }
                if (CheckZhenYingXingDong(ZhenYing.West))
                {
                    AddZhenSyviTecLi(ZhenYing.West, 1);
                }
                if (PlayZhenYing == ZhenYing.East)
                {
                    AddZhenSyviTecLi(ZhenYing.East, 4);
                }
                else
                {
                    AddZhenSyviTecLi(ZhenYing.West, 4);
                }
            }

            PlayerKeJinCulTime += Timer;
            // 60 × 4 + 10 = 250 seconds between NPC contribution rounds.
            if (PlayerKeJinCulTime > 60 * 4 + 10)
            {
                PlayerKeJinCulTime = 0;
                // Returning here also skips target selection, the home-base check and the record
                // timers for this tick.
                if (Finish) return;
                PlayerKeJin();
            }

            // Targets are re-chosen before the home-base check, and the records run last, so they
            // see this tick's targets and end state.
            CheckTarget();
            CheckDaBenYing();

            //计算功勋
            foreach (PlayerZhengDouRecord TempRecord in playerZhengDouRecords)
            {
                TempRecord.AddTimer(Timer, this);
            }
        }

        /// <summary>
        /// 计算角色恢复阵营，顺便排除玩家角色
        /// </summary>
        private void PlayerKeJin()
        {
            for (int i = 0; i < playerZhengDouRecords.Count; i++)
            {
                // The player's own record is skipped; only NPCs contribute on their own.
                if (playerZhengDouRecords[i].Cha_ID == 1)
                {
                    continue;
                }
                if (!CheckZhenYingXingDong(playerZhengDouRecords[i].CurZhengYing))
                {
                    continue;
                }
                // Example: LingLi 599000 leaves 1000 to recover, so TempRecovery is 100; nothing
                // happens unless it is above 20, and it is capped at 150.
                int TempRecovery = CheckCanRecovery(playerZhengDouRecords[i].CurZhengYing);
                if (TempRecovery > 20)
                {
                    int MaxRecovery = TempRecovery;

                    if (MaxRecovery > 150)
                    {
                        MaxRecovery = 150;
                    }

                    // Rolls 1 to 100 against 4 + GetKeJinDu() / 9, so a KeJinDu of 45 gives a
                    // threshold of 9 and an 8% chance.
                    if (UnityEngine.Random.Range(1, 101) < (int)(4 + playerZhengDouRecords[i].NPC.GetKeJinDu() / 9))
                    {
                        // Integer Range excludes MaxRecovery, so the gain is 20 to MaxRecovery −
                        // 1. It is added to the NPC's GongXun and, ×10, to its faction's LingLi.
                        int TempAddFunXun = UnityEngine.Random.Range(20, MaxRecovery);

                        playerZhengDouRecords[i].GongXun += TempAddFunXun;

                        AddZhenSyviTecLi(playerZhengDouRecords[i].CurZhengYing, TempAddFunXun * 10);
                    }
                }
            }
        }

        /// <summary>
        /// 输出能恢复的灵力
        /// </summary>
        /// <param name="zhenYing"></param>
        /// <returns></returns>
        public int CheckCanRecovery(ZhenYing zhenYing)
        {
            // A tenth of the LingLi missing from the cap: 600000 at zero LingLi and 0 when full.
            return (MaxLingli - GetLingLi(zhenYing)) / 10;
        }

        /// <summary>
        /// 检查阵营是否继续行动，如果游戏结束胜利方阵营继续行动
        /// </summary>
        /// <param name="zhenYing"></param>
        /// <returns></returns>
        public bool CheckZhenYingXingDong(ZhenYing zhenYing)
        {
            // Before the war is decided both factions act; after it, only the winner does.
            if (!Finish) return true;

            return Winner == zhenYing;
        }

        /// <summary>
        /// 增加积分
        /// </summary>
        private void AddJiFen()
        {
            foreach (DiKuaiData_Recorder TempRecorder in diKuaiData_Recorders)
            {
                // Each plot owned by East or West adds its configured points to that faction's
                // score; neutral plots add nothing.
                if (TempRecorder.ZhenYingBelong == ZhenYing.East)
                {
                    Jifen_East += TempRecorder.GetSettingData.GetFenShu();
                }
                else if (TempRecorder.ZhenYingBelong == ZhenYing.West)
                {
                    Jifen_West += TempRecorder.GetSettingData.GetFenShu();
                }
            }
        }

        /// <summary>
        /// 检查阵营目标，确保寻找附近的可用地块是正确的
        /// </summary>
        private void CheckTarget()
        {
            // Once every plot has a single owner, targets are left unchanged.
            if (CheckAll()) return;
            //东方阵营
            if (CheckZhenYingXingDong(ZhenYing.East))
            {
                if (ContainsDiKuaiIndex(Target_East))
                {
                    //如果是玩家指挥就不改了
                    if (!(PlayZhenYing == ZhenYing.East
                        && ZhiHui && AutoZhiHui == false))
                    {
                        if (GetDiKuaiData(Target_East).ZhenYingBelong == ZhenYing.East)
                        {
                            // An own plot that still has living idle enemies on it is held as the
                            // target, and the method returns here.
                            if (GetEnemyInSeat(ZhenYing.East, Target_East).Count > 0)
                            {
                                return;
                            }
                            else
                            {
                                //我方领地，如果玩家指挥
                                List<int> Neighbors = GetNeighbor(ZhenYing.East);
                                // An own plot with no enemies is cleared, so the faction moves to
                                // the first entry of the Level-sorted neighbor list.
                                if (Neighbors.Count > 0)
                                {
                                    Target_East = Neighbors[0];
                                }
                            }
                        }
                        else if (GetDiKuaiData(Target_East).ZhenYingBelong != ZhenYing.East)
                        {
                            List<int> Neighbors = GetNeighbor(ZhenYing.East);
                            //如果敌方有盟友在攻打，且是相邻的
                            if (ContainsDiKuaiIndex(Target_West) && GetDiKuaiData(Target_West).ZhenYingBelong == ZhenYing.East
                                && GetAttacker(ZhenYing.East, Target_West).Count > 1)
                            {
                                Target_East = Target_West;
                            }
                            else if (!Neighbors.Contains(Target_East) && Neighbors.Count > 0)
                            {
                                Target_East = Neighbors[0];
                            }
                        }
                    }
                }
                else
                {
                    // With no valid target, such as the -1 set by StartGame, the faction takes the
                    // first neighbor if there is one.
                    List<int> Neighbors = GetNeighbor(ZhenYing.East);
                    if (Neighbors.Count > 0)
                    {
                        Target_East = Neighbors[0];
                    }
                }
            }

            //西方阵营
            if (CheckZhenYingXingDong(ZhenYing.West))
            {
                if (ContainsDiKuaiIndex(Target_West))
                {
                    //如果是玩家指挥就不改了
                    if (!(PlayZhenYing == ZhenYing.West
                          && ZhiHui && AutoZhiHui == false))
                    {
                        if (GetDiKuaiData(Target_West).ZhenYingBelong == ZhenYing.West)
                        {
                            if (GetEnemyInSeat(ZhenYing.West, Target_West).Count > 0)
                            {
                                return;
                            }
                            else
                            {
                                //我方领地，如果玩家指挥
                                List<int> Neighbors = GetNeighbor(ZhenYing.West);
                                if (Neighbors.Count > 0)
                                {
                                    Target_West = Neighbors[0];
                                }
                            }
                        }
                        else if (GetDiKuaiData(Target_West).ZhenYingBelong != ZhenYing.West)
                        {
                            List<int> Neighbors = GetNeighbor(ZhenYing.West);
                            //如果敌方有盟友在攻打，且是相邻的
                            if (ContainsDiKuaiIndex(Target_East) && GetDiKuaiData(Target_East).ZhenYingBelong == ZhenYing.West
                                && GetAttacker(ZhenYing.West, Target_East).Count > 1)
                            {
                                Target_West = Target_East;
                            }
                            else if (!Neighbors.Contains(Target_West) && Neighbors.Count > 0)
                            {
                                Target_West = Neighbors[0];
                            }
                        }
                    }
                }
                else
                {
                    List<int> Neighbors = GetNeighbor(ZhenYing.West);
                    if (Neighbors.Count > 0)
                    {
                        Target_West = Neighbors[0];
                    }
                }
            }
        }

        /// <summary>
        /// 检查是否所有地块都属于同一阵营
        /// </summary>
        public bool CheckAll()
        {
            if (AllOver) return true;

            // Plot ID 1 (index 0) is the reference; the scan stops at the first plot whose owner
            // differs.
            ZhenYing TempZhenYing = diKuaiData_Recorders[0].ZhenYingBelong;

            for (int i = 1; i < diKuaiData_Recorders.Count; i++)
            {
                if (diKuaiData_Recorders[i].ZhenYingBelong != TempZhenYing)
                {
                    AllOver = false;
                    break;
                }
            }

            return AllOver;
        }

        /// <summary>
        /// 检查大本营，击破大本营的阵营为胜利方，失败方阵营角色会返回野空闲状态
        /// </summary>
        public void CheckDaBenYing()
        {
            // Plot 1 is checked first, so if both home bases fall in the same tick, East is
            // declared the winner.
            if (GetDiKuaiData(1).ZhenYingBelong != ZhenYing.West)
            {
                Finish = true;
                Winner = ZhenYing.East;
                // The losing side's LingLi is emptied. This check runs every tick, so it repeats
                // for as long as the base stays lost.
                WestLingli = 0;
                EndBattle(ZhenYing.West);
            }
            else if (GetDiKuaiData(13).ZhenYingBelong != ZhenYing.East)
            {
                Finish = true;
                Winner = ZhenYing.West;
                EastLingLi = 0;
                EndBattle(ZhenYing.East);
            }
        }

        /// <summary>
        /// 战斗结束
        /// </summary>
        private void EndBattle(ZhenYing Loser)
        {
            List<PlayerZhengDouRecord> TempRecords =
                playerZhengDouRecords.FindAll(a => a.CurZhengYing == Loser);

            if (TempRecords != null)
            {
                for (int i = 0; i < TempRecords.Count; i++)
                {
                    // Seat -1 matches no plot, so the losers drop out of every seat-based query.
                    TempRecords[i].PlayerState = PlayerState.Idle;
                    TempRecords[i].Cha_Cur_Seat = -1;
                }
            }

            List<DiKuaiData_Recorder> TempDiKuaiRecord =
                diKuaiData_Recorders.FindAll(a => a.ZhenYingBelong == Loser);

            if (TempRecords != null)
            {
                for (int i = 0; i < TempDiKuaiRecord.Count; i++)
                {
                    // The losing faction's plots become neutral, and they then count toward
                    // neither score in AddJiFen.
                    TempDiKuaiRecord[i].ZhenYingBelong = ZhenYing.Default;
                }
            }
        }

        public void AddZhenSyviTecLi(ZhenYing zhenYing, int Value)
        {
            // Any faction other than East, Default included, is credited to West.
            if (zhenYing == ZhenYing.East)
            {
                EastLingLi += Value;
            }
            else
            {
                WestLingli += Value;
            }
            // Only the upper bound is enforced; a negative Value can push a total below zero.
            if (EastLingLi > MaxLingli)
            {
                EastLingLi = MaxLingli;
            }
            if (WestLingli > MaxLingli)
            {
                WestLingli = MaxLingli;
            }
        }

        public int GetLingLi(ZhenYing zhenYing)
        {
            if (zhenYing == ZhenYing.East)
            {
                return EastLingLi;
            }
            return WestLingli;
        }

        public bool ContainsDiKuaiIndex(int Index)
        {
            // Linear search by plot ID; -1 and other unknown IDs return false.
            foreach (DiKuaiData_Recorder TempRecorder in diKuaiData_Recorders)
            {
                if (TempRecorder.ID == Index)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 通过指定ID查询地块
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public DiKuaiData_Recorder GetDiKuaiData(int Index)
        {
            foreach (DiKuaiData_Recorder TempRecorder in diKuaiData_Recorders)
            {
                if (TempRecorder.ID == Index)
                {
                    return TempRecorder;
                }
            }
            // Logs the missing ID and returns null, so callers must pass a valid plot ID.
            Debug.Log("出错,找不到地块" + Index);
            return null;
        }
        /// <summary>
        /// 获取阵营相邻地块ID
        /// </summary>
        /// <param name="zhenYing"></param>
        /// <returns></returns>
        public List<int> GetNeighbor(ZhenYing zhenYing)
        {
            List<int> Neighbors = new List<int>();
            List<DiKuaiData_Recorder> MyList
                = diKuaiData_Recorders.FindAll(a => a.ZhenYingBelong == zhenYing);
            if (MyList == null)
            {
                MyList = new List<DiKuaiData_Recorder>();
            }

            foreach (DiKuaiData_Recorder TempRecorder in MyList)
            {
                foreach (int TempNeigbor in TempRecorder.GetSettingData.neighborIndex)
                {
                    //如果不重复且不是己方
                    if (!Neighbors.Contains(TempNeigbor))
                    {
                        // Each neighbor ID in the config must be an existing plot, because the
                        // lookup result is used directly.
                        if (GetDiKuaiData(TempNeigbor).ZhenYingBelong != zhenYing)
                        {
                            Neighbors.Add(TempNeigbor);
                        }
                    }
                }
            }

            //根据地块难度排序

            if (Neighbors.Count > 1)
            {
                // Sorted by the plots' configured Level, so Neighbors[0], which CheckTarget uses,
                // depends on this ordering.
                FrameWorkHelper.ArrayHelper.OrderByMax(Neighbors, a => {
                    return ConfigDataControllerCenter.Instance.diKuaiConfigData_Dic[a].Level;
                });
            }

            return Neighbors;
        }

        /// <summary>
        /// 获取相邻和自己的地块，方便快速移动和判定
        /// </summary>
        /// <param name="zhenYing"></param>
        /// <returns></returns>
        public List<int> GetAllCanMove(ZhenYing zhenYing)
        {
            List<int> Neighbors = new List<int>();
            List<DiKuaiData_Recorder> MyList
                = diKuaiData_Recorders.FindAll(a => a.ZhenYingBelong == zhenYing);
            if (MyList == null)
            {
                MyList = new List<DiKuaiData_Recorder>();
            }

            // Unlike GetNeighbor, this keeps the faction's own plots and all their neighbors
            // whatever their owner.
            foreach (DiKuaiData_Recorder TempRecorder in MyList)
            {
                if (!Neighbors.Contains(TempRecorder.ID))
                {
                    Neighbors.Add(TempRecorder.ID);
                }
                foreach (int TempNeigbor in TempRecorder.GetSettingData.neighborIndex)
                {
                    //如果不重复
                    if (!Neighbors.Contains(TempNeigbor))
                    {
                        {
                            Neighbors.Add(TempNeigbor);
                        }
                    }
                }
            }

            //根据地块难度排序

            if (Neighbors.Count > 1)
            {
                FrameWorkHelper.ArrayHelper.OrderByMax(Neighbors, a => {
                    return ConfigDataControllerCenter.Instance.diKuaiConfigData_Dic[a].Level;
                });
            }

            return Neighbors;
        }

        /// <summary>
        /// 查询某个阵营在某个地块的敌人
        /// </summary>
        /// <param name="ZhenYing"></param>
        /// <param name="SeatIndex"></param>
        /// <returns></returns>
        public List<PlayerZhengDouRecord> GetEnemyInSeat(ZhenYing ZhenYing, int SeatIndex)
        {
            // Living idle characters from any other faction seated on the plot; the Cur_HP check
            // separates this from GetAttacker.
            List<PlayerZhengDouRecord> RiLi = playerZhengDouRecords.FindAll(a
                 => a.CurZhengYing != ZhenYing && a.PlayerState == PlayerState.Idle
                 && a.Cha_Cur_Seat == SeatIndex && a.Cur_HP > 0);
            return RiLi;
        }

        /// <summary>
        /// 获取驻防单位
        /// </summary>
        /// <returns></returns>
        public List<PlayerZhengDouRecord> GetDef(ZhenYing ZhenYing, int SeatIndex)
        {
            // Idle characters of this faction seated on the plot, with no HP filter.
            return playerZhengDouRecords.FindAll(a
                 => a.CurZhengYing == ZhenYing && a.PlayerState == PlayerState.Idle
                 && a.Cha_Cur_Seat == SeatIndex);
        }

        /// <summary>
        /// 获取攻击某个地块的敌军
        /// </summary>
        /// <param name="ZhenYing"></param>
        /// <param name="SeatIndex"></param>
        /// <returns></returns>
        public List<PlayerZhengDouRecord> GetAttacker(ZhenYing ZhenYing, int SeatIndex)
        {
            // Idle characters of any other faction on the plot, including those with no HP left.
            return playerZhengDouRecords.FindAll(a => a.CurZhengYing != ZhenYing
                && a.PlayerState == PlayerState.Idle && a.Cha_Cur_Seat == SeatIndex);
        }

        internal bool IsBattling(int Index)
        {
            DiKuaiData_Recorder Record = GetDiKuaiData(Index);
            // A plot is in battle when anyone not of its owner's faction sits on it idle; for a
            // neutral plot, that means any East or West character.
            return GetAttacker(Record.ZhenYingBelong, Index).Count > 0;
        }

        public int GetTargetSeat(ZhenYing zhenYing)
        {
            if (zhenYing == ZhenYing.East)
            {
                return Target_East;
            }
            return Target_West;
        }

        public PlayerZhengDouRecord GetCha(int ID)
        {
            foreach (PlayerZhengDouRecord TempRecord in playerZhengDouRecords)
            {
                if (TempRecord.Cha_ID == ID)
                {
                    return TempRecord;
                }
            }
            Debug.Log("错误,没找到这个角色" + ID);
            // Logs the missing ID and falls back to the first record rather than null, so a bad ID
            // returns another character's record.
            return playerZhengDouRecords[0];
        }

        /// <summary>
        /// 计算阵营战力
        /// </summary>
        /// <param name="zhenYing"></param>
        /// <returns></returns>
        public BigInteger GetZhenYingZhanLi(ZhenYing zhenYing)
        {
            // BigInteger keeps the roster's combined power from overflowing.
            BigInteger ZhanLi = 0;
            if (zhenYing == ZhenYing.East)
            {
                foreach (int TempID in EastPlayer)
                {
                    ZhanLi += OverAllData_Controller.Cha_Dic[TempID].GetZhanLi();
                }
            }
            else
            {
                foreach (int TempID in WestPlayer)
                {
                    ZhanLi += OverAllData_Controller.Cha_Dic[TempID].GetZhanLi();
                }
            }
            return ZhanLi;
        }

        public int GetPlayerPaiMing()
        {
            List<PlayerZhengDouRecord> PlayerZhengDouList
                = GetPaiMing(PlayZhenYing);
            // Rank is the player's 1-based position in the GongXun-ordered list from GetPaiMing;
            // if the player is not listed, rank 1 is returned.
            for (int i = 0; i < PlayerZhengDouList.Count; i++)
            {
                if (PlayerZhengDouList[i].Cha_ID == 1)
                {
                    return i + 1;
                }
            }
            return 1;
        }

        public float GetPlayerJiFenPercent()
        {
            long PlayerGongXun = GetCha(1).GongXun;

            List<PlayerZhengDouRecord> PlayerZhengDouList
                = GetPaiMing(PlayZhenYing);

            long AllGongXun = 0;
            foreach (PlayerZhengDouRecord TempRecord in PlayerZhengDouList)
            {
                AllGongXun += TempRecord.GongXun;
            }

            // An all-zero total becomes 1 to avoid dividing by zero, which gives the player 0%.
            if (AllGongXun == 0) AllGongXun = 1;

            // Example: 200 GongXun out of a faction total of 1000 gives 0.2.
            float Percent = PlayerGongXun * 1.0f / AllGongXun;

            // A negative share becomes 0.01 and a share above 1 becomes 0.99; 0 and 1 pass through
            // unchanged.
            if (Percent < 0) Percent = 0.01f;
            if (Percent > 1) Percent = 0.99f;

            return Percent;
        }

        /// <summary>
        /// 获取角色排名
        /// </summary>
        /// <param name="zhenYing"></param>
        /// <returns></returns>
        public List<PlayerZhengDouRecord> GetPaiMing(ZhenYing zhenYing)
        {
            List<PlayerZhengDouRecord> TempRecord =
                playerZhengDouRecords.FindAll(a => a.CurZhengYing == zhenYing);

            // Orders the player's faction by GongXun using the helper's OrderByMin;
            // GetPlayerPaiMing reads the rank from this order.
            FrameWorkHelper.ArrayHelper.OrderByMin(TempRecord, a => a.GongXun);

            return TempRecord;
        }

        public void SetTarget(int SeatIndex)
        {
            // A manual order turns off AutoZhiHui, so while ZhiHui is on, CheckTarget leaves this
            // target alone.
            AutoZhiHui = false;
            if (PlayZhenYing == ZhenYing.East)
            {
                Target_East = SeatIndex;
            }
            else
            {
                Target_West = SeatIndex;
            }
        }

        public int GetPlayer_ZhenYing_Target()
        {
            // Same result as GetTargetSeat(PlayZhenYing).
            if (PlayZhenYing == ZhenYing.East) return Target_East;
            return Target_West;
        }
    }
}
