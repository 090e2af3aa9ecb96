/*
 * Settings window with three volume sliders, five on/off options, screen mode, six resolutions and
 * two languages, plus two buttons shown only in some contexts. Initial wires each control to a
 * handler that writes the new value into OverAllData_Controller.PlayerSetting_OnGame or the sound
 * globals. The handler then redraws that group from the stored settings, so buttons show the
 * stored state and not their own click state. EnterThisPanel loads the current values and redraws
 * every group. Returning to the main scene asks for confirmation, then waits out or runs a save,
 * stops further saving, clears the battle flag and loads "ZhuJieMian".
 */
using FrameWorkHelper;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using SyviTec.BattleSystem;
using Resolution = FrameWorkHelper.Resolution;

using UnityEngine;
namespace SyviTec.UI
{
    public class UIPanel_Setting : UIWindows
    {
        [SerializeField]
        private UISlider BGM;
        [SerializeField]
        private UIFrame_Sprite_Fill BGM_Fill;
        [SerializeField]
        private UISlider YinXiao;
        [SerializeField]
        private UIFrame_Sprite_Fill YinXiao_Fill;
        [SerializeField]
        private UISlider BattleYinXiao;
        [SerializeField]
        private UIFrame_Sprite_Fill BattleYinXiao_Fill;
        [SerializeField]
        private UI_CheckBox UI_CheckBox_HouHuiYao;
        [SerializeField]
        private UI_CheckBox UI_CheckBox_ESC;
        [SerializeField]
        private UI_CheckBox UI_CheckBox_NoTips;
        [SerializeField]
        private UI_CheckBox UI_CheckBox_SaveFor_1_Min;
        [SerializeField]
        private UI_CheckBox AutoChangeEquip;

        [SerializeField]
        private NGUIStateButton_NormolSprite QuanPing;
        [SerializeField]
        private NGUIStateButton_NormolSprite ChuangKou;
        [SerializeField]
        private NGUIStateButton_NormolSprite R1920;
        [SerializeField]
        private NGUIStateButton_NormolSprite R2560;
        [SerializeField]
        private NGUIStateButton_NormolSprite R1366;
        [SerializeField]
        private NGUIStateButton_NormolSprite R1600;
        [SerializeField]
        private NGUIStateButton_NormolSprite R1280;
        [SerializeField]
        private NGUIStateButton_NormolSprite R1024;

