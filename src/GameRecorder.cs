/*
 * Keeps one serializable save record of player state: ID counters, the inventory list, asset
 * balances, periodic timers and a set of manager objects. Inventory edits go through ChangeProp,
 * which sends asset-type props to ChangeAssset and everything else to
 * PropHelper.ChangePropInPropList, then optionally refreshes the equipment panel. AddTimer is fed
 * elapsed time and advances every periodic counter, firing a refresh, reward or manager tick when
 * a counter passes its threshold in minutes times 60. Several managers start null and are built on
 * first access by their Get methods. Some methods reach state through
 * OverAllData_Controller.GameRecorder instead of this, so they act on that instance.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;
using SyviTec.YouJianSystem;
using SyviTec.KeJinSystem;
using SyviTec.JieSuanSystem;

namespace SyviTec
{
    /// <summary>
    /// Public instance fields carry the saved state; the static lists and the expression-bodied
    /// properties are shared or computed and are not part of a record's own data.
    /// </summary>
    [Serializable]
    public class GameRecorder
    {

        /// <summary>
        /// Last equipment ID handed out; GetEquipID increments before returning, so the constructor
        /// value 10000000 makes the first ID at least 10000001.
        /// </summary>
        public int EquipID;
        public List<int> ToCompareEquiList = new List<int>();
        /// <summary>
        /// Next ID that GetSyviTec_ID returns; it post-increments, so the first call returns 1000.
        /// </summary>
        public int SyviTecID;
        /// <summary>
        /// Inventory entries; GetPropNums reads the first entry whose PropID matches.
        /// </summary>
        public List<PropRecorder> propRecordersList = new List<PropRecorder>();
        public List<int> CurrentCheckEquip = new List<int>();
        
        /// <summary>
        /// The constructor seeds only YuLi and Money at 0. GetAssetData uses Find, which yields
        /// null for a type not in this list, so only listed types can be read or changed.
        /// </summary>
        public List<AssetRecorder> assetRecorders;
        /// <summary>
        /// GetChouJiangCount replaces a negative value before returning it.
        /// </summary>
        public long ChouJiangCount;

        /// <summary>
        /// Count thresholds read by GetChouJiangLevel and GetSliderValue; the count at threshold i
        /// sits at slider position levelRanges[i].
        /// </summary>
        public static List<int> ChouJiangDengJi = new List<int>() { 250, 1000, 5000, 10000, 50000 };
        static float[] levelRanges = { 0.1f, 0.3f, 0.5f, 0.7f, 0.9f };
        /// <summary>
        /// Key into CharacterHelper.ChouJiangDIc; RefreshChouJiang moves it on through
        /// CharacterHelper.GetChouJiangJianChiIndex after each refresh.
        /// </summary>
        public int Cur_JiangChiIndex;
        /// <summary>
        /// Accumulated in the unit of AddTimer's argument and compared with Remand_Refre_Time * 60.
        /// </summary>
        public float TimerCul_RefreshChouJiang;
        
        /// <summary>
        /// Rebuilt by RefreStoreZheKou as four records with distinct prop IDs.
        /// </summary>
        public List<Store_ZheKou_Record> store_ZheKou_RecordsList;
        public float TimerCul_Store;
        /// <summary>
        /// Types drawn for discount records; each must be a key of PropHelper.StoreProp.
        /// </summary>
        static List<Prop_Type> prop_TypesList = new List<Prop_Type>() { Prop_Type.BaoShi, Prop_Type.Mat,Prop_Type.LingQi,Prop_Type.BaoXiang };
        /// <summary>
        /// Quantity pool for Mat-type discount records; the repeated 1888 is a second entry in the
        /// pool.
        /// </summary>
        static List<int> MatNums = new List<int>() { 666, 1888, 1888, 58888 ,300000, 500000 };
        
        /// <summary>
        /// Raised by ChanYuLi with the AddYuLingShi_EXP bonus and lowered by the cost of each level
        /// in ShowAddition.
        /// </summary>
        public double YuLingExp;
        /// <summary>
        /// Sets the cost in CulLevel_Up_Remand; from 1000 upward AddTimer also ticks the MingShang
        /// manager.
        /// </summary>
        public int CurYuLingShiLv = 1;

       
        /// <summary>
        /// Counter store: GetMakeCount values act as bonuses throughout this class, and AddMake
        /// records events.
        /// </summary>
        public Mark_Manger Mark_Manger;

        /// <summary>
        /// Minutes between JingJiHelper.AutoXuanShang runs in AddTimer.
        /// </summary>
        public int Time_AutoXuanShang_Remand = 1;
        /// <summary>
        /// Minutes between world boss auto runs in AddTimer.
        /// </summary>
        public int Time_AutoWorldBoss = 2;
        
        public List<SyviTec.TaskSystem.TaskRecord> tasksList;
        public float TimerCul_RefreshTask;
        /// <summary>
        /// Next value returned by GetTaskID; the constructor starts it at 10000.
        /// </summary>
        public int Task_ID;

        
        /// <summary>
        /// Holds codes in the form produced by ToolClass.TrimAndLowerABC, as AddDuiHuanMa stores
        /// them.
        /// </summary>
        public List<string> DuiHuanMa;
        public SyviTec.JingJiSystem.JingJiManager jingJiManager;
        public float JingJiChang_TimeCul;
        public float AutoJingJiTimeCul;

        public SyviTec.YouJianSystem.YouJianManager YouJianManager;

        public float Time_AutoXuanShang;
        public float Time_RefreXuanShang;
        public SyviTec.JingJiSystem.XuanShangManage xuanShangManage;
        public SyviTec.JingJiSystem.WorldBossManage worldBossManage;
        public float Time_WolrBossCul;
        public List<int> _buyTongGuanIndex;
        /// <summary>
        /// Elapsed time since double speed began; AddTimer counts it only while
        /// DoubleBattleSpeed_Time_Totaly is above zero.
        /// </summary>
        public double DoubleBattleSpeed_Cul;
        /// <summary>
        /// Length in minutes of the current double-speed period; zero means none is running, and
        /// AddTimer sets it back to zero when time runs out.
        /// </summary>
        public int DoubleBattleSpeed_Time_Totaly;
        public int SaveIndex_Auto;
        
        public float Time_DianKaRefre;
        public SyviTec.KeJinSystem.DianKaSellManager DianKaSellManager;

        public SyviTec.KeJinSystem.ZhenYingZhenDou_Manager zhenYingZhenDou_Manager;
        
        public int VIPLv;
        public SyviTec.KeJinSystem.XunBaoManager XunBaoManager;

        public SyviTec.CharacterSystem.ShenBingManger shenBingManger;
        /// <summary>
        /// Set once GetShenBingManger has re-applied the effects whose Params_1 is 3, so that pass
        /// runs only once per record.
        /// </summary>
        public bool FixShenBingSpeed;
        public SyviTec.KeJinSystem.ShiLian_Manger ShiLian_Manger;
        public SyviTec.KeJinSystem.MingShang_Manager MingShang_Manager;

        public int VipCheck_MZ_BJ;
        
        public double Cur_Base_Pro_Addition;

        public SyviTec.KeJinSystem.WingManager wingManager;

        public SyviTec.JieSuanSystem.ZhongJuManager zhongJuManager;
        
        /// <summary>
        /// Order matters here: store_ZheKou_RecordsList and Mark_Manger are assigned before
        /// RefreStoreZheKou, which clears the list and reads Mark_Manger in GetZheKou, and
        /// tasksList exists before AddTask. The ShiLian, MingShang, wing, ZhongJu and ZhenYing
        /// managers stay null until their Get methods build them.
        /// </summary>
        public GameRecorder()
        {
            EquipID = 10000000;

            SyviTecID = 1000;
            assetRecorders = new List<AssetRecorder>() { new AssetRecorder(AssetType.YuLi, 0), new AssetRecorder(AssetType.Money, 0) };
            Cur_JiangChiIndex = 1;
            CurYuLingShiLv = 1;
            store_ZheKou_RecordsList = new List<Store_ZheKou_Record>();
            Mark_Manger = new Mark_Manger();
            RefreStoreZheKou(true);
            
            tasksList = new List<SyviTec.TaskSystem.TaskRecord>();
            // AddTask skips IDs missing from Task_Dic, so any ID here that is not defined adds
            // nothing.
            AddTask(1,100,200,300,400,500,600,700,800,900
                ,1000,1100,1200,1300,1400,1500,1600,1700,1800,1900
                ,2000,2100,2200,2400,2500,2600,2700,2799,4999
                ,5100,5200,5300,5400,2300,2301,2302,2303,2304,2305,2306,2307,2308,2309
                ,2310,2311,2312,2313
                );
            Task_ID = 10000;
            DuiHuanMa = new List<string>();
            
            jingJiManager = new SyviTec.JingJiSystem.JingJiManager(11);
            YouJianManager = new SyviTec.YouJianSystem.YouJianManager(100);
            xuanShangManage = new SyviTec.JingJiSystem.XuanShangManage();
            worldBossManage = new SyviTec.JingJiSystem.WorldBossManage();
            _buyTongGuanIndex = new List<int>();
            DianKaSellManager = new SyviTec.KeJinSystem.DianKaSellManager();
            XunBaoManager = new SyviTec.KeJinSystem.XunBaoManager();
            shenBingManger = new SyviTec.CharacterSystem.ShenBingManger();
           
        }
        /// <summary>
        /// Steps past every ID that is already a key in Prop_Dic, so the value returned never
        /// matches a defined prop. Example: EquipID 10000000 with 10000001 a key returns 10000002
        /// and leaves that value stored.
        /// </summary>
        public int GetEquipID()
        {
            EquipID++;
            while (OverAllData_Controller.Prop_Dic.ContainsKey(EquipID) is true)
            {
                EquipID++;
            }
            return EquipID;
        }
        /// <summary>
        /// Returns the current value and then increments it.
        /// </summary>
        public int GetSyviTec_ID()
        {
            return SyviTecID++;
        }
        /// <summary>
        /// Asset-type props skip the list and the Refresh flag and go to ChangeAssset with the flag
        /// itself. Other props get a signed amount, for example (id, 30, false) passes -30 to
        /// PropHelper.ChangePropInPropList.
        /// </summary>
        public void ChangeProp(int PropID, long PropNums, bool TrueAddFalseDelete = true,bool Refresh = true)
        {
            if (OverAllData_Controller.GetProp(PropID).Prop_Type == Prop_Type.Asset)
            {
                // Reads every asset-type prop as a Prop_YuLi to get its AssetType.
                var asset = OverAllData_Controller.GetProp<Prop_YuLi>(PropID).AssetType;
                ChangeAssset(asset, PropNums, TrueAddFalseDelete);
                return;
            }
            PropHelper.ChangePropInPropList(propRecordersList, PropID, PropNums * (TrueAddFalseDelete ? 1 : -1));
            if (Refresh)
            {
                FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().RefreshThisPanel();
            }

        }

        /// <summary>
        /// Sorts by PropID and then by GetOrderID. The GetOrderID order wins, and entries with
        /// equal order IDs keep PropID order only if ArrayHelper.OrderByMax leaves ties in place.
        /// </summary>
        public void ZhengLi()
        {
            FrameWorkHelper.ArrayHelper.OrderByMax< PropRecorder,int >(propRecordersList, permission=>permission.PropID);
            FrameWorkHelper.ArrayHelper.OrderByMax<PropRecorder, int>(propRecordersList, permission => permission.GetOrderID());
           FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().RefreshThisPanel();

        }
        public void ChangeProp(PropRecorder propRecorder, bool TrueAddFalseDelete = true, bool Refresh = true)
        {
            ChangeProp(propRecorder.PropID, propRecorder.Nums, TrueAddFalseDelete, Refresh);
        }
        /// <summary>
        /// Each entry is applied with its panel refresh turned off, and the panel is refreshed once
        /// after the whole list.
        /// </summary>
        public void ChangeProp(List<PropRecorder> propRecorders, bool TrueAddFalseDelete = true)
        {
            foreach (var item in propRecorders)
            {
                ChangeProp(item, TrueAddFalseDelete, false);
            }
            FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().RefreshThisPanel();
        }

        /// <summary>
        /// Removes the level-up cost through the list overload, which refreshes the panel whatever
        /// ReFresh is, adds one target prop, and counts one Task_HeCheng_Equip_Count mark. The
        /// returned recorder describes only what was gained.
        /// </summary>
        internal PropRecorder HeChengYuLingEquip(int curProp, bool ReFresh = true)
        {
            var curdata = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(curProp);
            ChangeProp(curdata.LevelUpRemandProp, false);
            ChangeProp(curdata.TarGetLevelUpPropID, 1, true,ReFresh);
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_HeCheng_Equip_Count, 1);
            return new PropRecorder(curdata.TarGetLevelUpPropID, 1);
        }

        /// <summary>
        /// Batch form of HeChengYuLingEquip. A new list is built from the cost entries and handed
        /// with Count to PropHelper.ChangePropInPropList before removal. Count target props are
        /// added, and the mark receives Count cast to int.
        /// </summary>
        internal PropRecorder HeChengYuLingEquip_PiLiang(int curProp, bool ReFresh = true,long Count = 1)
        {
            var curdata = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(curProp);
            var newPropList = new List<PropRecorder>(curdata.LevelUpRemandProp.ToArray());
            PropHelper.ChangePropInPropList(newPropList, Count);
            ChangeProp(newPropList, false);
            ChangeProp(curdata.TarGetLevelUpPropID, Count, true, ReFresh);
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_HeCheng_Equip_Count, (int)Count);
            return new PropRecorder(curdata.TarGetLevelUpPropID, Count);
        }
        /// <summary>
        /// Looks only at props held in inventory, not at every defined prop as AllHeCheng does.
        /// Returns true at the first LingPai, BaoShi or LingQi prop whose EnoughToHecheng holds,
        /// and false for an empty inventory. Each prop of these types is read as Prop_YuLing_Equip.
        /// </summary>
        internal bool CanAllHeCheng()
        {

            List<int> vs = new List<int>();
            var LimitedList = new List<Prop_Type>() { Prop_Type.LingPai, Prop_Type.BaoShi, Prop_Type.LingQi };
            foreach (var item in propRecordersList)
            {
                if (LimitedList.Contains(OverAllData_Controller.GetProp(item.PropID).Prop_Type))
                {
                    vs.Add(item.PropID);
                }
            }
            foreach (var j in vs)
            {
                if (OverAllData_Controller.GetProp<Prop_YuLing_Equip>(j).EnoughToHecheng())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops inventory entries whose PropID is no longer a key in Prop_Dic.
        /// </summary>
        internal void RefineProp()
        {
            propRecordersList.RemoveAll(A => OverAllData_Controller.Prop_Dic.ContainsKey(A.PropID) is false);

        }

        /// <summary>
        /// Crafts everything possible among all defined LingPai, BaoShi and LingQi props that can
        /// level up, in ID order from ArrayHelper.OrderByMax. The returned list is the net change:
        /// for example, a prop costing 3 of A with CanMakeCount 4 adds +4 of the target and -12 of
        /// A.
        /// </summary>
        internal List<PropRecorder> AllHeCheng()
        {
            List<int> vs = new List<int>();
            var LimitedList = new List<Prop_Type>() { Prop_Type.LingPai,Prop_Type.BaoShi,Prop_Type.LingQi};
            foreach (var item in PropHelper.SettingProp_DIC.Values)
            {
                if (LimitedList.Contains(item.Prop_Type))
                {
                    vs.Add(item.ID);
                }
            }
            ArrayHelper.OrderByMax(vs, a => a);
           List<PropRecorder> RecordList = new List<PropRecorder>();
            vs.RemoveAll(a => OverAllData_Controller.GetProp<Prop_YuLing_Equip>(a).CanLevelUp == false);
            
            foreach (var j in vs)
            {
                var prop = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(j);
                // The loop ends only when EnoughToHecheng turns false, so CanMakeCount must be
                // positive whenever EnoughToHecheng holds, or no batch is made and nothing
                // changes.
                while (prop.EnoughToHecheng())
                {
                    var HeChengCount = prop.CanMakeCount();
                    if(HeChengCount > 0)
                    {
                        var pr = HeChengYuLingEquip_PiLiang(j, false, HeChengCount);
                        PropHelper.ChangePropInPropList(RecordList, pr.PropID, pr.Nums);
                       foreach(var or in prop.LevelUpRemandProp)
                        {
                            PropHelper.ChangePropInPropList(RecordList, or.PropID, -or.Nums*HeChengCount);
                        }
                    }
                    
                }
            }
            return RecordList;
        }

       
        /// <summary>
        /// Removes every entry with a listed ID, whatever its count.
        /// </summary>
        public void RemoveProp(List<int> vs)
        {
            propRecordersList.RemoveAll(a => vs.Contains(a.PropID));
            FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().RefreshThisPanel();
        }
        /// <summary>
        /// ID 80 is answered from the Money asset instead of the list. An ID not held returns 0.
        /// </summary>
        public BigInteger GetPropNums(int FindPropID)
        {
            if (FindPropID == 80)
            {
                return GetAssetValue(AssetType.Money);
            }
            foreach (var item in propRecordersList)
            {
                if (item.PropID == FindPropID)
                {
                    return item.Nums;
                }
            }
            return 0;
        }
        public bool CheckPropEnough(PropRecorder propRecorder)
        {
            return (GetPropNums(propRecorder.PropID) >= propRecorder.Nums);
        }
        /// <summary>
        /// Returns IDs of Equi props only, and is empty when both settings are off. The level rule
        /// is strict: with LowerLevel 20, a level-19 piece goes, while a level-20 piece goes only
        /// if its PinZhi_Level is at or below Auto_RongLian_Lower_PinZhi.
        /// </summary>
        public List<int> GetPropAutoRongLian()
        {
            List<int> PropList = new List<int>();

            // A piece goes when it meets either rule that is on.
            if (OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerLevel || OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerPinZhi)
            {
                foreach (var item in propRecordersList)
                {
                    var cur = OverAllData_Controller.GetProp(item.PropID);
                    if (cur.Prop_Type == Prop_Type.Equi)
                    {
                        if (OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerLevel && cur.PropLevel < OverAllData_Controller.PlayerSetting_OnGame.LowerLevel)
                        {
                            PropList.Add(item.PropID);
                        }
                        else if(OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerPinZhi && cur.PinZhi_Level <= OverAllData_Controller.PlayerSetting_OnGame.Auto_RongLian_Lower_PinZhi)
                        {
                            PropList.Add(item.PropID);
                        }
                    }
                }
            }
            return PropList;
        }
        /// <summary>
        /// Each listed prop adds PropLevel / 5, using integer division, plus PinZhi_Level once,
        /// whatever its Nums. Level 23 with PinZhi_Level 2 adds 4 + 2 = 6. Props that GetProp
        /// returns as null add nothing, and the total comes back as prop 5.
        /// </summary>
        public PropRecorder GetRongLianEnding(List<PropRecorder> PropList)
        {
            int num = 0;
            foreach (var item in PropList)
            {
                var data = OverAllData_Controller.GetProp(item.PropID);
                if (data != null)
                {
                    num += data.PropLevel / 5 + data.PinZhi_Level;
                }
            }
           
            return new PropRecorder(5, num);
        }

        /// <summary>
        /// Same sum as the PropRecorder overload, but a negative total from int wraparound becomes
        /// int.MaxValue - 100. The total is then raised by the Add_RongLianQiangHuaStore percentage
        /// through ToolClass.Cul_Percent_ToInt and checked again.
        /// </summary>
        public PropRecorder GetRongLianEnding(List<int> PropList)
        {
            int num = 0;
            foreach (var item in PropList)
            {
                var data = OverAllData_Controller.GetProp(item);
                if (data != null)
                {
                    num += data.PropLevel / 5 + data.PinZhi_Level;
                }
            }
            if (num < 0 || num> int.MaxValue)
            {
                num = int.MaxValue-100;
            }
           int ExtraPer =  OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_RongLianQiangHuaStore);
          num =  ToolClass.Cul_Percent_ToInt(num, ExtraPer , false);
            if (num < 0 || num > int.MaxValue)
            {
                num = int.MaxValue - 100;
            }
            return new PropRecorder(5, num);
        }
        public AssetRecorder GetAssetData(AssetType assetType)
        {
            return assetRecorders.Find(a => a.AssetType == assetType);
        }
        public BigInteger GetAssetValue(AssetType assetType)
        {
            return GetAssetData(assetType).value;
        }
        /// <summary>
        /// YuLingShiEXP is not in assetRecorders and is routed to ChanYuLi, which applies the
        /// experience bonus. Other types change by the raw amount, and reductions have no floor at
        /// zero.
        /// </summary>
        public void ChangeAssset(AssetType assetType, long Value, bool AddTure_FalseReduce = true)
        {
            if (assetType == AssetType.YuLingShiEXP)
            {
                ChanYuLi(Value, AddTure_FalseReduce);
                return;
            }
            var thisdata = GetAssetData(assetType);
            if (AddTure_FalseReduce)
            {
                 thisdata.value += Value;
            }
            else
            {
                 thisdata.value -= Value;
            }
                
           
        }
        /// <summary>
        /// A negative count is replaced by 2147483646 and stored, so later readers of the field see
        /// the replaced value.
        /// </summary>
        public long GetChouJiangCount()
        {
            if (ChouJiangCount < 0)
            {
                ChouJiangCount = 2147483646;
            }
            return ChouJiangCount;
        }
        /// <summary>
        /// Minutes between RefreshChouJiang runs; a Reduce_ChouJiangRefreTime mark of 30 gives 90
        /// minutes, which AddTimer compares as 5400.
        /// </summary>
        public static int Remand_Refre_Time => 120 - OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_ChouJiangRefreTime);
        /// <summary>
        /// Each accumulator fires at most once per call and is then zeroed, so time beyond a
        /// threshold is dropped. The task accumulator is zeroed inside RefreshTask, the XuanShang
        /// and DianKa timers use &gt;= while the others use &gt;, and double speed counts only
        /// while its total is above zero.
        /// </summary>
        public void AddTimer(float Timer)
        {
            TimerCul_RefreshChouJiang += Timer;
            if (TimerCul_RefreshChouJiang > Remand_Refre_Time * 60)
            {
                RefreshChouJiang();
                TimerCul_RefreshChouJiang = 0;
            }
            TimerCul_Store += Timer;
            if (TimerCul_Store > Remand_Refre_Store * 60)
            {
                TimerCul_Store = 0;
                RefreStoreZheKou();
            }

            TimerCul_RefreshTask += Timer;
            if (TimerCul_RefreshTask > Remand_Refre_Task * 60)
            {
                RefreshTask();
            }

            AutoJingJiTimeCul += Timer;
            if (AutoJingJiTimeCul > Auto_JingJi_Refre * 60)
            {
                AutoJingJiTimeCul = 0;
                AutoJingJi();
            }

            JingJiChang_TimeCul += Timer;
            if (JingJiChang_TimeCul > JingJiChang_Refre * 60)
            {
                JingJiChang_TimeCul = 0;
                // The JingJiCount mark is added before the reward is built.
                OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.JingJiCount, 1);
                GetJingJiReward();
            }
            Time_AutoXuanShang += Timer;
            if (Time_AutoXuanShang >= Time_AutoXuanShang_Remand * 60)
            {
                Time_AutoXuanShang = 0;
                JingJiSystem.JingJiHelper.AutoXuanShang();

            }
            Time_RefreXuanShang += Timer;
            if (Time_RefreXuanShang > Time_RefreXuanShang_Remand * 60)
            {
                Time_RefreXuanShang = 0;
                xuanShangManage.Refre();
                OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.XuanShangCount, 1);
            }
            Time_WolrBossCul += Timer;
            if (Time_WolrBossCul > Time_AutoWorldBoss * 60)
            {
                Time_WolrBossCul = 0;
                SyviTec.JingJiSystem.JingJiHelper.WorldBossAuto();
            }
            if (DoubleBattleSpeed_Time_Totaly > 0)
            {
                DoubleBattleSpeed_Cul += Timer;
                if (DoubleBattleSpeed_Cul >= DoubleBattleSpeed_Time_Totaly * 60)
                {
                    DoubleBattleSpeed_Cul = 0;
                    DoubleBattleSpeed_Time_Totaly = 0;
                    // Ends double speed by putting Unity's time scale back to normal.
                    UnityEngine.Time.timeScale = 1f;
                }
            }
            Time_DianKaRefre += Timer;
            if(Time_DianKaRefre >= Time_DianKaRefre_Remand * 60)
            {
                Time_DianKaRefre = 0;
                GetDianKaManger().Refresh();
            }

            // GetZhengDouData and GetXunBaoManager build their manager when it is null, so those
            // always tick; ShiLian ticks only once something has created it.
            GetZhengDouData().AddTimer(Timer);
            GetXunBaoManager().AddTimer(Timer);
            if(ShiLian_Manger != null)
            {
                ShiLian_Manger.Addtimer(Timer);
            }
            
            if (CurYuLingShiLv >= 1000)
            {
                GetMingShangManger().AddTime(Timer);
            }
            
            
        }

        /// <summary>
        /// When the Refresh_ChouJiang_GetProp mark is positive and the current pool exists, draws
        /// that many drops, and each ChangeProp refreshes the panel. The pool index advances even
        /// when nothing is drawn.
        /// </summary>
        public void RefreshChouJiang()
        {
            var addCount = Mark_Manger.GetMakeCount(Mark_Enum.Refresh_ChouJiang_GetProp);
           
            if (addCount > 0 && CharacterHelper.ChouJiangDIc.ContainsKey(Cur_JiangChiIndex))
            {
                for (int i = 0; i < addCount; i++)
                {
                    var cur_JiangChi = CharacterHelper.ChouJiangDIc[Cur_JiangChiIndex];

                    var dropIndex = cur_JiangChi.GetDropIndex();

                    var prop = cur_JiangChi.JiangChi[dropIndex].GetDrop();
                    ChangeProp(prop);
                }
            }
            Cur_JiangChiIndex = CharacterHelper.GetChouJiangJianChiIndex(Cur_JiangChiIndex);
        }
        /// <summary>
        /// Maps the count to levels 1 to 6: 0 to 249 gives 1, 300 gives 2 because 300 &lt; 1000,
        /// and 50000 or more passes every threshold and gives 6. Calling GetChouJiangCount first
        /// replaces a negative count.
        /// </summary>
        public int GetChouJiangLevel()
        {
            if (GetChouJiangCount() < ChouJiangDengJi[0])
            {
                return 1;
            }
            for (int i = 0; i < ChouJiangDengJi.Count; i++)
            {
                if (ChouJiangCount < ChouJiangDengJi[i])
                {
                    return i + 1;
                }
            }
            return ChouJiangDengJi.Count + 1;
        }

        /// <summary>
        /// Slider position from 0 to 1. Below 250 it runs linearly to 0.1, and from 50000 it runs
        /// from 0.9 to 1 at 100000. In between, GetChouJiangLevel - 2 picks the bracket: a count of
        /// 3000 is level 3, bracket 1000 to 5000, giving 0.3 + 0.2 * 2000 / 4000 = 0.4.
        /// </summary>
        public float GetSliderValue()
        {
            if (ChouJiangCount < ChouJiangDengJi[0])
            {
                return levelRanges[0] * (1f*ChouJiangCount/ChouJiangDengJi[0]);
            }
            if(ChouJiangCount >= ChouJiangDengJi[ChouJiangDengJi.Count - 1])
            {
                if(ChouJiangCount >= 100000)
                {
                    return 1;
                }
                return 0.9f + 0.1f * (ChouJiangCount - 50000) / 50000f;
            }
            int gradeIndex = GetChouJiangLevel() - 2;

            // 使用等级范围定义的比例线性插值
            return levelRanges[gradeIndex] + (levelRanges[gradeIndex + 1] - levelRanges[gradeIndex]) *
                                             ((ChouJiangCount - ChouJiangDengJi[gradeIndex]) * 1f /
                                              (ChouJiangDengJi[gradeIndex + 1] - ChouJiangDengJi[gradeIndex]));
        }

        /// <summary>
        /// Minutes between store discount refreshes, shortened by the Store_RefreTime mark.
        /// </summary>
        public static int Remand_Refre_Store => 360 - OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Store_RefreTime);
        /// <summary>
        /// Appends four fixed records without clearing the list, and creates the list first when it
        /// is null.
        /// </summary>
        public void InitialZheKou()
        {
            if(store_ZheKou_RecordsList == null)
            {
                store_ZheKou_RecordsList = new List<Store_ZheKou_Record>();
            }
            store_ZheKou_RecordsList.Add(new Store_ZheKou_Record(1, 666, 4));
            store_ZheKou_RecordsList.Add(new Store_ZheKou_Record(2, 666, 4));
            store_ZheKou_RecordsList.Add(new Store_ZheKou_Record(18, 188, 4));
            store_ZheKou_RecordsList.Add(new Store_ZheKou_Record(19, 10, 4));
        }
        /// <summary>
        /// Builds four records with distinct prop IDs, drawing again through i-- when an ID
        /// repeats. The pools in PropHelper.StoreProp for these types must hold at least four
        /// distinct IDs between them, or the loop never ends. Non-Mat types get 5 or 10 and Mat
        /// draws from MatNums.
        /// </summary>
        public void RefreStoreZheKou(bool Initail = false)
        {
            store_ZheKou_RecordsList.Clear();
            for (int i = 0; i < 4; i++)
            {
                var typeIndex = prop_TypesList.GetRandomObjectInList();
                var propID = PropHelper.StoreProp[typeIndex].PropId.GetRandomObjectInList();
                if (CheckContainZheKou(propID))
                {
                    i--;
                    continue;
                }
                int num;
                if(typeIndex != Prop_Type.Mat)
                {
                     num = new List<int> { 5, 10 }.GetRandomObjectInList();
                }
                else
                {
                    num = MatNums.GetRandomObjectInList();
                }
                int Zhekou = GetZheKou();

                store_ZheKou_RecordsList.Add(new Store_ZheKou_Record(propID,num, Zhekou,Initail));
            }

        }

        /// <summary>
        /// UnityEngine.Random.Range with ints excludes the maximum, so the result runs from 4 minus
        /// the Store_Lower_ZheKou mark up to 8; a mark of 1 gives 3 to 8.
        /// </summary>
        private int GetZheKou()
        {
            return UnityEngine.Random.Range(4 - Mark_Manger.GetMakeCount(Mark_Enum.Store_Lower_ZheKou),9);
        }

        private bool CheckContainZheKou(int Prop)
        {
            foreach (var item in store_ZheKou_RecordsList)
            {
                if (item.PropRecorder.PropID == Prop)
                {
                    return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// Adding sets negative experience back to zero, turns a negative amount into long.MaxValue
        /// - 1, and applies the AddYuLingShi_EXP percentage, so 200 with a mark of 50 adds 300.
        /// Reducing subtracts the raw amount with no bonus and no floor. Both paths update the top
        /// asset panel.
        /// </summary>
        public void ChanYuLi(long value, bool Add_True_And_Reduce_False)
        {
            if (Add_True_And_Reduce_False)
            {
                if (YuLingExp < 0)
                {
                    YuLingExp = 0;
                }
                if (value < 0)
                {
                    value = long.MaxValue-1;
                }
                // Computed in float, so large amounts lose precision before they reach the double.
                float addi = 1f * value *  (100 + Mark_Manger.GetMakeCount(Mark_Enum.AddYuLingShi_EXP)) / 100f ;

                YuLingExp += addi;
                if (YuLingExp < 0)
                {
                    YuLingExp = 0;
                }
            }
            else
            {
                YuLingExp -= value;
            }

            FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UI.UIPanel_TopAssetPanel>().UpdataExp();

        }
        public long Remand_ToLevelUp_YuLingShi => CulLevel_Up_Remand();

        /// <summary>
        /// Cost for the current level: mer = level / 10 and good = level % 10 give 100 * mer * (mer
        /// + 1) + 20 * (mer + 1) * good. Level 1 costs 20, level 10 costs 200, level 15 costs 200 +
        /// 20 * 2 * 5 = 400, and level 0 or below costs 0.
        /// </summary>
        public long CulLevel_Up_Remand()
        {
            long merNow = CurYuLingShiLv;
            if (merNow <= 0)
            {
                return 0;
            }
            var mer = (merNow) / 10;
            var good = (merNow) % 10;
            return 100 * mer * (mer + 1) + 20 * (mer + 1) *good;
        }
        /// <summary>
        /// True only when the experience covers the cost and PinJing is false.
        /// </summary>
        public bool CheckLevelYuLingShi()
        {
            if ((YuLingExp >= CulLevel_Up_Remand()) && PinJing() is false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the experience covers the cost at a level that is a multiple of 10, such as 10
        /// or 20. There AutoLevelUp stops even with enough experience.
        /// </summary>
        public bool PinJing()
        {
            return (YuLingExp >= CulLevel_Up_Remand()) && ((CurYuLingShiLv % 10) == 0);
        }
        public void AutoLevelUp()
        {
            while (CheckLevelYuLingShi())
            {
                ShowAddition();
            }
        }
        /// <summary>
        /// Adds four battle-property effects worth the old level times 250 to character 1, so level
        /// 7 gives 1750 each. The cost is deducted before the level rises because
        /// CulLevel_Up_Remand reads the current level. The closing ChanYuLi(0, true) sets a
        /// negative balance back to zero and updates the top panel.
        /// </summary>
        public void ShowAddition()
        {
            List<EffectRecoder> reCords = new List<EffectRecoder>();
            reCords.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 2, CurYuLingShiLv * 250, 0, false));
            reCords.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 0, CurYuLingShiLv * 250, 0, false));
            reCords.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 1, CurYuLingShiLv * 250, 0, false));
            reCords.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 15, CurYuLingShiLv * 250, 0, false));
            foreach (var item in reCords)
            {
                item.GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1], item);
            }

            ChanYuLi(CulLevel_Up_Remand(), false);
            CurYuLingShiLv += 1;
            FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_LevelUp_Player>().EnterThisPanel(reCords);
            ChanYuLi(0, true);
        }

        public static int Remand_Refre_Task => 240;

        /// <summary>
        /// Repeats passes, re-querying through GetTask, which also prunes finished tasks, until no
        /// auto-finishable task remains. Each FinishAuto result is merged into the local list,
        /// which shadows the inventory field of the same name. Passes end only if FinishAuto makes
        /// a task finished or no longer able to auto-finish.
        /// </summary>
        public List<PropRecorder> FinishAllTask()
        {
            var List = GetTask().FindAll(a => a.CheckCanAuto());
            if (List == null)
            {
                List = new List<SyviTec.TaskSystem.TaskRecord>();
            }

            List<PropRecorder> propRecordersList = new List<PropRecorder>();
            while (true)
            {
                if (OverAllData_Controller.PlayerSetting_OnGame.DontGetHuiShouTask)
                {
                    // Recycle tasks are left out of every pass.
                    List.RemoveAll( a=>a.GetData.Task_Detail == SyviTec.TaskSystem.Task_Detail.HuiShou);
                }
                if (List.Count < 1)
                {
                    break;
                }
                foreach (var item in List)
                {
                   var p = item.FinishAuto();
                    PropHelper.ChangePropInPropList(propRecordersList, p.PropID, p.Nums);
                }
                List = GetTask().FindAll(a => a.CheckCanAuto());
            }
            return propRecordersList;

        }
        /// <summary>
        /// Re-opens DuiHuan tasks; GetTask never prunes those when finished, so they stay in the
        /// list to be reset here.
        /// </summary>
        private void RefreshTask()
        {
            TimerCul_RefreshTask = 0;
            foreach (var item in GetTask())
            {
                if (item.GetData.taskType == SyviTec.TaskSystem.TaskType.Task_DuiHuan)
                {
                    item.Finish = false;
                }
            }

        }
        /// <summary>
        /// Prunes in place, then returns the live list: records whose ID left Task_Dic go, and so
        /// do finished tasks other than DuiHuan ones.
        /// </summary>
        public List<SyviTec.TaskSystem.TaskRecord> GetTask()
        {
            tasksList.RemoveAll(a => !OverAllData_Controller.Task_Dic.ContainsKey(a.TaskID));
            tasksList.RemoveAll(a => a.Finish && a.GetData.taskType != SyviTec.TaskSystem.TaskType.Task_DuiHuan);
            return tasksList;
        }
        /// <summary>
        /// Adds only IDs defined in Task_Dic and does not check for duplicates.
        /// </summary>
        public void AddTask(int ID)
        {
            if (OverAllData_Controller.Task_Dic.ContainsKey(ID))
            {
                tasksList.Add(new SyviTec.TaskSystem.TaskRecord(ID));
            }
        }
        private void AddTask(params int[] IDlist)
        {
            for (int i = 0; i < IDlist.Length; i++)
            {
                AddTask(IDlist[i]);
            }
        }
        /// <summary>
        /// Returns the current value and then increments it.
        /// </summary>
        public int GetTaskID()
        {
          var repaired =  Task_ID++;
            return repaired;
        }
        /// <summary>
        /// Both the stored code and the target pass through ToolClass.TrimAndLowerABC before
        /// comparison, so codes that differ only in what it strips match.
        /// </summary>
        public bool DuiHuanMaHadUse(string target)
        {
            foreach (var item in DuiHuanMa)
            {
                if(ToolClass.TrimAndLowerABC( item) == ToolClass.TrimAndLowerABC(target))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Stores the normalized form and skips one already present.
        /// </summary>
        public void AddDuiHuanMa(string target)
        {
            if (!DuiHuanMa.Contains(ToolClass.TrimAndLowerABC(target)))
            {
                DuiHuanMa.Add(ToolClass.TrimAndLowerABC(target));
            }
           
        }
        public static int JingJiChang_Refre => 240 * 2;
        public static int Auto_JingJi_Refre => 25;
        /// <summary>
        /// Character 1's rank picks the mail record: 10 or better uses kind 1, 1 and anything worse
        /// uses 1, 2. Rank 1 also unlocks achievement AC9.
        /// </summary>
        private void GetJingJiReward()
        {
            var cur = SyviTec.JingJiSystem.JingJiHelper.JingJi_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]);
            var prop = SyviTec.JingJiSystem.JingJiHelper.JingJi_GetReward();
            if (cur <= 10)
            {
                YouJianManager.AddJingJiBattleRecord(new YouJianData_Record(1, 1, cur, new PropRecorder[] { prop }));
            }
            else
            {
                YouJianManager.AddJingJiBattleRecord(new YouJianData_Record(1, 2, cur, new PropRecorder[] { prop }));
            }
            if (cur == 1)
            {
                ACUnLockSteam.UnlockAchievement("AC9");
            }
        }
        public void AutoJingJi()
        {
            SyviTec.JingJiSystem.JingJiHelper.AutoJingJi();
        }

        public int Time_RefreXuanShang_Remand => 360;

        public float Time_DianKaRefre_Remand => 1 * 60 ;
        public SyviTec.KeJinSystem.DianKaSellManager GetDianKaManger()
        {
            if (DianKaSellManager == null)
            {
                DianKaSellManager = new SyviTec.KeJinSystem.DianKaSellManager();
            }
            return DianKaSellManager;
        }

        public SyviTec.KeJinSystem.ZhenYingZhenDou_Manager GetZhengDouData()
        {
            if(zhenYingZhenDou_Manager == null)
            {
                zhenYingZhenDou_Manager = new SyviTec.KeJinSystem.ZhenYingZhenDou_Manager();  
            }
            return zhenYingZhenDou_Manager;
        }

        /// <summary>
        /// Removes the cost for VIPLv + 1 with no check here, so callers must confirm it is held;
        /// then raises the level and passes it to VIPHelper.SetValue.
        /// </summary>
        public void LevelUpVIP()
        {
            var cur = SyviTec.KeJinSystem.VIPHelper.GetLevelUpRemandProp(VIPLv + 1);
            ChangeProp(cur, false);
            VIPLv += 1;
            SyviTec.KeJinSystem.VIPHelper.SetValue(VIPLv);
        }

        /// <summary>
        /// Calls Initial on every access while Open stays false, not only when the manager is new.
        /// </summary>
        public SyviTec.KeJinSystem.XunBaoManager GetXunBaoManager()
        {
            if(XunBaoManager == null)
            {
                XunBaoManager = new SyviTec.KeJinSystem.XunBaoManager();
            }
            if(XunBaoManager.Open == false)
            {
                XunBaoManager.Initial();
            }
            return XunBaoManager;

        }
        /// <summary>
        /// A new manager is returned without the pass. On an existing manager's first access, each
        /// effect with Params_1 equal to 3 gets Bool_Value true and is triggered again on character
        /// 1, and the flag then stops any repeat. A manager created here gets the pass on its next
        /// access.
        /// </summary>
        public ShenBingManger GetShenBingManger()
        {
            if(shenBingManger == null)
            {
                shenBingManger = new ShenBingManger();
            }
            else
            {
                if(FixShenBingSpeed == false)
                {
                    for (int i = 0; i < shenBingManger.shenBingRecordersList.Count; i++)
                    {
                        for (int j = 0; j < shenBingManger.shenBingRecordersList[i].effectRecoders.Count; j++)
                        {
                            if (shenBingManger.shenBingRecordersList[i].effectRecoders[j].Params_1 == 3)
                            {
                                shenBingManger.shenBingRecordersList[i].effectRecoders[j].Bool_Value =true;
                                shenBingManger.shenBingRecordersList[i].effectRecoders[j].GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1], shenBingManger.shenBingRecordersList[i].effectRecoders[j]);
                            }
                        }
                    }
                    FixShenBingSpeed = true;
                }
            }
            return shenBingManger;

        }

        /// <summary>
        /// Builds the manager on first access; AddTimer ticks it only after this or another
        /// assignment has made it non-null.
        /// </summary>
        public ShiLian_Manger GetShiLianManager()
        {
            if (ShiLian_Manger == null)
            {
                ShiLian_Manger = new ShiLian_Manger();
            }
            return ShiLian_Manger;
        }

        public MingShang_Manager GetMingShangManger()
        {
            if(MingShang_Manager == null)
            {
                MingShang_Manager = new MingShang_Manager();
            }
            return MingShang_Manager;
        }

        /// <summary>
        /// Builds the wing manager on first access; the constructor leaves it null.
        /// </summary>
        public WingManager GetWingData()
        {
            if(wingManager == null)
            {
                wingManager = new WingManager();
            }
            return wingManager;
        }

        public ZhongJuManager GetZhongJu()
        {
            if(zhongJuManager == null)
            {
                zhongJuManager = new ZhongJuManager();  
            }
            return zhongJuManager;
        }
    }

}
