/*
 * Holds serializable data and rules for several game systems: wing definitions with level-based
 * effect text and unlock checks, a treasure-hunt grid with stamina, timed refresh and per-layer
 * reward pools, tile settings, and a faction battle record that moves, fights and heals characters
 * across tiles. XunBaoManager is advanced by AddTimer. Initial restarts it at layer 1,
 * GetOpenReward pays out and records an opened seat, and EnterNext moves to the next layer and
 * re-rolls the grand prize seat. Many values are scaled by counts from GameRecorder.Mark_Manger,
 * such as Wing_CB_3 and Wing_CB_4. PlayerZhengDouRecord.AddTimer drives an Idle/Moving state
 * machine against a ZhenYingZhenDou_Manager, with SetMove, BeDamage, Dead and Recovry sending a
 * character home and refilling its HP from its faction's pool.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.KeJinSystem
{
    /// <summary>
    /// Describes one wing by Index. Its display texts come from localized keys built from Index,
    /// and its effect numbers and unlock rule are hard-coded per Index in the methods below.
    /// </summary>
    [Serializable]
    public class Wing_Setting_Data
    {
        public int Index;
        /// <summary>
        /// Looks up the key "Wing_Name_" followed by Index, so Index 3 reads "Wing_Name_3". The
        /// other text properties follow the same pattern with their own prefixes.
        /// </summary>
        public string Name
        {
            get
            {
                return TextHelper.GetTureText(string.Format("Wing_Name_{0}", this.Index));
            }
        }
        public string UnloadRemandDes
        {
            get
            {
                return TextHelper.GetTureText(string.Format("Wing_UnloadRemand_Des_{0}",Index));
            }
        }
        public string Effect_Simple_Des
        {
            get
            {
                return TextHelper.GetTureText(string.Format("Wing_Effect_Simple_Des_{0}", Index));
            }
        }
        public string Effect_Des
        {
            get
            {
                return TextHelper.GetTureText(string.Format("Wing_Effect_Des_{0}", Index));
            }
        }
        /// <summary>
        /// Fills the wing's localized effect template with numbers derived from CurLevel. Which
        /// arguments and caps apply depends only on Index, and any Index other than 1 to 3 takes
        /// the last branch.
        /// </summary>
        public string GetEffectString(int CurLevel)
        {
            if (Index == 1)
            {
                // Up to level 10, a separate template gets a single value of CurLevel*10, so level
                // 7 shows 70.
                if (CurLevel<=10)
                {
                    return string.Format(TextHelper.GetTureText("Wing_Effect_Des_1_1"), CurLevel*10);
                }
                else
                {
                    // Past level 10, the extra levels are split into steps of 25. Level 62 gives
                    // 52 extra, so the arguments are 52/25+1 = 3, (52%25)*4 = 8 and 52/25+2 = 4.
                    return string.Format(Effect_Des, (CurLevel-10)/25 +1, ((CurLevel - 10) % 25)*4, (CurLevel-10)/25+2);
                }
            }
            if (Index == 2)
            {
                // Two arguments, CurLevel*3 and 75+CurLevel*25, so level 4 gives 12 and 175.
                return string.Format(Effect_Des, NumsHelper.ToMax(CurLevel*3), NumsHelper.ToMax(75 + CurLevel * 25));
            }
            if (Index == 3)
            {
                // The rate grows by 5 per level and stops at 500 from level 100. The next value
                // grows by 2 per level and stops at 500 from level 250. The first format argument,
                // CurLevel*5, has no cap, so level 120 gives 600, 500 and 240.
                long T_Rate = NumsHelper.ToMax(CurLevel * 5);
                if (T_Rate>500)
                {
                    T_Rate = 500;
                }
                long T_ZhanLiLess = NumsHelper.ToMax(CurLevel * 2);
                if (T_ZhanLiLess>500)
                {
                    T_ZhanLiLess = 500;
                }
                return string.Format(Effect_Des, NumsHelper.ToMax(CurLevel*5), T_Rate, T_ZhanLiLess);
            }

            else
            {
                // Both values equal CurLevel but are capped differently, at 100 and 250. They are
                // passed in the order level*5, Chuansong, Sudu, so level 180 gives 900, 180 and
                // 100.
                int Sudu = NumsHelper.ToMax(CurLevel);
                if (Sudu>100)
                {
                    Sudu = 100;
                }
                int Chuansong = NumsHelper.ToMax(CurLevel);
                if (Chuansong>250)
                {
                    Chuansong = 250;
                }
                return string.Format(Effect_Des, NumsHelper.ToMax(CurLevel * 5), Chuansong, Sudu);

            }
        }
        public int LevelUpRemandPropid;
        public Sprite MainSprite;
        public Sprite SpriteLeft;
        public Sprite SpriteRight;
        public Sprite BackTex;
        /// <summary>
        /// Each Index has its own unlock condition read from global game state; any Index outside 1
        /// to 4 returns false.
        /// </summary>
        public bool CheckEnoughToJieSuo()
        {
            if (Index==1)
            {
                return OverAllData_Controller.GameRecorder.GetShiLianManager().Cur_CengShu >= 100;
            }
            if (Index==2)
            {
                // Reads character 1 from Cha_Dic and requires a LianQiLevel of at least 1000.
                return OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel >= 1000;
            }
            if (Index==3)
            {
                return OverAllData_Controller.GameRecorder.GetZhengDouData().First;
            }
            if (Index == 4)
            {
                // Becomes true once the treasure hunt has reached layer 10, since XunBaoManager
                // sets OverTen there.
                return OverAllData_Controller.GameRecorder.GetXunBaoManager().OverTen;
            }
            return false;
        }
        public Mark_Enum TargetMark;
    }
    /// <summary>
    /// State of the treasure hunt: a current layer from 1 to 10, the seats opened on it, the grand
    /// prize seat, a stamina pool spent per opening, and timers for stamina regeneration and full
    /// refresh. AddTimer does nothing until Initial sets Open.
    /// </summary>
    [Serializable]
    public class XunBaoManager
    {
        public bool Open;
        /// <summary>
        /// Starts closed with empty lists, and Cur_CengShu_Index stays 0 until Initial sets it to
        /// 1.
        /// </summary>
        public XunBaoManager()
        {
            Open = false;
            OpenBlock = new List<int>();
            this.GetProp = new List<PropRecorder>();
        }


        public PropRecorder GetDaJiang
        {
            get
            {
              return   GetDaJiangFunction();
            }
        }
        /// <summary>
        /// Takes the current layer's grand prize. When Wing_CB_4 has a positive count, the amount
        /// rises by 5 percent per count with integer division, so 1000 at count 3 becomes
        /// 1000*115/100 = 1150.
        /// </summary>
        public PropRecorder GetDaJiangFunction()
        {
         var T_Data=    GetData.DaJiang;

            int T_ZhuLi = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_4);

            long T_Nums = T_Data.Nums;
            if (T_ZhuLi>0)
            {
                //额外提高5%
                T_Nums = T_Data.Nums * (100 + (T_ZhuLi * 5)) / 100;
                T_Nums = NumsHelper.ToMax(T_Nums);
            }

            return new PropRecorder(T_Data.PropID,T_Nums);
        }


        public List<Drop_Recorder> GetJiangChi
        {
            get
            {
                return GetData.OtherRewrad;
            }
        }
        /// <summary>
        /// Every reward lookup goes through this: the pool config keyed by the current layer index.
        /// </summary>
        public XunBao_JiangChiData GetData
        {
            get
            {
                return ConfigDataControllerCenter.Instance.XunBao_JiangChiData_Dic[Cur_CengShu_Index];
            }
        }


        //寻宝专属
        public int Cur_CengShu_Index;
        public int Cur_TuLi;
        public List<int> OpenBlock;
        public int DaJiang_Seat;
        /// <summary>
        /// CulGameTime counts seconds toward the full refresh, while TiLiRecovery counts scaled
        /// time toward the next stamina point.
        /// </summary>
        public float CulGameTime;
        public float TiLiRecovery;
        /// <summary>
        /// Refresh interval in minutes. AddTimer compares CulGameTime against this value times 60,
        /// so 600 minutes is 36000 seconds.
        /// </summary>
        public static int RefreTime_min = 600;
        /// <summary>
        /// 触发八小时，当前的游戏时间记录
        /// </summary>
        public static float Time_Per_Round
        {
            get
            {
                return 8 * 3600;
            }
        }

        /// <summary>
        /// Base 150 plus the count of MingShang_XunBao_TiLi_Limit, so a count of 30 gives 180.
        /// Initial tops stamina up to this value.
        /// </summary>
        public static int MaxTiLi
        {
            get
            {//增加150的基础，再增加活动上限的水晶
                return CulMax();
            }
        }


        /// <summary>
        /// Rewards collected but not yet granted; AllGet hands them to GameRecorder and empties the
        /// list.
        /// </summary>
        public List<PropRecorder> GetProp;

        private static int CulMax()
        {
            int T_Max = 150;
            int T_TiLi = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.MingShang_XunBao_TiLi_Limit);

            return T_Max + T_TiLi;
        }
        /// <summary>
        /// Per-tick update that returns at once while closed. It sets OverTen whenever layer 10 is
        /// current, adds time to the refresh clock, and feeds stamina regeneration with time scaled
        /// by Wing_CB_4.
        /// </summary>
        public void AddTimer(float timer)
        {
            if (!Open)
            {
                return;
            }
            if (Cur_CengShu_Index==10)
            {
                OverTen = true;
            }
            CulGameTime += timer;

            int T_ZhanXie= OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_4);
            float T_Timer = timer;
            // Each Wing_CB_4 count speeds regeneration by 2 percent, capped at 250 counts, so the
            // factor tops out at 6. A count of 25 turns a 1 second tick into 1.5.
            if (T_ZhanXie>0)
            {
                if (T_ZhanXie>250)
                {
                    T_ZhanXie = 250;
                }

                T_Timer = T_Timer * (100 + T_ZhanXie*2) / 100f;
            }
            TiLiRecovery += T_Timer;
            // One stamina point is gained per more than 300 scaled seconds. The counter resets to
            // 0, so any excess over 300 in that tick is dropped and at most one point is gained
            // per call.
            if (TiLiRecovery > 300)
            {
                Cur_TuLi++;
                TiLiRecovery = 0;
            }
            // After the refresh interval, the hunt restarts at layer 1 through Initial, which also
            // refills stamina.
            if (CulGameTime> (RefreTime_min*60))
            {
                CulGameTime = 0;
                Initial();
                Debug.Log("如果面板已开，展示tips，寻宝活动已刷新");
            }
        }

        public bool CheckOpen(int  Index)
        {
            return OpenBlock.Contains(Index);
        }

        /// <summary>
        /// Pays out seat Index on the current layer. It spends stamina equal to the layer number,
        /// so layer 4 costs 4. It then adds the grand prize if Index is the prize seat, plus each
        /// pool entry whose DropOrNot_XunBao roll passes with the MingShang_CangBaoTu count.
        /// Neither adjacency nor stamina is checked here; CheckCanOpen and CheckCanOpen_Tips hold
        /// those rules.
        /// </summary>
        public List<PropRecorder> GetOpenReward(int Index)
        {
            this.Cur_TuLi -= Cur_CengShu_Index;
            List<PropRecorder> GetList = new List<PropRecorder>();
            if (Index==DaJiang_Seat)
            {
                GetList.Add(GetDaJiang);
            }
            foreach (var item in GetJiangChi)
            {
                if (item.DropOrNot_XunBao(OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.MingShang_CangBaoTu)))
                {
                    GetList.Add(item.GetDrop());
                }
            }

            int T_ZhuliZhanxie= OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_4);
            // Random.Range with ints excludes the upper bound, so T_Rand is 1 to 100. The list
            // goes through PropHelper.GetPlusList with a chance equal to the Wing_CB_4 count in
            // percent, and a count of 100 or more always passes.
            if (T_ZhuliZhanxie>0)
            {
                int T_Rand = UnityEngine.Random.Range(1, 101);
                if (T_Rand<=T_ZhuliZhanxie)
                {
                    GetList = PropHelper.GetPlusList(GetList);
                }
            }

            // Recording the seat lets later CheckCanOpen calls treat its neighbours as reachable.
            this.OpenBlock.Add(Index);
            return GetList;
        }

        /// <summary>
        /// A seat can be opened only next to an opened one. Seats are numbered so that plus or
        /// minus 1 is a horizontal neighbour and plus or minus 10 a vertical one, as in the 1-4,
        /// 11-14, 21-24, 31-34 layout of MayDajiangSeat. Seat 12 checks 13, 11, 22 and 2.
        /// </summary>
        public bool CheckCanOpen(int Index)
        {
            List<int> Sudu = new List<int>();
            Sudu.Add(Index + 1);
            Sudu.Add(Index - 1);
            Sudu.Add(Index + 10);
            Sudu.Add(Index - 10);

            foreach (var item in Sudu)
            {
                if (CheckOpen(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves to the next layer with OpenIndex as its only opened seat. Reaching layer 10 sets
        /// OverTen and unlocks achievement AC27 through ACUnLockSteam, and going past 10 wraps to
        /// layer 1. The prize seat is re-rolled only after OpenBlock is reset, so it never lands on
        /// OpenIndex.
        /// </summary>
        public void EnterNext(int OpenIndex)
        {
            OpenBlock.Clear();
            OpenBlock.Add(OpenIndex);
            this.Cur_CengShu_Index++;
            if (Cur_CengShu_Index == 10)
            {
                OverTen = true;
                ACUnLockSteam.UnlockAchievement("AC27");
            }
            if (this.Cur_CengShu_Index>10)
            {
                Cur_CengShu_Index = 1;
            }
            DaJiangReset();

            // Only an active XunBao panel is told to redraw its blocks.
            if (UIManager.Instance.GetUIWindows<UIPanel_XunBao>().gameObject.activeInHierarchy)
            {
                UIManager.Instance.GetUIWindows<UIPanel_XunBao>().RefreBlock();
            }
        }

        /// <summary>
        /// Opens the hunt and restarts it at layer 1 with only seat 1 open and the refresh clock at
        /// 0. Stamina is raised to MaxTiLi if below it, and stamina above it is kept.
        /// </summary>
        public void Initial()
        {
            this.Open = true;
            this.Cur_CengShu_Index = 1;
            this.OpenBlock.Clear();
            this.OpenBlock.Add(1);
            this.CulGameTime = 0;

            if (Cur_TuLi<MaxTiLi)
            {
                Cur_TuLi = MaxTiLi;
            }
            DaJiangReset();
            if (UIManager.Instance.GetUIWindows<UIPanel_XunBao>().gameObject.activeInHierarchy)
            {
                UIManager.Instance.GetUIWindows<UIPanel_XunBao>().EnterThisPanel();
            }
        }


        /// <summary>
        /// Picks the grand prize seat at random from the 16 fixed seats, minus those already open.
        /// If none remain, DaJiang_Seat keeps its previous value and only a log is written.
        /// </summary>
        void DaJiangReset()
        {
            // Copies the static list so the removals below leave MayDajiangSeat intact.
            List<int> May = new List<int>(MayDajiangSeat.ToArray());
            foreach (var item in OpenBlock)
            {
                May.Remove(item);
            }
            if (May.Count>0)
            {
                DaJiang_Seat = May.GetRandomObjectInList<int>();
            }
            else
            {
                Debug.Log("大奖出错");
            }
        }

        /// <summary>
        /// Stamina must be at least the layer number. Otherwise a tips panel shows text UI_371
        /// formatted with the needed amount, and false is returned.
        /// </summary>
        public bool CheckCanOpen_Tips()
        {
            if (Cur_TuLi<Cur_CengShu_Index)
            {
                UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, string.Format(TextHelper.GetTureText("UI_371"), Cur_CengShu_Index));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Static and shared by all instances, filled once in the static constructor.
        /// </summary>
        private static List<int> MayDajiangSeat = new List<int>();
        static XunBaoManager()
        {
            MayDajiangSeat.Add(1);
            MayDajiangSeat.Add(2);
            MayDajiangSeat.Add(3);
            MayDajiangSeat.Add(4);
            MayDajiangSeat.Add(11);
            MayDajiangSeat.Add(12);
            MayDajiangSeat.Add(13);
            MayDajiangSeat.Add(14);
            MayDajiangSeat.Add(21);
            MayDajiangSeat.Add(22);
            MayDajiangSeat.Add(23);
            MayDajiangSeat.Add(24);
            MayDajiangSeat.Add(31);
           MayDajiangSeat.Add(32);
            MayDajiangSeat.Add(33);
            MayDajiangSeat.Add(34);
        }

        /// <summary>
        /// Grants all collected rewards through ChangeProp, then clears the list so they are not
        /// granted again.
        /// </summary>
        public void AllGet()
        {
            OverAllData_Controller.GameRecorder.ChangeProp(GetProp, true);
            GetProp.Clear();
        }
        /// <summary>
        /// Set at layer 10 and never cleared in this class; Wing_Setting_Data Index 4 reads it as
        /// its unlock condition.
        /// </summary>
        public bool OverTen;
    }



    /// <summary>
    /// Reward pool for one layer: the grand prize and the other drops rolled on each opening.
    /// </summary>
    [Serializable]
    public class XunBao_JiangChiData
    {
        public int Index;
        public PropRecorder DaJiang;
        public List<Drop_Recorder> OtherRewrad;


    }

    /// <summary>
    /// Asset holding the pool list for all layers.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "寻宝奖池配置文件", menuName = "数据编辑/寻宝奖池配置文件")]
    public class XunBao_JiangChi_ConfingData : ScriptableObject
    {
        public List<XunBao_JiangChiData> keJin_JiangChiDatasList;
    }

   



    /// <summary>
    /// Asset holding the list of tile settings.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "地块配置文件", menuName = "数据编辑/地块配置文件")]
    public class DiKuaiConfigData : ScriptableObject
    {
        public List<DiKuaiSettingData> diKuaiSettingDatasList;
    }


    /// <summary>
    /// 寻宝定死
    /// </summary>
    [Serializable]
    public class DiKuaiSettingData
    {
        /// <summary>
        /// Index is the tile's key. Col is read by PlayerZhengDouRecord.GetTimeRemand to price
        /// travel time between tiles.
        /// </summary>
        public int Index;

        public int Col;
        public List<int> neighborIndex;
        /// <summary>
        /// Level selects the name key, score and max HP below.
        /// </summary>
        public int Level;
        public string GetName
        {
            get
            {
                return TextHelper.GetTureText(string.Format("ZiYuan_Lv_Name_{0}", Level));
            }
        }

        /// <summary>
        /// Levels 1 to 3 give 2, 5 and 9 points; every other level, including 0 or negative, falls
        /// through to 15.
        /// </summary>
        public long GetFenShu()
        {
            switch (Level)
            {
                case 1:
                    return 2;
                case 2:
                    return 5;
                case 3:
                    return 9;
                default:
                    break;
            }
            return 15;
        }

        /// <summary>
        /// 最大HP
        /// </summary>
        /// <returns></returns>
        public long MaxHP()
        {
            // Levels 1 to 3 give 20000, 50000 and 100000; any other level gives 150000.
            switch (Level)
            {
                case 1:
                    return 20000;
                case 2:
                    return 50000;
                case 3:
                    return 100000;
                default:
                    break;
            }
            return 150000;
        }
    }



    /// <summary>
    /// One character's state in the faction battle: its faction, seat, HP and movement timers.
    /// AddTimer runs it as an Idle/Moving state machine. HP is refilled only at its faction's base
    /// seat, 13 for East and 1 for West, from that faction's pool in the manager. Character 1 is
    /// handled as the player, all others as AI.
    /// </summary>
    [Serializable]
    public class PlayerZhengDouRecord
    {
        public int Cha_ID;

        public int Cha_Cur_Seat;

        /// <summary>
        /// 普通玩家：点击模式下的传送位置，AI模式下的当前位置
        /// AI模式下，将作为绿宝的当前位置
        /// </summary>
        public int TargetSeat;
        public int Cur_HP;

        //读取脚本数据
        public int Max_HP
        {
            // Recomputed from the NPC's current ZhanLi on every read, so Cur_HP may exceed it
            // until GetCurHP clamps it.
            get
            {
              return  NPC. GetZhanLi_ZhenYing_HP(NPC.GetZhanLi());
            }
        }

        public ZhenYing CurZhengYing;
        public float RemandTime = 0;
        public float UseTime = 0;

        /// <summary>
        /// ActionTime is the AI's wait before moving, and ActionCulTime counts toward it in steps
        /// of 0.02 per SetMove call.
        /// </summary>
        public float ActionTime;

        //每次行动计完时间
        public float ActionCulTime;
        public PlayerState PlayerState;
        public PlayerZhengDouRecord()
        {

        }
        /// <summary>
        /// Random.Range with floats gives a wait anywhere from 0.02 to 5, so AI characters start
        /// with differing delays.
        /// </summary>
        public PlayerZhengDouRecord(int ID)
        {
            this.Cha_ID = ID;
            this.ActionTime = UnityEngine.Random.Range(0.02f, 5f);
        }

        /// <summary>
        /// Joins a faction and goes to its base with 0 HP and 0 GongXun. The HP is filled later by
        /// Recovry while idle at the base.
        /// </summary>
        public void Initail(ZhenYing TargetZhenYing)
        {
            this.CurZhengYing = TargetZhenYing;

            ToInitalSeat();
            this.Cur_HP = 0;
            GongXun = 0;

        }

        public long GongXun;
        /// <summary>
        /// East bases at seat 13 and West at seat 1. For any other faction the seats are left
        /// unchanged, but the state still becomes Idle.
        /// </summary>
        public void ToInitalSeat()
        {
            if (CurZhengYing == ZhenYing.East)
            {
                Cha_Cur_Seat = TargetSeat = 13;
            }
            else if(CurZhengYing==ZhenYing.West)
            {
                Cha_Cur_Seat = 1;
                TargetSeat = 1;

            }
            this.PlayerState = PlayerState.Idle;
        }


        /// <summary>
        /// 获取当前血量，首次初始化
        /// </summary>
        /// <returns></returns>
        public int GetCurHP()
        {
            // Clamps stored HP down to the current Max_HP before returning it, since Max_HP can
            // drop.
            if (this.Cur_HP>this.Max_HP)
            {
                this.Cur_HP = Max_HP;
            }
            return this.Cur_HP;
        }

        public Character_NPC NPC
        {
            get
            {
               return OverAllData_Controller.Cha_Dic[Cha_ID];
            }
        }
        /// <summary>
        /// One battle tick, skipped unless the manager lets this faction act. An idle character
        /// heals at base, fights an enemy on the same seat, attacks a tile held by another faction,
        /// or heads for the faction's target seat. A moving character counts time until arrival.
        /// </summary>
        public void AddTimer(float timer, ZhenYingZhenDou_Manager zhenYingZhenDou_Manager)
        {

            if (!zhenYingZhenDou_Manager.CheckZhenYingXingDong(CurZhengYing))
            {
                return;
            }

            switch (this.PlayerState)
            {
                case PlayerState.Idle:
                    // Once CheckAll reports true, idle characters do nothing more.
                    if (zhenYingZhenDou_Manager.CheckAll())
                    {
                        //游戏完成全员冰封
                        return;
                    }
                    this.Recovry(zhenYingZhenDou_Manager);
                    //如果存在敌人在座位上，则攻击他
                    var T_Enemy = zhenYingZhenDou_Manager.GetEnemyInSeat(CurZhengYing, Cha_Cur_Seat);
                    // A character with 0 HP does not fight; it falls through to the tile checks
                    // below.
                    if (T_Enemy!=null && T_Enemy.Count>0 &&this.Cur_HP>0)
                    {
                        var T_TargetEnemy = T_Enemy.GetRandomObjectInList<PlayerZhengDouRecord>();

                        //如果目标比我战力高，对目标输出2血量
                        if (T_TargetEnemy.Max_HP>this.Max_HP)
                        {
                            // Max_HP serves as power here. The weaker side deals 2 and takes 4;
                            // otherwise this side deals 4 and takes 2. Equal Max_HP takes the
                            // second branch.
                            T_TargetEnemy.BeDamage(2,this);
                            this.BeDamage(4, T_TargetEnemy);
                        }
                        else
                        {
                            T_TargetEnemy.BeDamage(4,this);
                            this.BeDamage(2, T_TargetEnemy);
                        }


                        break;
                    }


                    //如果座位对敌人没有建筑，且无敌人则
                    if (zhenYingZhenDou_Manager.GetDiKuaiData(Cha_Cur_Seat).ZhenYingBelong != CurZhengYing)
                    {

                        // Attacks the tile only when no enemy is present. The player deals 20 if
                        // its Max_HP is at least the tile's MaxHP and 2 otherwise, while AI always
                        // deals 2. Each hit costs the attacker 1 HP with no attacker credited.
                        if (T_Enemy.Count<1)
                        {
                            if ((Cha_ID == 1) && ( zhenYingZhenDou_Manager.GetDiKuaiData(Cha_Cur_Seat).MaxHP <= (this.Max_HP)))
                            {
                                zhenYingZhenDou_Manager.GetDiKuaiData(Cha_Cur_Seat).BeAttack(20, this);
                            }
                            else
                            {
                                zhenYingZhenDou_Manager.GetDiKuaiData(Cha_Cur_Seat).BeAttack(2, this);

                            }
                            //攻击城墙
                            this.BeDamage(1, null);
                        }
                        // A tile of another faction ends the turn whether or not it was attacked.
                        break;
                    }

                    // With AutoZhenYing off, the player is not moved automatically.
                    if ((Cha_ID == 1)&&(!OverAllData_Controller.PlayerSetting_OnGame.AutoZhenYing))
                    {
                        break;
                    }
                    //目标是否是自己座位
                    this.TargetSeat = zhenYingZhenDou_Manager.GetTargetSeat(CurZhengYing);
                    if (this.Cha_Cur_Seat == this.TargetSeat)
                    {
                        break;
                    }
                    else
                    {
                        //当前座位是否是目标座位
                        this.SetMove(TargetSeat,true);
                    }
                    break;
                case PlayerState.Moving:
                    // Arrival comes when UseTime exceeds RemandTime; JiaSu shortens this by
                    // advancing UseTime.
                    this.UseTime += timer;
                    if (UseTime > RemandTime)
                    {
                        this.Cha_Cur_Seat = this.TargetSeat;

                        this.PlayerState = PlayerState.Idle;
                        this.UseTime = 0;
                    }



                    break;
                default:
                    break;
            }




        }


        /// <summary>
        /// 玩家进行移动
        /// </summary>
        /// <param name="Target"></param>
        public void SetMove(int Target,bool Auto=true)
        {
            // A character with no HP is sent home by Dead instead of moving.
            if (Cur_HP < 1)
            {
                Dead();
                return;
            }

            //AI智能决策，在战力没下降之前不会走
            if (this.Cha_ID!=1)
            {
                // AI stays at base while below a third of Max_HP, and otherwise waits until
                // ActionCulTime reaches ActionTime. The counter grows by a fixed 0.02 per call,
                // not by real time, so an ActionTime of 1 needs 50 calls.
                if (CheckInitalPostion()&& Cur_HP < Max_HP/3)
                {
                    return;
                }
                //AI间隔时间为5秒，移动不修改
                if ((ActionCulTime<ActionTime))
                {
                    ActionCulTime += 0.02f;
                    return;
                }
            }
            //玩家,自动智能决策，如果基地 且低于1/2血，则其他事情都不做
            else if(Cha_ID==1)
            {

                // With Auto set, the player stays at base while below half of Max_HP; passing Auto
                // false skips this rule.
                if (Auto&&CheckInitalPostion()&& Cur_HP < (Max_HP / 2))
                {
                    return;
                }
            }
            // TargetSeat must be set before GetTimeRemand, which reads it, and the AI wait counter
            // restarts for the next move.
            this.TargetSeat = Target;
            this.ActionCulTime = 0;

            this.RemandTime = GetTimeRemand();
            this.UseTime = 0;
            this.PlayerState = PlayerState.Moving;
        }


        /// <summary>
        /// 检查 是否是基地，
        /// </summary>
        /// <returns></returns>
        private bool CheckInitalPostion()
        {

            if (this.PlayerState == PlayerState.Idle)
            {
                if (CurZhengYing == ZhenYing.East&& Cha_Cur_Seat==13)
                {
                    return true;
                }
                else if(CurZhengYing==ZhenYing.West&&this.Cha_Cur_Seat==1 )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 修改为列数*30，原来为【1-6】秒
        /// </summary>
        /// <returns></returns>
        public float GetTimeRemand()
        {
            // Travel time is 30 per column between the current and target tile, with at least one
            // column. A move within a column therefore also takes 30, and a move across 2 columns
            // takes 60.
            int X = 1;
            X = Mathf.Abs(ConfigDataControllerCenter.Instance.diKuaiConfigData_Dic[Cha_Cur_Seat].Col - ConfigDataControllerCenter.Instance.diKuaiConfigData_Dic[TargetSeat].Col);
            if (X<1)
            {
                X = 1;
            }

            X = X * 30;
            if (Cha_ID==1)
            {
                // For the player, each Wing_CB_3 count adds 2 percent speed, capped at 500
                // percent, and the time is floored at 5. With a count of 50, 60 becomes 60*100/200
                // = 30; at the cap, 30 becomes 5.
                int T_ZhuLi = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_3);
                if (T_ZhuLi>0)
                {
                    int T_Output = T_ZhuLi * 2;
                    if (T_Output>500)
                    {
                        T_Output = 500;
                    }
                    X = X * 100 / (100 + T_Output);
                    if (X<5)
                    {
                        X = 5;
                    }
                }

            }
            return X;
        }

        /// <summary>
        /// Returns to the base seat as Idle and at once tries to heal there from the pool of the
        /// battle data held by GameRecorder.
        /// </summary>
        public void Dead()
        {
            ToInitalSeat();

            this.Recovry(OverAllData_Controller.GameRecorder.GetZhengDouData());

        }


        /// <summary>
        /// Heals only when idle at its own base and hurt. If the pool covers the whole deficit, the
        /// character is filled and the pool pays for it. If not, the player takes what is left
        /// while AI characters take nothing. A deficit of 300 against a pool of 200 gives the
        /// player 200 and leaves the pool at 0.
        /// </summary>
        public void Recovry(ZhenYingZhenDou_Manager zhenYingZhenDou_Manager)
        {
            //战友 东，玩家 西
            //投入至 阵营的汲灵池，

            if (CurZhengYing== ZhenYing.East &&this.Cha_Cur_Seat == 13&&this.PlayerState==PlayerState.Idle&&(Cur_HP<this.Max_HP))
            {

                int T_Add = Max_HP - GetCurHP();
                if (T_Add> zhenYingZhenDou_Manager.EastLingLi)
                {
                    if (Cha_ID==1)
                    {
                        T_Add = zhenYingZhenDou_Manager.EastLingLi;
                        this.Cur_HP += T_Add;
                        zhenYingZhenDou_Manager.EastLingLi -= T_Add;
                    }
                }
                else
                {
                    this.Cur_HP += T_Add;
                    zhenYingZhenDou_Manager.EastLingLi -=T_Add;
                }
               
            }
            // Same rule for West at seat 1, drawing on WestLingli.
            if (CurZhengYing == ZhenYing.West && Cha_Cur_Seat == 1 && this.PlayerState == PlayerState.Idle && (Cur_HP < this.Max_HP))
            {
                
                int T_Add = Max_HP - GetCurHP();
                if (T_Add> zhenYingZhenDou_Manager.WestLingli)
                {
                    //AI不能吃完
                    if (Cha_ID==1)
                    {
                        T_Add = zhenYingZhenDou_Manager.WestLingli;
                        this.Cur_HP += T_Add;
                        zhenYingZhenDou_Manager.WestLingli -= T_Add;
                    }
                }

                else
                {
                    this.Cur_HP += T_Add;
                    zhenYingZhenDou_Manager.WestLingli -= T_Add;
                }

            }
        }

        /// <summary>
        /// 受到多高的伤害
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="DamageFrom"></param>
        public void BeDamage(int Value,PlayerZhengDouRecord DamageFrom)
        {
            // HP stops at 0, and a hit reaching exactly 0 counts as a kill. The killer, if any,
            // gains 10 GongXun, and when the killer is the player the UI_366 animation plays; the
            // victim then goes home through Dead.
            this.Cur_HP -= Value;
            if (this.Cur_HP<=0)
            {
                this.Cur_HP = 0;
                if (DamageFrom!=null)
                {
                    DamageFrom.GongXun += 10;

                    if (DamageFrom.Cha_ID==1)
                    {
                        UIManager.Instance.GetUIWindows<UIAnima_JiPoAnim>().EnterThisPanel(10, TextHelper.GetTureText("UI_366"));
                    }
                }

                this.Dead();
            }
        }


        /// <summary>
        /// 加速至一半
        /// </summary>
        public void JiaSu()
        {
            // Halves the remaining move time: with RemandTime 30 and UseTime 10, UseTime becomes
            // 20, leaving 10.
            this.UseTime += (this.RemandTime - this.UseTime) / 2f;
        }
    }
}
