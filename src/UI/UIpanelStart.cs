/*
 * Runs the start screen. Awake binds the new game, load, settings, exit and TongGuanPoint buttons,
 * each of which opens a panel through UIManager or quits. It also starts a delayed call to
 * ReBackPingMu and hooks the same call to Application.quitting. Start sets timeScale back to 1.
 */
using FrameWorkHelper;
using System.Collections;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIpanelStart : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject NewGame;

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject LoadGame;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject Setting;

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject TongGuanPoint;

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject ExitGame;

        [UnityEngine.SerializeField]
        private UIPanel_Setting UIPanel_Setting;

        private void Awake()
        {
            UIEventListener.Get(NewGame).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                EnterGame();
            });
            UIEventListener.Get(LoadGame).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                LoadGameClick();
            });
            UIEventListener.Get(Setting).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                UIPanel_Setting.EnterThisPanel(false);
            });
            UIEventListener.Get(ExitGame).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                Application.Quit();
            });

            UIEventListener.Get(TongGuanPoint).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BuyTongGuan>().EnterThisPanel();
            });

            StartCoroutine(ApplyFullscreenWithDelay());

            // The handler is static, so the subscription holds no reference to this component.
            Application.quitting += OnApplicationQuitting;
        }

        private void Start()
        {
            // The 0.5 second wait in ApplyFullscreenWithDelay uses scaled time, so it only ends
            // while timeScale is nonzero, which this line sets.
            Time.timeScale = 1;
        }


        /// <summary>
        /// New game and load open the same UIPanelSaveLoad and differ only in the flag passed to
        /// EnterThisPanel.
        /// </summary>
        private void EnterGame()
        {
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelSaveLoad>().EnterThisPanel(true);
        }
        private void LoadGameClick()
        {
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelSaveLoad>().EnterThisPanel(false);
        }


        private static void OnApplicationQuitting()
        {
            OverAllData_Controller.PlayerSetting_OnGame.ReBackPingMu();
        }

        private IEnumerator ApplyFullscreenWithDelay()
        {
            yield return null; // 等待一帧
            yield return null; // 再等待一帧

            // The settings call runs once the scene has had two frames, and the same call runs
            // again on quit.
            OverAllData_Controller.PlayerSetting_OnGame.ReBackPingMu();

            yield return new WaitForSeconds(0.5f); // 延迟 0.5 秒
            Canvas.ForceUpdateCanvases(); // 强制 UI 刷新

        }


    }
}
