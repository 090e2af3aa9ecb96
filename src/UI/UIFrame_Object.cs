/*
 * Base icon frame for one item: it shows a quality frame, the item icon and a number label for a
 * PropRecorder, and on hover opens or hides the shared UIShowInfoPanel. SetThisFrame stores the
 * recorder and calls the virtual SetData, which subclasses extend. Each lookup goes through
 * OverAllData_Controller.GetProp by the recorder's PropID.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_Object : MonoBehaviour
    {
        public PropRecorder CurProp;
        [SerializeField]
        protected UISprite IconFrame;
        [SerializeField]
        protected UISprite Icon;
        [SerializeField]
        protected UILabel Nums;
        [SerializeField]
        protected bool ShowInfoPanel = true;
        [SerializeField]
        protected bool ShowInfoPanel_FixPosition = true;
        [SerializeField]
        protected bool ShowNums = true;
        [SerializeField]
        protected UIEventTrigger uIEventTrigger;

        public void SetThisFrame(PropRecorder propRecorder)
        {
            CurProp = propRecorder;
            SetData();
        }

        /// <summary>
        /// An empty recorder (PropID 0) leaves the frame visible but shows no icon and sets no
        /// text, so the label keeps its old text if ShowNums is on.
        /// </summary>
        protected virtual void SetData()
        {
            IconFrame.gameObject.SetActive(true);
            Icon.gameObject.SetActive(CurProp.PropID != 0);
            Nums.gameObject.SetActive(ShowNums);
            if (CurProp.PropID != 0)
            {
                // The frame sprite is named after the quality level; for example, PinZhi_Level 3
                // selects lv3.
                IconFrame.spriteName = $"lv{OverAllData_Controller.GetProp(CurProp.PropID).PinZhi_Level}";
                Icon.spriteName = OverAllData_Controller.GetProp(CurProp.PropID).IconName;
                if (OverAllData_Controller.GetProp(CurProp.PropID).Prop_Type == Prop_Type.Equi)
                {
                    var equipment = OverAllData_Controller.GetProp<Prop_Equipment>(CurProp.PropID);
                    // When the item resolves to Prop_Equipment, the label is forced visible with
                    // its Level, even if ShowNums is off. Otherwise the count is shown in
                    // shortened form, and only when ShowNums is on.
                    if (equipment != null)
                    {
                        Nums.gameObject.SetActive(true);
                        Nums.text = $"lv{equipment.Level}";
                    }
                    else
                    {
                        if (ShowNums)
                        {
                            Nums.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(CurProp.Nums) ?? "";
                        }
                    }
                }
                else
                {
                    if (ShowNums)
                    {
                        Nums.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(CurProp.Nums) ?? "";
                    }
                }
            }
        }

        public void SetThisFrame(int PropID)
        {
            // A call with only an ID builds a recorder with count 0.
            SetThisFrame(new PropRecorder(PropID, 0));
        }
        public void SetAsEmpty()
        {
            // Only the frame is hidden; Icon and Nums keep their state until the next SetData
            // call.
            CurProp = new PropRecorder(0, 0);
            IconFrame.gameObject.SetActive(false);
        }
        private void Awake()
        {
            if (uIEventTrigger == null)
            {
                uIEventTrigger = GetComponent<UIEventTrigger>();
            }

            if (uIEventTrigger != null)
            {
                // Handlers are bound by method name through NGUI's EventDelegate, so renaming
                // ShowInfo or HIdeInfo breaks hovering without a compile error.
                uIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
                uIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            }
        }
        public virtual void ShowInfo()
        {
            if (CurProp.PropID == 0 || !ShowInfoPanel)
            {
                return;
            }
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(CurProp.PropID, ShowInfoPanel_FixPosition);
        }
        void HIdeInfo()
        {
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }
    }
}