        [SerializeField]
        private NGUIStateButton_NormolSprite JianTi;
        [SerializeField]
        private NGUIStateButton_NormolSprite FanTi;
        [SerializeField]
        private GameObject ReturnMainScenes;
        [SerializeField]
        private GameObject JieSuan;
        public override void Initial()
        {
            base.Initial();
            // NGUI's EventDelegate binds by method name, so renaming changeBGM, ChangeYinXiao or
            // ChangeBattleYinXiao breaks these bindings without a compile error.
            BGM.onChange.Add(new EventDelegate(this, "changeBGM"));
            YinXiao.onChange.Add(new EventDelegate(this, "ChangeYinXiao"));
            BattleYinXiao.onChange.Add(new EventDelegate(this, "ChangeBattleYinXiao"));
            // Each option flips its stored flag and then calls RefreBool, which redraws all five
            // boxes and writes the settings file, so every click is saved at once.
            UIEventListener.Get(UI_CheckBox_HouHuiYao.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.HouHuiYao = !OverAllData_Controller.PlayerSetting_OnGame.HouHuiYao; RefreBool(); };
            UIEventListener.Get(UI_CheckBox_ESC.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.LaoBanJian = !OverAllData_Controller.PlayerSetting_OnGame.LaoBanJian; RefreBool(); };
            UIEventListener.Get(UI_CheckBox_NoTips.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.DonShowTips = !OverAllData_Controller.PlayerSetting_OnGame.DonShowTips; RefreBool(); };
            UIEventListener.Get(UI_CheckBox_SaveFor_1_Min.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.SaveAuto = !OverAllData_Controller.PlayerSetting_OnGame.SaveAuto; RefreBool(); };
            UIEventListener.Get(AutoChangeEquip.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.AutoRefreProp = !OverAllData_Controller.PlayerSetting_OnGame.AutoRefreProp; RefreBool(); };
            UIEventListener.Get(ReturnMainScenes.gameObject).onClick = (x) => { ClickReturnMain(); };
            UIEventListener.Get(JieSuan.gameObject).onClick = (x) => { ClickMaiHao(); };
            // Screen mode and resolution go through setters on the stored settings, and the
            // buttons are then redrawn from what was stored.
            UIEventListener.Get(QuanPing.gameObject).onClick = (x) => { SetPingMu(PingMuSetting.全屏); };
            UIEventListener.Get(ChuangKou.gameObject).onClick = (x) => { SetPingMu(PingMuSetting.窗口); };

            UIEventListener.Get(R1920.gameObject).onClick = (x) => { SetFenBianLv(Resolution.R1920x1080); };
            UIEventListener.Get(R2560.gameObject).onClick = (x) => { SetFenBianLv(Resolution.R2560x1440); };
            UIEventListener.Get(R1366.gameObject).onClick = (x) => { SetFenBianLv(Resolution.R1366x768); };
            UIEventListener.Get(R1600.gameObject).onClick = (x) => { SetFenBianLv(Resolution.R1600x900); };
            UIEventListener.Get(R1280.gameObject).onClick = (x) => { SetFenBianLv(Resolution.R1280x720); };
            UIEventListener.Get(R1024.gameObject).onClick = (x) => { SetFenBianLv(Resolution.R1024x576); };
            UIEventListener.Get(JianTi.gameObject).onClick = (x) => { SetLanguage(LanguageSetting.简体中文); };
            UIEventListener.Get(FanTi.gameObject).onClick = (x) => { SetLanguage(LanguageSetting.繁体中文); };
        }

