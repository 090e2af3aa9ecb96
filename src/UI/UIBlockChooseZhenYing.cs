/*
 * Lets the player choose the East or West camp. EnterThisPanel shows the window and fills in each
 * side's player count and strength from the manager returned by GameRecorder.GetZhengDouData. When
 * the mode is not open yet, it also shows a countdown. A click on either choice goes through
 * SetZhenYing, which shows a tip and stops while CanOpen is false. Otherwise it opens a
 * confirmation whose callback calls StartGame with that camp and hides the window.
 */
using System;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIBlockChooseZhenYing : UIWindows
    {
        [SerializeField] private UILabel ZhenYing_Count_East;
        [SerializeField] private UILabel ZhenYing_Count_West;
        [SerializeField] private UILabel ZhenYing_ZhanLi_East;
        [SerializeField] private UILabel ZhenYing_ZhanLi_West;
        [SerializeField] private UILabel TimeLabel;
        [SerializeField] private GameObject Choose_East;
        [SerializeField] private GameObject Choose_West;

        public override void Initial()
        {
            base.Initial();
            // Assigning onClick replaces any handler already on the object rather than adding
            // another one.
            UIEventListener.Get(Choose_East.gameObject).onClick = (_) =>
            {
                SetZhenYing(ZhenYing.East);
            };
            UIEventListener.Get(Choose_West.gameObject).onClick = (_) =>
            {
                SetZhenYing(ZhenYing.West);
            };
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            RefreshData();
        }

        private void RefreshData()
        {
            ZhenYingZhenDou_Manager panel = OverAllData_Controller.GameRecorder.GetZhengDouData();
            // Initail is called on the manager on every refresh, before the counts and strengths
            // are read.
            panel.Initail();
            ZhenYing_Count_East.text = panel.EastPlayer.Count.ToString();
            ZhenYing_Count_West.text = panel.WestPlayer.Count.ToString();

            ZhenYing_ZhanLi_East.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(panel.GetZhenYingZhanLi(ZhenYing.East));
            ZhenYing_ZhanLi_West.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(panel.GetZhenYingZhanLi(ZhenYing.West));

            if (panel.CanOpen)
            {
                TimeLabel.gameObject.SetActive(false);
            }
            else
            {
                TimeLabel.gameObject.SetActive(true);
                // The remaining time is OpenTime_RemandTime minus OpenCulTime, truncated to whole
                // seconds (100.7 becomes 100). The text of UI_328 is appended. The label changes
                // only when RefreshData runs, so it does not tick on its own.
                TimeLabel.text = FrameWorkHelper.ToolClass.ConvertSecondsToHMS((int)(ZhenYingZhenDou_Manager.OpenTime_RemandTime - panel.OpenCulTime)) + FrameWorkHelper.TextHelper.GetTureText("UI_328");
            }

        }

        public void SetZhenYing(ZhenYing zhenYing)
        {
            // CanOpen is read again at click time rather than reused from the last refresh.
            if (!OverAllData_Controller.GameRecorder.GetZhengDouData().CanOpen)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_46");
                return;
            }
            if (zhenYing == ZhenYing.East)
            {
                // No camp is set here; the choice only happens through the SureZhenYing_ callback
                // handed to the attention panel.
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>()
                           .EnterThisPanel(null, "Tips_47", new Action(SureZhenYing_East));

            }
            else
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>()
                           .EnterThisPanel(null, "Tips_47", new Action(SureZhenYing_West));

            }
        }

        public void SureZhenYing_East()
        {
            // The camp is committed first and the window is hidden after it.
            OverAllData_Controller.GameRecorder.GetZhengDouData().StartGame(ZhenYing.East);
            FinishChoose();
        }
        public void SureZhenYing_West()
        {
            OverAllData_Controller.GameRecorder.GetZhengDouData().StartGame(ZhenYing.West);
            FinishChoose();
        }

        private void FinishChoose()
        {
            SetVisible(false);
        }
    }
}
