/*
 * Shows one store item by prop ID with its icon, name and single-unit price. Its button opens the
 * buy panel when the player can afford the item, and hovering shows or hides the prop info panel.
 * Until SetThisFrame runs, PropID is 0 and hovering shows nothing.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_Object_BuyProp : MonoBehaviour
    {
        int PropID;
        long Cost;

        [SerializeField]
        UISprite Icon;
        [SerializeField]
        UIEventTrigger uIEventTrigger;
        [SerializeField]
        UILabel Name;
        [SerializeField]
        UILabel Cost_Label;
        [SerializeField]
        GameObject BuyButton;

        public void SetThisFrame(int _PropID)
        {
            PropID = _PropID;
            gameObject.SetActive(true);
            Icon.spriteName = OverAllData_Controller.GetProp(PropID).IconName;
            Name.text = OverAllData_Controller.GetProp(PropID).PropName;
            // The price of one unit, used here only for the label; ToBuyProp asks PropHelper
            // again.
            Cost = PropHelper.GetPropValue(PropID, 1);
            Cost_Label.text = string.Format("{0}", Cost);
        }

        private void Awake()
        {
            if (uIEventTrigger == null)
            {
                uIEventTrigger = GetComponent<UIEventTrigger>();
            }
            if (uIEventTrigger != null)
            {
                // The handlers are bound by method name through EventDelegate, so renaming
                // ShowInfo or HIdeInfo breaks the hover binding.
                uIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
                uIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            }
            UIEventListener.Get(BuyButton.gameObject).onClick = s =>
            {
                ToBuyProp();
            };

        }

        void ToBuyProp()
        {

            long cost = PropHelper.GetPropValue(PropID, 1);
            // Money is compared against the current single-unit price; only the prop ID is passed
            // on to the buy panel.
            if (OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money) < cost)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_20");
                return;
            }
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BuyProp>().EnterThisPanel(PropID);
        }

        /// <summary>
        /// 触发显示提示信息
        /// </summary>
        protected virtual void ShowInfo()
        {
            if (PropID == 0)
            {
                return;
            }
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(PropID, false);
        }
        /// <summary>
        /// 关闭提示信息
        /// </summary>
        void HIdeInfo()
        {
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }



    }
}
