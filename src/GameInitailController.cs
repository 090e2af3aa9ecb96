/*
 * Sets up the game scene and runs its periodic background work. Start calls Initail to open
 * panels, prepare BattleScenes and set Time.timeScale, then calls Trriger on each TongGuanReward
 * entry. OnEnable starts five endless coroutines. Each ticks every 0.5 real seconds and acts once
 * its own counter passes a threshold: the timed save, the hourly rotating save, achievement
 * checks, GetAllProp on every map, and auto-equip with RongLian. All of them read and write the
 * static state in OverAllData_Controller, and the Saving flag keeps a timed save from starting
 * while another is running. OnDisable stops them all, but their counters are fields and keep their
 * values when the component is enabled again.
 */
using FrameWorkHelper;

using System;
using System.Collections;
using System.Collections.Generic;

using UI.FrameWork;

using UnityEngine;

using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;
using SyviTec.JieSuanSystem;
using SyviTec.PropSystem;
using SyviTec.TaskSystem;
using SyviTec.UI;

namespace SyviTec
{
    public class GameInitailController : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake with no check, so it points to the most recently awakened instance;
        /// AutoRefreAndRongLianEquip calls RefreEquip through it rather than through this.
        /// </summary>
        public static GameInitailController Instance;
        [SerializeField] private BattleScenes BattleScenes;
        /// <summary>
        /// Overlay that Update shows on the Tab shortcut and GuaJi_ReturnButton hides again; Awake
        /// starts it hidden.
        /// </summary>
        [SerializeField] private GameObject GuaJi;
        [SerializeField] private GameObject GuaJi_ReturnButton;

        private void Awake()
        {
            Instance = this;
            // Undoes the Tab shortcut in Update: it calls ReBackPingMu on the player settings and
            // then hides the overlay.
            UIEventListener.Get(GuaJi_ReturnButton.gameObject).onClick = (a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.ReBackPingMu();
                GuaJi.gameObject.SetActive(false);
            };

            GuaJi.gameObject.SetActive(false);
        }

        private void Start()
        {
            Initail();
            // Runs after Initail, so the panels are open and the battle for the map has already
            // been entered when each entry's Trriger is called.
            foreach (var a in ConfigDataControllerCenter.Instance.TongGuanReward_Data_Config.tongGuanReward_DatasList)
            {
                ///临时触发器
                ///
                a.Trriger();
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().RefreWingShow();
        }

        /// <summary>
        /// Public and can be called again. The order is panels first, then BattleScenes, the
        /// new-game extras and the map battle. Time.timeScale is always overwritten, so calling it
        /// again discards any speed change made in between.
        /// </summary>
        public void Initail()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().EnterThisPanel();
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_TopAssetPanel>().UpdataExp();
            BattleScenes.Initail();
            // Only a new game runs AutoXuanShangForInital and opens the talk panel with argument
            // 1; a loaded game skips both.
            if (OverAllData_Controller.EnterGameType == EnterGameType.NewGame)
            {
                JingJiHelper.AutoXuanShangForInital();
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Talk>().EnterThisPanel(1);
            }

            MonoSingleton<BattleManagerCenter>.Instance.EnterBattleForMap();
            // Any positive DoubleBattleSpeed_Time_Totaly doubles game speed, and zero or below
            // restores 1. The timers in this class wait with WaitForSecondsRealtime, so they keep
            // the same pace at either scale.
            if (OverAllData_Controller.GameRecorder.DoubleBattleSpeed_Time_Totaly > 0)
            {
                Time.timeScale = 2;
            }
            else { Time.timeScale = 1; }

            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BattleInfo>().LoadJiBan();
        }

        private void Update()
        {
            // Needs both the LaoBanJian setting and a Tab press in this frame; it then shows the
            // overlay and calls SetResolution(192, 108, false) on ResolutionManager.
            if (OverAllData_Controller.PlayerSetting_OnGame.LaoBanJian && Input.GetKeyDown(KeyCode.Tab))
            {
                GuaJi.gameObject.SetActive(true);
                MonoSingleton<ResolutionManager>.Instance.SetResolution(192, 108, false);
            }
        }

        private void OnEnable()
        {
            // Each coroutine loops until OnDisable, so disabling and re-enabling the object
            // restarts all five from their loop start with the counters unchanged.
            StartCoroutine(CulTimeToSave());
            StartCoroutine(CheckACZ());
            StartCoroutine(SaoDangAutoGet());
            StartCoroutine(AutoRongLian());
            StartCoroutine(AutoSave());
        }

