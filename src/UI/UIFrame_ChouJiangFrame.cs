/*
 * Draws one frame of the lottery wheel. SetThisFrame binds a prize's icon, count and wheel index.
 * SetState swaps between the normal and highlighted frame sprites as UIBlockZhuanPanlAnim moves
 * its highlight, and DoFlashAnim blinks the frame when the spin lands on it. Hovering shows or
 * hides the prize info panel.
 */
using FrameWorkHelper;
using System.Collections;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_ChouJiangFrame : MonoBehaviour
    {
        [SerializeField] public int Index;
        [SerializeField] private UISprite Icon;
        [SerializeField] private UIEventTrigger UIEventTrigger;
        [SerializeField] private UILabel Nums;
        [SerializeField] private UISprite Frame;
        private int PropID;
        public void SetThisFrame(int _index, Drop_Recorder drop_Recorder)
        {
            // Stops a blink left over from a previous spin so it cannot overwrite the reset state
            // below.
            StopAllCoroutines();
            Index = _index;
            PropID = drop_Recorder.Prop_ID;
            Icon.spriteName = OverAllData_Controller.GetProp(drop_Recorder.Prop_ID).IconName;
            Nums.text = string.Format("{0}", drop_Recorder.Prop_Nums);
            SetState(false);
        }
        public void SetState(bool State)
        {
            Frame.spriteName = State ? "道具框_1" : "道具框";
        }
        private void Awake()
        {
            if (UIEventTrigger != null)
            {
                // The handlers are bound by method name, so these strings must match the method
                // names below exactly.
                UIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
                UIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            }
        }
        protected virtual void ShowInfo()
        {
            // A PropID of 0, the value before SetThisFrame runs, shows nothing.
            if (PropID == 0)
                return;
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(PropID);
        }
        private void HIdeInfo()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        public void DoFlashAnim()
        {
            StartCoroutine(Flash());
        }
        private IEnumerator Flash()
        {
            float timecul = 0;
            // The frame toggles every 0.15 seconds, 14 times in all, since the 14th brings the
            // count to 2.1. That is an even number, so the frame ends on the sprite it started
            // with, the highlight left by ChangeFrame.
            while (timecul < 2)
            {
                Frame.spriteName = Frame.spriteName == "道具框" ? "道具框_1" : "道具框";
                yield return new WaitForSecondsRealtime(0.15f);
                timecul += 0.15f;
            }
        }
    }
}
