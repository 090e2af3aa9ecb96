/*
 * Top bar showing power, YuLi and money, the level and experience bar with its break-through and
 * level-up buttons, remaining double battle speed time and the current battle description. Refresh
 * copies values from OverAllData_Controller into fields, then to labels, and rewrites the battle
 * text. UpdataExp handles the level area separately, and Initial wires the button clicks.
 */
using FrameWorkHelper;
using System;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
namespace SyviTec.UI
{
    public class UIPanel_TopAssetPanel : UIWindows, IRefreInterface
    {
        public UILabel ZhanLi;
        public UILabel YuLi;
        public UILabel Money;
        private BigInteger targetValue_ZhanLi;
        private BigInteger targetValue_YuLi;
        private BigInteger targetValue_Money;
        [Header("等级")]
        [SerializeField] private UIFrame_Sprite_Fill uIFrame_Sprite_Fill;
        [SerializeField] private UILabel Level;
        [SerializeField] private UILabel Exp;
        [SerializeField] private GameObject TuPo_Not;
        [SerializeField] private GameObject TuPo;
        [SerializeField] private GameObject ShengJi;
        [SerializeField] private GameObject XitongBUtton;
        [Header("当前战斗")]
        [SerializeField] private UILabel BattleShow;
        [SerializeField] private GameObject DoubleBattleSpeed_GO;
        [SerializeField] private UILabel RemandTime_DoubleBattle;
        private void ReFineValue()
        {
            // Without a character under key 1, the previous power value is kept and shown again.
            if (OverAllData_Controller.Cha_Dic.ContainsKey(1))
            {
                targetValue_ZhanLi = OverAllData_Controller.Cha_Dic[1].GetZhanLi();
            }
            targetValue_YuLi = OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.YuLi);
            targetValue_Money = OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money);
        }
        private void UpdateUI()
        {
            ZhanLi.text = ToolClass.TranslateNumsToSuoXie(targetValue_ZhanLi);
            YuLi.text = ToolClass.TranslateNumsToSuoXie(targetValue_YuLi);
            Money.text = ToolClass.TranslateNumsToSuoXie(targetValue_Money);
        }
        /// <summary>
        /// Each click handler is assigned, not added, so running Initial again does not stack
        /// handlers.
        /// </summary>
        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(TuPo.gameObject).onClick = go =>
            {
                // Passes the level divided by 10, e.g. level 57 opens with 5.
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_LevelUp_TuPo>().EnterThisPanel(OverAllData_Controller.GameRecorder.CurYuLingShiLv / 10);
            };
            UIEventListener.Get(XitongBUtton.gameObject).onClick = go =>
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Setting>().EnterThisPanel(true);
            };
            UIEventListener.Get(ShengJi.gameObject).onClick = go =>
            {
                LevelUp();
            };
        }
        private void LevelUp()
        {
            // Holding Left Control while clicking calls AutoLevelUp instead of ShowAddition.
            if (Input.GetKey(KeyCode.LeftControl))
            {
                OverAllData_Controller.GameRecorder.AutoLevelUp();
                return;
            }
            OverAllData_Controller.GameRecorder.ShowAddition();
        }
        public void UpdataExp()
        {
            // Fill is experience over the next level's requirement, e.g. 250 of 1000 gives 0.25;
            // the float cast makes it a fractional division.
            float fillAmount = (float)OverAllData_Controller.GameRecorder.YuLingExp * 1f / OverAllData_Controller.GameRecorder.CulLevel_Up_Remand();
            uIFrame_Sprite_Fill.SetFillAmount(fillAmount);
            Level.text = string.Format("Lv.{0}·{1}", OverAllData_Controller.GameRecorder.CurYuLingShiLv, GetLevelName());
            BigInteger curExp = (BigInteger)OverAllData_Controller.GameRecorder.YuLingExp;
            Exp.text = ToolClass.TranslateNumsToSuoXie(curExp) + "/" + ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.GameRecorder.CulLevel_Up_Remand());
            TuPo.gameObject.SetActive(OverAllData_Controller.GameRecorder.PinJing());
            // ShengJi follows CheckLevelYuLingShi and TuPo follows PinJing independently, so both
            // can show at once.
            ShengJi.gameObject.SetActive(OverAllData_Controller.GameRecorder.CheckLevelYuLingShi());
            // activeInHierarchy also depends on parents, so while the panel is hidden both read
            // false and TuPo_Not is turned on.
            TuPo_Not.gameObject.SetActive(!TuPo.gameObject.activeInHierarchy && !ShengJi.gameObject.activeInHierarchy);
        }
        public string GetLevelName()
        {
            // Stages below 30 map one to one; from 30 they round down to tens and cap at 130.
            // Level 245 gives stage 24, 357 gives 30, 1500 gives 130.
            int levelStage = OverAllData_Controller.GameRecorder.CurYuLingShiLv / 10;
            if (levelStage >= 30)
            {
                levelStage = Math.Min(130, levelStage / 10 * 10);
            }
            return TextHelper.GetTureText(string.Format("Level_Name_{0}", levelStage));
        }
        public void Refresh()
        {
            // Order matters: UpdateUI only writes the fields ReFineValue just set.
            ReFineValue();
            UpdateUI();
            RefreShBattleShow();
        }
        private void RefreShBattleShow()
        {
            if (OverAllData_Controller.GameRecorder.DoubleBattleSpeed_Time_Totaly > 0)
            {
                DoubleBattleSpeed_GO.gameObject.SetActive(true);
                // Remaining seconds are the total times 60 minus elapsed whole seconds; total 30
                // and elapsed 125.7 give 1800 minus 125, which is 1675.
                RemandTime_DoubleBattle.text = ToolClass.ConvertSecondsToHMS(OverAllData_Controller.GameRecorder.DoubleBattleSpeed_Time_Totaly * 60 - (int)OverAllData_Controller.GameRecorder.DoubleBattleSpeed_Cul);
            }
            else
            {
                DoubleBattleSpeed_GO.gameObject.SetActive(false);
            }
            BattleManagerCenter battleManager = MonoSingleton<BattleManagerCenter>.Instance;
            // Outside battle the battle label keeps its previous text.
            if (!battleManager.Battle_ing)
            {
                return;
            }
            // Battle types without a case leave BattleShow unchanged.
            switch (battleManager._battleTargetType)
            {
                case BattleTargetType.Map:
                    // Map battles show the map name from the current lineup's map data.
                    BattleShow.text = string.Format(TextHelper.GetTureText("BattleTypeMap"), battleManager.BattleScenes.ZhenRong.GetMapData.Map_Name);
                    break;
                case BattleTargetType.JingJi:
                    // The opponent text is written only when an NPC target exists; otherwise the
                    // label keeps its old text.
                    if (battleManager.NPC_Target != null)
                    {
                        BattleShow.text = string.Format(TextHelper.GetTureText("BattleTypeJingJi"), OverAllData_Controller.Cha_Dic[1].StringName, battleManager.NPC_Target.StringName, battleManager.Battle_Action_Manager.Round);
                    }
                    break;
                case BattleTargetType.XuanShang:
                    // This case checks NPC_Target but prints the boss name and round.
                    if (battleManager.NPC_Target != null)
                    {
                        BattleShow.text = string.Format(TextHelper.GetTureText("BattleTypeXuanShang"), battleManager.Cur_Boos.NameS, battleManager.Battle_Action_Manager.Round);
                    }
                    break;
                case BattleTargetType.WorldBoss:
                    if (battleManager.NPC_Target != null)
                    {
                        BattleShow.text = string.Format(TextHelper.GetTureText("BattleTypeWorldBoss"), battleManager.Cur_Boos.NameS, battleManager.Battle_Action_Manager.Round);
                    }
                    break;
                case BattleTargetType.ShiLian:
                    // Shows Cur_CengShu from the ShiLian manager and the round.
                    BattleShow.text = string.Format(TextHelper.GetTureText("BattleTypeShiLian"), OverAllData_Controller.GameRecorder.GetShiLianManager().Cur_CengShu, battleManager.Battle_Action_Manager.Round);
                    break;
                case BattleTargetType.Ending:
                    BattleShow.text = string.Format(TextHelper.GetTureText("BattleTypeEnding"), OverAllData_Controller.GameRecorder.GetZhongJu().CurZhongJuIndex, battleManager.Battle_Action_Manager.Round);
                    break;
            }
        }
    }
}