        private void OnDisable()
        {
            // Also stops any AC or SaveData run that is still held, not just the five loops.
            StopAllCoroutines();
        }

        /// <summary>
        /// Real seconds counted toward the next timed save; it advances only while saving is
        /// allowed, so a pause keeps the progress made so far.
        /// </summary>
        private float Timecul = 0;
        /// <summary>
        /// Real seconds toward the hourly save; it counts regardless of any setting.
        /// </summary>
        private float Time_AutoSave;

        private IEnumerator CulTimeToSave()
        {
            while (true)
            {
                ///清零时间
                if (!Saving && OverAllData_Controller.PlayerSetting_OnGame.SaveAuto && !StopSave)
                {
                    Timecul += 0.5f;
                    if (Timecul > 60)
                    {
                        Save();
                        Timecul = 0;
                    }
                }
                yield return new WaitForSecondsRealtime(0.5f);
            }
        }

        private IEnumerator AutoSave()
        {
            //每个小时来一次
            while (true)
            {
                // No settings are checked here; the counter passes 3600 on tick 7201.
                Time_AutoSave += 0.5f;
                if (Time_AutoSave > 3600)
                {
                    // Keeps the slot in the range 11 to 20. A stored value above 20 wraps to 11,
                    // and one below 11 is raised to 11. Example: a stored 20 saves to slot 20 and
                    // stores 21, and the next hour wraps 21 to 11, so ten slots rotate.
                    int Index = OverAllData_Controller.GameRecorder.SaveIndex_Auto;
                    if (Index > 20)
                    {
                        Index = 11;
                    }
                    if (Index < 11)
                    {
                        Index = 11;
                    }
                    if (Index > 20)
                    {
                        Index = 20;
                    }

                    // Waits 3 real seconds before writing; the counter stays above 3600 during the
                    // wait and is cleared only after the save.
                    yield return new WaitForSecondsRealtime(3f);
                    try
                    {
                        SaveByIndex(Index);
                    }
                    catch (Exception)
                    {
                        Debug.Log("自动保存错误");
                        throw;
                    }
                    Time_AutoSave = 0;
                    // Advanced after the write, so the GameRecorder just saved still holds the
                    // slot it went into.
                    OverAllData_Controller.GameRecorder.SaveIndex_Auto = Index + 1;
                }
                yield return new WaitForSecondsRealtime(0.5f);
            }
        }

        /// <summary>
        /// Returns once SaveData has been started. SaveData contains no yield return, so the whole
        /// write finishes inside StartCoroutine before this returns.
        /// </summary>
        public void Save()
        {
            StartCoroutine(SaveData());
        }

        /// <summary>
        /// True from the start of SaveData until the finally block of SaveByIndex; while set,
        /// SaveData returns without writing and CulTimeToSave stops counting.
        /// </summary>
        public bool Saving;
        /// <summary>
        /// Read only by CulTimeToSave to pause timed saving; the hourly AutoSave ignores it.
        /// </summary>
        public bool StopSave;

        private IEnumerator SaveData()
        {
            if (Saving)
            {
                yield break;
            }
            Saving = true;
            int SaveIndex = OverAllData_Controller.SaveIndex;
            SaveByIndex(SaveIndex);
            yield break;
        }

        /// <summary>
        /// Writes seven files into slot Index: the GetGameRecord strings, then lists copied from
        /// the character, SyviTec, map, task and prop dictionaries, plus a one-item list holding
        /// GameRecorder. The first exception is logged and skips the writes after it. The finally
        /// block clears Saving in every case, including when the call comes from AutoSave, which
        /// never set it.
        /// </summary>
        private void SaveByIndex(int Index)
        {
            try
            {
                //保存玩家存档信息
                ConfigurationReader.SaveStringDataTofile(Index, GetGameRecord(), "SaveInfo.Save");

                //保存角色信息
                ConfigurationReader.SaveDataTofile(Index, new List<Character_NPC>(OverAllData_Controller.Cha_Dic.Values), "Cha_Data.Save");
                ConfigurationReader.SaveDataTofile(Index, new List<Character_SyviTec>(OverAllData_Controller.SyviTec_Dic.Values), "SyviTec_Data.Save");
                //保存地图信息
                ConfigurationReader.SaveDataTofile(Index, new List<MapRecorder>(OverAllData_Controller.MapDic.Values), "Map_Data.Save");
                //保存游戏记录信息
                ConfigurationReader.SaveDataTofile(Index, new List<GameRecorder>() { OverAllData_Controller.GameRecorder }, "Game_RecordData.Save");
                //保存任务信息
                ConfigurationReader.SaveDataTofile(Index, new List<TaskData>(OverAllData_Controller.Task_Dic.Values), "Task_Data.Save");
                ConfigurationReader.SaveDataTofile(Index, new List<Prop>(OverAllData_Controller.Prop_Dic.Values), "Prop_Data.Save");
            }
            catch (Exception)
            {
                Debug.Log("保存数据出错");
            }
            finally
            {
                Saving = false;
            }
        }

