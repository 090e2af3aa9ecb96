/*
 * Two-tab panel that switches between buying DianKa listings (UIBlockDianKaBuy) and listing DianKa
 * for sale (UIBlock_JiShouDianKa). Both tab buttons route to SetPanelType. It lights the chosen
 * tab button, enters the matching block and deactivates the other one. EnterThisPanel always opens
 * on the buy tab.
 */
using FrameWorkHelper;
using SyviTec.KeJinSystem;
using UI;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_DianKa_SellBuy : UIWindows
    {
        [SerializeField]
        NGUIStateButton_NormolSprite Buy_Button;
        [SerializeField]
        NGUIStateButton_NormolSprite Sell_Button;

        /// <summary>
        /// Last tab chosen. It is stored here but read only inside SetPanelType itself.
        /// </summary>
        private UIPanel_DianKa_SellBuy_PanelType Cur_PanelType;

        [SerializeField]
        private UIBlockDianKaBuy UIBlockDianKaBuy;
        [SerializeField]
        private UIBlock_JiShouDianKa UIBlock_JiShouDianKa;
        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(Buy_Button.gameObject).onClick = (a) =>
            {
                SetPanelType(UIPanel_DianKa_SellBuy_PanelType.Buy_DianKa);
            };
            UIEventListener.Get(Sell_Button.gameObject).onClick = (a) =>
            {
                SetPanelType(UIPanel_DianKa_SellBuy_PanelType.Sell_DianKa);
            };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            SetPanelType(UIPanel_DianKa_SellBuy_PanelType.Buy_DianKa);
        }

        private void SetPanelType(UIPanel_DianKa_SellBuy_PanelType uIPanel_DianKa_SellBuy_PanelType)
        {
            Cur_PanelType = uIPanel_DianKa_SellBuy_PanelType;
            if (Cur_PanelType == UIPanel_DianKa_SellBuy_PanelType.Buy_DianKa)
            {
                Buy_Button.SetState(true);
                Sell_Button.SetState(false);
                UIBlockDianKaBuy.EnterThisPanel();
                // Deactivating the buy block also stops its per-frame RefreshData, because Unity
                // does not call Update on inactive GameObjects.
                UIBlock_JiShouDianKa.gameObject.SetActive(false);
            }
            else
            {
                Sell_Button.SetState(true);
                Buy_Button.SetState(false);
                UIBlockDianKaBuy.gameObject.SetActive(false);
                // Entering the sell block redraws it from current data, so each switch to this tab
                // resets its price field and quantity range.
                UIBlock_JiShouDianKa.EnterThisPanel();
            }
        }
    }
}
