/*
 * Small bond label that shows a bond's short name and, while hovered, opens the shared info panel
 * for that bond; moving off hides the panel's frames. Hover handlers are bound by method name in
 * Awake, so ShowInfo and HIdeInfo must keep these names.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using UI.FrameWork;

namespace SyviTec.UI
{
    public class UIFrame_JiBanMin : MonoBehaviour
    {
        private ZhenRong_JiBan Cur_JiBan;
        [SerializeField]
        UILabel JiBanMinName;

        [SerializeField]
        bool ShowInfoOK = true;

        [SerializeField]
        UIEventTrigger uIEventTrigger;

        public void SetThisFrame(ZhenRong_JiBan zhenRong_JiBan)
        {
            Cur_JiBan = zhenRong_JiBan;
            JiBanMinName.text = Cur_JiBan.GetMinName;
        }

        private void Awake()
        {
            // Falls back to a trigger on the same object; with none found, no hover handling is
            // set up.
            if (uIEventTrigger == null)
            {
                uIEventTrigger = GetComponent<UIEventTrigger>();
            }
            if (uIEventTrigger != null)
            {
                uIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
                uIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            }
        }

        public virtual void ShowInfo()
        {
            // Hovering before SetThisFrame has bound a bond does nothing.
            if (Cur_JiBan == null)
            {
                return;
            }
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(Cur_JiBan);
        }

        void HIdeInfo()
        {

            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }
    }
}