        /// <summary>
        /// Builds three key=value lines: character 1's StringName, its ZhanLi shortened by
        /// TranslateNumsToSuoXie, and the local time. Cha_Dic must contain key 1, or the indexer
        /// throws and SaveByIndex logs the error.
        /// </summary>
        public List<string> GetGameRecord()
        {
            List<string> strings = new List<string>();
            strings.Add("NPCName=" + OverAllData_Controller.Cha_Dic[1].StringName);
            strings.Add("ZhanLi=" + ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.Cha_Dic[1].GetZhanLi()));
            strings.Add("SaveTime=" + DateTime.Now.ToString("yyyy/M/d-HH:mm"));
            return strings;
        }

        /// <summary>
        /// Seconds since the last scheduled AC run; it counts regardless of settings.
        /// </summary>
        private float TimeculAC = 0;
        /// <summary>
        /// Handle of the latest AC run, kept so it can be stopped before the next one starts.
        /// </summary>
        private Coroutine AcOK;

        /// <summary>
        /// Runs AC once at start, then again each time the counter passes 60, which is every 60.5
        /// real seconds.
        /// </summary>
        private IEnumerator CheckACZ()
        {
            //判断是否可以解锁成就
            AcOK = StartCoroutine(AC());
            while (true)
            {
                //清零时间
                TimeculAC += 0.5f;
                if (TimeculAC > 60)
                {
                    if (AcOK != null)
                    {
                        StopCoroutine(AcOK);
                    }
                    AcOK = StartCoroutine(AC());
                    TimeculAC = 0;
                }
                yield return new WaitForSecondsRealtime(0.5f);
            }
        }

        /// <summary>
        /// Each condition is checked on its own, and a met condition requests its unlock again on
        /// every pass. The ZhanLi tests are strict: exactly 10^7 does not unlock AC12, while 2×10^9
        /// unlocks AC12, AC13 and AC14. The first exception is logged and skips the remaining
        /// checks until the next pass.
        /// </summary>
        public IEnumerator AC()
        {
            try
            {
                // The Task_Make_Equip_Count mark uses at least 1000, while the map round checks
                // below need more than 1000, or more than 10000 for map 5.
                if (OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_Make_Equip_Count) >= 1000)
                {
                    ACUnLockSteam.UnlockAchievement("AC2");
                }
                if (OverAllData_Controller.GetMapRecorder(1).CurRound > 1000)
                {
                    ACUnLockSteam.UnlockAchievement("AC3");
                }
                if (OverAllData_Controller.GetMapRecorder(2).CurRound > 1000)
                {
                    ACUnLockSteam.UnlockAchievement("AC4");
                }
                if (OverAllData_Controller.GetMapRecorder(3).CurRound > 1000)
                {
                    ACUnLockSteam.UnlockAchievement("AC5");
                }
                if (OverAllData_Controller.GetMapRecorder(4).CurRound > 1000)
                {
                    ACUnLockSteam.UnlockAchievement("AC6");
                }
                if (OverAllData_Controller.GetMapRecorder(5).CurRound > 10000)
                {
                    ACUnLockSteam.UnlockAchievement("AC7");
                }
                if (TaskHelper.JieSuoZhenFaCount() > 8)
                {
                    ACUnLockSteam.UnlockAchievement("AC8");
                }
                // GetZhanLi is evaluated again for each threshold and compared as a BigInteger.
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 7))
                {
                    ACUnLockSteam.UnlockAchievement("AC12");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 8))
                {
                    ACUnLockSteam.UnlockAchievement("AC13");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 9))
                {
                    ACUnLockSteam.UnlockAchievement("AC14");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 10))
                {
                    ACUnLockSteam.UnlockAchievement("AC15");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 14))
                {
                    ACUnLockSteam.UnlockAchievement("AC16");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 18))
                {
                    ACUnLockSteam.UnlockAchievement("AC17");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 22))
                {
                    ACUnLockSteam.UnlockAchievement("AC18");
                }
                if (OverAllData_Controller.Cha_Dic[1].GetZhanLi() > System.Numerics.BigInteger.Pow(10, 26))
                {
                    ACUnLockSteam.UnlockAchievement("AC19");
                }
                if (CulShenBing()) { ACUnLockSteam.UnlockAchievement("AC26"); }
                if (CulZhuanZhi()) { ACUnLockSteam.UnlockAchievement("AC28"); }
                if (CulShenShou()) { ACUnLockSteam.UnlockAchievement("AC29"); }
                if (OverAllData_Controller.GameRecorder.VIPLv >= 10)
                {
                    ACUnLockSteam.UnlockAchievement("AC30");
                }
            }
            catch (Exception)
            {
                Debug.Log("计算成就出错");
                yield break;
            }
        }

        /// <summary>
        /// True as soon as any ShenBing recorder has MaxLv above 1; an empty list gives false.
        /// </summary>
        private bool CulShenBing()
        {
            foreach (var a in OverAllData_Controller.GameRecorder.GetShenBingManger().shenBingRecordersList)
            {
                if (a.MaxLv > 1) { return true; }
            }
            return false;
        }

        /// <summary>
        /// True once at least 5 of character 1's SyviTec have a ZhiYe other than None. Each listed
        /// ID must be a key in SyviTec_Dic, or the indexer throws.
        /// </summary>
        private bool CulZhuanZhi()
        {
            List<SyviTecRecord> syviTecRecords = OverAllData_Controller.Cha_Dic[1].SyviTecID;
            int Count = 0;
            foreach (var a in syviTecRecords)
            {
                if (OverAllData_Controller.SyviTec_Dic[a.SyviTec_Cha_ID].GetZhuanZhi().CurZhiYe != ZhiYe.None)
                {
                    Count++;
                    if (Count >= 5) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// True only when every map's MaxRound is above 10000, so a single map at exactly 10000
        /// gives false; an empty MapDic gives true.
        /// </summary>
        private bool CulShenShou()
        {
            foreach (var a in OverAllData_Controller.MapDic.Values)
            {
                if (a.MaxRound <= 10000) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Counts only while AutoGetSaoDangProp is on and keeps its value while that setting is
        /// off.
        /// </summary>
        private float SaoDangTime;

        private IEnumerator SaoDangAutoGet()
        {
            while (true)
            {
                if (OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp)
                {
                    SaoDangTime += 0.5f;
                    if (SaoDangTime > 60)
                    {
                        GetSaoDangShouYi();
                        SaoDangTime = 0;
                    }
                }
                yield return new WaitForSecondsRealtime(0.5f);
            }
        }

        /// <summary>
        /// Calls GetAllProp on each map. An exception silently ends the pass, so the maps after the
        /// failing one wait until the next pass.
        /// </summary>
        private void GetSaoDangShouYi()
        {
            try
            {
                foreach (var a in OverAllData_Controller.MapDic.Values)
                {
                    a.GetAllProp();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts on every tick whatever the settings; AutoRefreAndRongLianEquip also resets it.
        /// </summary>
        private float RongLianTime = 0;

        private IEnumerator AutoRongLian()
        {
            while (true)
            {
                //临时加自动更新装备
                ///清零时间
                RongLianTime += 0.5f;
                if (RongLianTime > 60)
                {
                    // RefreEquip runs before PiLiangRongLian, so the RongLian list is built after
                    // any equipment change.
                    if (OverAllData_Controller.PlayerSetting_OnGame.AutoRefreProp)
                    {
                        RefreEquip();
                    }
                    if (OverAllData_Controller.PlayerSetting_OnGame.AutoRongLian)
                    {
                        PiLiangRongLian();
                    }
                    // Errors from refreshing the panels are swallowed, and the counter is still
                    // reset below.
                    try
                    {
                        if (MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_RongLian>().gameObject.activeInHierarchy)
                        {
                            MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_RongLian>().RefreshThisPanel();
                        }
                        if (MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_StrengthEquip>().gameObject.activeInHierarchy)
                        {
                            MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_StrengthEquip>().EnterThisPanal();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    RongLianTime = 0;
                }

                yield return new WaitForSecondsRealtime(0.5f);
            }
        }

        /// <summary>
        /// Manual variant. It sends every equipment record in propRecordersList to RongLianEuip
        /// instead of the GetPropAutoRongLian list, and resetting RongLianTime pushes the next
        /// periodic pass a full minute away.
        /// </summary>
        public void AutoRefreAndRongLianEquip()
        {
            //必须要管理背包才能  自动熔炼和自动刷新
            Instance.RefreEquip();
            try
            {
                // The ContainsKey test drops records whose PropID is not in Prop_Dic before
                // GetProp is called on them.
                List<PropRecorder> Record = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(a => OverAllData_Controller.Prop_Dic.ContainsKey(a.PropID) && OverAllData_Controller.GetProp(a.PropID).Prop_Type == Prop_Type.Equi);
                List<int> PropID = new List<int>();
                foreach (var a in Record)
                {
                    PropID.Add(a.PropID);
                }
                // The panels are refreshed only when at least one ID was sent.
                if (PropID.Count > 0)
                {
                    PropHelper.RongLianEuip(PropID);

                    if (MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_RongLian>().gameObject.activeInHierarchy)
                    {
                        MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_RongLian>().RefreshThisPanel();
                    }
                    if (MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_StrengthEquip>().gameObject.activeInHierarchy)
                    {
                        MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_StrengthEquip>().EnterThisPanal();
                    }
                }
            }
            catch (Exception)
            {
            }

            RongLianTime = 0;
        }

        private void PiLiangRongLian()
        {
            try
            {
                // An empty list returns early, so RongLianEuip never receives an empty list from
                // here.
                List<int> CanResovleClothes = OverAllData_Controller.GameRecorder.GetPropAutoRongLian();
                if (CanResovleClothes.Count < 1)
                {
                    return;
                }

                PropHelper.RongLianEuip(CanResovleClothes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Equips character 1 slot by slot with the best equipment found in the records. An empty
        /// slot takes the best item directly; a filled slot switches only when the worn item's
        /// ConPareEqui accepts the candidate. Any exception is logged and skips the remaining
        /// slots.
        /// </summary>
        public void RefreEquip()
        {
            //遍历装备品质
            //先判断装备槽中有没有 没有就直接装备 有的话判断装备强弱  装备中有没有该部位的 有就判断更强 没有就直接装备
            try
            {
                // Built once and reused for every EquipType.
                List<PropRecorder> Record = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(a => OverAllData_Controller.GetProp(a.PropID).Prop_Type == Prop_Type.Equi);
                //先补足部位；
                foreach (EquipType equipType in Enum.GetValues(typeof(EquipType)))
                {
                    List<Prop_Equipment> CanEquip = new List<Prop_Equipment>();//这里装有所有该部位的装备
                    foreach (var a in Record)
                    {
                        Prop_Equipment prop_Equipment = OverAllData_Controller.GetProp<Prop_Equipment>(a.PropID);
                        if (prop_Equipment != null)
                        {
                            if (prop_Equipment.EquipType == equipType)
                            {
                                CanEquip.Add(prop_Equipment);
                            }
                        }
                    }

                    if (CanEquip.Count < 1) { continue; }
                    // BestOne is replaced by a whenever BestOne.ConPareEqui(a) is true. Example:
                    // for [A, B, C], if A.ConPareEqui(B) is true and B.ConPareEqui(C) is false, B
                    // is kept.
                    Prop_Equipment BestOne = CanEquip[0];
                    foreach (var a in CanEquip)
                    {
                        if (a != BestOne)
                        {
                            if (BestOne.ConPareEqui(a))
                            {
                                BestOne = a;
                            }
                        }
                    }

                    // A result of 0 means the slot is empty.
                    int Equied = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquip(equipType);
                    if (Equied == 0)
                    {
                        OverAllData_Controller.Cha_Dic[1].EquipManager.LoadEqui(BestOne.ID, OverAllData_Controller.Cha_Dic[1]);
                    }
                    else
                    {
                        var ChuanDaiEqui = OverAllData_Controller.GetProp<Prop_Equipment>(Equied);
                        // If the worn ID does not resolve to a Prop_Equipment, the slot is left as
                        // it is.
                        if (ChuanDaiEqui != null)
                        {
                            if (ChuanDaiEqui.ConPareEqui(BestOne))
                            {
                                OverAllData_Controller.Cha_Dic[1].EquipManager.LoadEqui(BestOne.ID, OverAllData_Controller.Cha_Dic[1]);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Debug.Log("出错");
            }
        }
    }
}
