using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    /// <summary>
    /// Player tools: three toggles read by the game while it runs. They are not saved, so each
    /// starts off when the program starts.
    /// </summary>
    public class UIPanelWanJiaGongJu : UIWindows
    {
        /// <summary>
        /// Keeps the map on its current round after a win (MapRecorder.AddRound).
        /// </summary>
        public static bool lockGuanKa;
        /// <summary>
        /// Hides the player level-up popup (UIPanel_LevelUp_Player).
        /// </summary>
        public static bool HideLevelUI;
        /// <summary>
        /// Hides the damage numbers in battle (Battle_InfoShow_UI).
        /// </summary>
        public static bool HideBattleDamage;

        [SerializeField]
        private UI_CheckBox UI_CheckBox_LockGuanKa;
        [SerializeField]
        private UI_CheckBox UI_CheckBox_HideLevelUI;
        [SerializeField]
        private UI_CheckBox UI_CheckBox_HideBattleDamage;

        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(UI_CheckBox_LockGuanKa.gameObject).onClick = (GameObject a) => { lockGuanKa = !lockGuanKa; RefreBool(); };
            UIEventListener.Get(UI_CheckBox_HideLevelUI.gameObject).onClick = (GameObject a) => { HideLevelUI = !HideLevelUI; RefreBool(); };
            UIEventListener.Get(UI_CheckBox_HideBattleDamage.gameObject).onClick = (GameObject a) => { HideBattleDamage = !HideBattleDamage; RefreBool(); };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            RefreBool();
        }

        private void RefreBool()
        {
            UI_CheckBox_LockGuanKa.SetState(lockGuanKa);
            UI_CheckBox_HideLevelUI.SetState(HideLevelUI);
            UI_CheckBox_HideBattleDamage.SetState(HideBattleDamage);
        }
    }
}
