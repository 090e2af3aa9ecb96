/*
 * Shows the icon of one EntryRecord and, on hover, opens UIShowInfoPanel with that entry, hiding
 * all its frames on hover out. Awake hooks ShowInfo and HIdeInfo by method name through
 * EventDelegate, so renaming either method breaks the hookup without a compile error.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.UI
{
    public class UIFrame_StateEntryShow : MonoBehaviour
    {
        EntryRecord CurEntry;

        [SerializeField]
        UISprite Icon;

        UIEventTrigger uIEventTrigger;

        public void SetThis(EntryRecord entryRecord)
        {
            this.gameObject.SetActive(true);
            CurEntry = entryRecord;

            Icon.spriteName = CurEntry.GetReflection().IconName;
        }

        private void Awake()
        {

            if(uIEventTrigger == null)
            {
                uIEventTrigger = GetComponent<UIEventTrigger>();
            }
            if (uIEventTrigger != null)
            {
                uIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
                uIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            }
        }

        protected virtual void ShowInfo()
        {
            // An entry with no reflection has nothing to describe.
            if (CurEntry.GetReflection() == null)
            {
                return;
            }

            // No hover info while UIContoller_OnlyOnePanel reports any panel shown.
            if (UIContoller_OnlyOnePanel.Instance.ShowAny())
            {
                return;
            }


            UIManager.Instance.GetUIWindows< UIShowInfoPanel>().EnterThisPanel(CurEntry);
        }
        void HIdeInfo()
        {
            UIManager.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }


    }
}