        public void EnterThisPanel(bool MainScenes)
        {
            SetVisible(true);
            // The sliders start from the live volume values, so the panel opens showing the
            // current levels.
            BGM.value = SoundPlayerManager.BGMVolume;
            YinXiao.value = NGUITools.soundVolume;
            BattleYinXiao.value = SoundPlayerManager.BattleSound;
            RefreBool();
            RefreLanGuaGe();
            RefreshPingMu();
            // Both buttons appear only when the caller passes true.
            ReturnMainScenes.gameObject.SetActive(MainScenes);
            JieSuan.gameObject.SetActive(MainScenes);
        }
        private void changeBGM()
        {
            // The fill bar mirrors the slider value, which NGUI keeps in the 0–1 range.
            SoundPlayerManager.BGMVolume = BGM.value;
            BGM_Fill.SetFillAmount(BGM.value);
        }
        private void ChangeYinXiao()
        {
            NGUITools.soundVolume = YinXiao.value;
            YinXiao_Fill.SetFillAmount(NGUITools.soundVolume);
        }
        private void ChangeBattleYinXiao()
        {
            SoundPlayerManager.BattleSound = BattleYinXiao.value;
            BattleYinXiao_Fill.SetFillAmount(SoundPlayerManager.BattleSound);
        }
        /// <summary>
        /// Also runs on every EnterThisPanel, so opening the panel writes the settings file too.
        /// </summary>
        private void RefreBool()
        {
            UI_CheckBox_HouHuiYao.SetState(OverAllData_Controller.PlayerSetting_OnGame.HouHuiYao);
            UI_CheckBox_ESC.SetState(OverAllData_Controller.PlayerSetting_OnGame.LaoBanJian);
            UI_CheckBox_NoTips.SetState(OverAllData_Controller.PlayerSetting_OnGame.DonShowTips);
            UI_CheckBox_SaveFor_1_Min.SetState(OverAllData_Controller.PlayerSetting_OnGame.SaveAuto);
            AutoChangeEquip.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoRefreProp);
            PlayerSetting.SaveToFile();
        }
        private void RefreLanGuaGe()
        {
            JianTi.SetState(OverAllData_Controller.PlayerSetting_OnGame.Currentlanguage == LanguageSetting.简体中文);
            // Any language other than 简体中文 lights the FanTi button, so exactly one of the two is
            // lit.
            FanTi.SetState(OverAllData_Controller.PlayerSetting_OnGame.Currentlanguage != LanguageSetting.简体中文);
        }
        private void SetLanguage(LanguageSetting languageSetting)
        {
            OverAllData_Controller.PlayerSetting_OnGame.ChangeLanguage(languageSetting);
            RefreLanGuaGe();
        }
        private void RefreshPingMu()
        {
            QuanPing.SetState(OverAllData_Controller.PlayerSetting_OnGame.PingMu == PingMuSetting.全屏);
            // Windowed is lit whenever the mode is not 全屏; each resolution button compares for
            // equality, so if the stored resolution is none of the six, no resolution button is
            // lit.
            ChuangKou.SetState(OverAllData_Controller.PlayerSetting_OnGame.PingMu != PingMuSetting.全屏);
            R1920.SetState(OverAllData_Controller.PlayerSetting_OnGame.FenBianLv == Resolution.R1920x1080);
            R1366.SetState(OverAllData_Controller.PlayerSetting_OnGame.FenBianLv == Resolution.R1366x768);
            R2560.SetState(OverAllData_Controller.PlayerSetting_OnGame.FenBianLv == Resolution.R2560x1440);
            R1600.SetState(OverAllData_Controller.PlayerSetting_OnGame.FenBianLv == Resolution.R1600x900);
            R1280.SetState(OverAllData_Controller.PlayerSetting_OnGame.FenBianLv == Resolution.R1280x720);
            R1024.SetState(OverAllData_Controller.PlayerSetting_OnGame.FenBianLv == Resolution.R1024x576);
        }
        private void SetPingMu(PingMuSetting pingMuSetting)
        {
            OverAllData_Controller.PlayerSetting_OnGame.SettingPingMu(pingMuSetting);
            RefreshPingMu();
        }
        private void SetFenBianLv(Resolution resolution)
        {
            OverAllData_Controller.PlayerSetting_OnGame.SettingRes(resolution);
            RefreshPingMu();
        }
        private void ClickMaiHao()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_JieSuan>().EnterThisPanel();
        }
        private void ClickReturnMain()
        {
            // With no arguments, string.Format returns "Tips_38" unchanged, and that key is passed
            // on as the message.
            string text = string.Format("Tips_38");
            // SureClick runs only on confirmation; null is passed for the other callbacks.
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>().EnterThisPanel(null, text, SureClick, null);
        }
        private GameInitailController gameInitailController
        {
            get
            {
                return GameInitailController.Instance;
            }
        }
        private void SureClick()
        {
            // The coroutine runs on this component, so deactivating this panel before it ends
            // stops it before the scene loads.
            StartCoroutine(SureClick_IE());
        }
        IEnumerator SureClick_IE()
        {
            // Save records whether a save was already running; if it was, the coroutine waits for
            // it to finish and does not start another.
            bool Save = false;
            while (gameInitailController.Saving)
            {
                Save = true;
                // The Saving flag is polled every 0.02 seconds.
                yield return new WaitForSeconds(0.02f);
            }
            // StopSave is set only after any running save has finished and before this coroutine's
            // own Save call.
            gameInitailController.StopSave = true;
            if (!Save)
            {
                gameInitailController.Save();
                while (gameInitailController.Saving)
                {
                    yield return new WaitForSeconds(0.02f);
                }
            }
            // The battle flag is cleared before the scene transition starts.
            MonoSingleton<BattleManagerCenter>.Instance.Battle_ing = false;
            MonoSingleton<ScenesController>.Instance.LoadSceneWithTansitionScene("ZhuJieMian");
        }
    }
}
