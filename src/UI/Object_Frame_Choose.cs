/*
 * Represents one selectable item slot in a grid. SetState marks it chosen by showing Right_Pic and
 * giving Back a white default color, or clear when unchosen. ShowInfo opens the shared info panel
 * for the slot's item, using the after-strength entry point when Speicial_AfterStrengthEquip is
 * set in the inspector.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class Object_Frame_Choose : UIFrame_Object
    {
        [SerializeField]
        private GameObject Right_Pic;
        [SerializeField]
        private UIButton Back;

        [SerializeField]
        private bool Speicial_AfterStrengthEquip;

        public void SetState(bool State)
        {
            this.Right_Pic.gameObject.SetActive(State);
            if (State)
            {
                this.Back.defaultColor = Color.white;
            }
            else
            { this.Back.defaultColor = Color.clear; }
        }

        public override void ShowInfo()
        {
            // Empty slots (PropID 0) and slots with ShowInfoPanel turned off open nothing.
            if(CurProp.PropID == 0 || ShowInfoPanel == false) { return; }
            if (!Speicial_AfterStrengthEquip)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(CurProp.PropID, ShowInfoPanel_FixPosition);

            }
            else
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel_AfterStrength(CurProp.PropID, ShowInfoPanel_FixPosition);

            }
        }
    }
}
