/*
 * Bond summary entry: given a bond ID it looks the bond up, counts how many members the current
 * lineup of character 1 has, and shows that against the next threshold. Hovering opens or hides
 * the shared info panel, and when ClickToBuZhen is set, clicking opens the main panel in lineup
 * mode. Clicks are ignored while an exclusive panel is showing, and hovers are too when
 * CheckUIShow is set.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using UI.FrameWork;

namespace SyviTec.UI
{
    public class UIFrame_JiBanShow : MonoBehaviour
    {
        private int CurJiBanID;
        private ZhenRong_JiBan JiBan;

        [SerializeField]
        UILabel Name;
        [SerializeField]
        UILabel MinName;

        [SerializeField]
        UILabel Count;
        [SerializeField]
        UIEventTrigger uIEventTrigger;

        public bool CheckUIShow;
        public bool ClickToBuZhen;
        public void SetThisFrame(int JiBanID)
        {

            gameObject.SetActive(true);
            CurJiBanID = JiBanID;
            var CurZhenRong = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong;
            JiBan = CharacterHelper.JiBanData[JiBanID];
            Name.text = JiBan.GetName;
            MinName.text = JiBan.GetMinName;
            int CurCount = JiBan.GetCount(CurZhenRong);
            int NextCount = JiBan.GetNextCount(CurCount);
            // Shows current over next threshold, e.g. 2 members with the next tier at 3 reads 2/3.
            Count.text = $"{CurCount}/{NextCount}";
        }

        private void Awake()
        {
            uIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
            uIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            // Read once in Awake, so setting ClickToBuZhen later adds no click handler.
            if (ClickToBuZhen)
            {
                uIEventTrigger.onClick.Add(new EventDelegate(this, "Click"));
            }
        }

        void ShowInfo()
        {
            if (CheckUIShow && global::UI.FrameWork.UIContoller_OnlyOnePanel.Instance.ShowAny())
                return;
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(JiBan);
        }

        void HIdeInfo()
        {
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }

        void Click()
        {
            if (global::UI.FrameWork.UIContoller_OnlyOnePanel.Instance.ShowAny())
                return;
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().EnterThisPanelForBuZhen();
        }
    }
}
