/*
 * Handles redeem codes, either typed into the panel or listed in the in-game settings. SureClick
 * checks the typed code against the codes GameRecorder has marked used and looks it up in
 * ConfigDataControllerCenter. On success it records the code, grants its props and shows them.
 * AuToGet does the same for every unused code listed in PlayerSetting_OnGame and shows the
 * gathered rewards in one panel. Update calls Refre every frame, which shows the auto button and
 * shifts the confirm button while any listed code is still unused.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanelDUIHuanMa : global::UI.FrameWork.UIWindows
    {

        [UnityEngine.SerializeField]
        private UIInput UIInput;

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject SureButton;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject AutoButton;

        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(SureButton.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                SureClick();
            });
            UIEventListener.Get(AutoButton.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                AuToGet();
            });
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            // Each entry resets the field to the localized default text instead of keeping the
            // last code.
            UIInput.value = UIInput.defaultText.GetTureText();
        }

        private void SureClick()
        {
            // The used check runs before the config lookup, so a used code reports Tips_31 even if
            // it is also valid.
            if (OverAllData_Controller.GameRecorder.DuiHuanMaHadUse(UIInput.value))
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_31");
                return;
            }
            var temp = ConfigDataControllerCenter.Instance.GetDuiHuanMa(UIInput.value);

            if (temp == null)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_32");
                return;
            }

            // The typed value goes into the settings list, while the config entry's own DuiHuanMa
            // is what GameRecorder marks as used; ChangeProp gets the same true flag that AuToGet
            // passes when granting.
            OverAllData_Controller.PlayerSetting_OnGame.AddDuiHuanMa(UIInput.value);
            OverAllData_Controller.GameRecorder.ChangeProp(temp.propRecorders, true);
            OverAllData_Controller.GameRecorder.AddDuiHuanMa(temp.DuiHuanMa);
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(temp.propRecorders);

        }

        private void Update()
        {
            Refre();
        }
        public void Refre()
        {
            if (CanShowAutoGet())
            {
                AutoButton.gameObject.SetActive(true);
                // With the auto button shown, the confirm button sits at x 20; when the confirm
                // button is alone it moves to x 160.
                SureButton.transform.localPosition = new UnityEngine.Vector3(20, -129);
            }
            else
            {
                AutoButton.gameObject.SetActive(false);
                SureButton.transform.localPosition = new UnityEngine.Vector3(160, -129);
            }
        }

        public bool CanShowAutoGet()
        {
            var NeedDuiHuanMaList = OverAllData_Controller.PlayerSetting_OnGame.GetDuiHuanma();

            // Returns true on the first code GameRecorder has not marked used; an empty list gives
            // false.
            foreach (var one in NeedDuiHuanMaList)
            {
                if (!OverAllData_Controller.GameRecorder.DuiHuanMaHadUse(one))
                {
                    return true;
                }
            }
            return false;
        }

        public void AuToGet()
        {
            try
            {
                bool HadData = false;
                List<PropRecorder> AllTempData = new List<PropRecorder>();
                var NeedDuiHuanMaList = OverAllData_Controller.PlayerSetting_OnGame.GetDuiHuanma();

                foreach (var one in NeedDuiHuanMaList)
                {
                    if (!OverAllData_Controller.GameRecorder.DuiHuanMaHadUse(one))
                    {
                        var temp = ConfigDataControllerCenter.Instance.GetDuiHuanMa(one);

                        if (temp != null)
                        {
                            HadData = true;
                            AllTempData.AddRange(temp.propRecorders);
                            OverAllData_Controller.GameRecorder.ChangeProp(temp.propRecorders, true);
                            OverAllData_Controller.GameRecorder.AddDuiHuanMa(temp.DuiHuanMa);
                        }
                        else
                        {
                            Debug.Log("一键兑换出错");
                        }
                    }
                }

                // HadData stays false when no code was unused or none of the unused codes was
                // found in the config, and Tips_41 is shown instead.
                if (!HadData)
                {
                    FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_41");
                }
                else
                {
                    FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(AllTempData);
                }


            }
            catch (System.Exception)
            {
                // Changes applied before an exception are not rolled back; the catch only logs.
                Debug.Log("一键兑换出错");
            }
        }
    }
}
