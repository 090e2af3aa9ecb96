/*
 * Shows one discounted store entry and buys it. SetZheKou copies a Store_ZheKou_Record into the
 * name, icon, price and discount labels. It then shows either the buy button or the sold marker. A
 * buy click acts through the record and redraws the frame from it. SetZheKou must run before a
 * click or Update touches the record.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_BuyProp_ZheKou : MonoBehaviour
    {

        Store_ZheKou_Record Store_ZheKou_Record;
        [SerializeField]
        UIFrame_Object UIFrame_Object;
        [SerializeField]
        UILabel PropName;
        [SerializeField]
        UILabel Money;
        [SerializeField]
        UILabel ZheKouLabel;
        [SerializeField]
        GameObject SureButton;
        [SerializeField]
        GameObject HadSell;
        [SerializeField]
        GameObject RedPoint;

        private void Awake()
        {
            UIEventListener.Get(SureButton.gameObject).onClick = a =>
            {
                SureClickEvent();

            };
        }


        public void SetZheKou(Store_ZheKou_Record store_ZheKou_Item)
        {
            Store_ZheKou_Record = store_ZheKou_Item;

            PropName.text = OverAllData_Controller.GetProp(store_ZheKou_Item.PropRecorder.PropID).PropName;
            UIFrame_Object.SetThisFrame(store_ZheKou_Item.PropRecorder);
            Money.text = string.Format("{0}", Store_ZheKou_Record.Value);
            // The discount value passes through NumberToChinese and gets the UI_153 text appended.
            ZheKouLabel.text = FrameWorkHelper.ToolClass.NumberToChinese(store_ZheKou_Item.ZheKou) + FrameWorkHelper.TextHelper.GetTureText("UI_153");
            // Sell picks which of the two objects is active, so exactly one of them shows.
            SureButton.gameObject.SetActive(!Store_ZheKou_Record.Sell);
            HadSell.gameObject.SetActive(Store_ZheKou_Record.Sell);
        }

        public void SureClickEvent()
        {
            // Without enough money only an error sound and the Tips_20 tip follow. After GetBuy,
            // the same record goes back through SetZheKou so the button and marker reflect its new
            // Sell value.
            if (!Store_ZheKou_Record.EnoughMoneyToBuy())
            {
                FrameWorkHelper.MonoSingleton<FrameWorkHelper.SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_20");
                return;
            }
            FrameWorkHelper.MonoSingleton<FrameWorkHelper.SoundPlayerManager>.Instance.PlayAnotherAfx("金钱");
            Store_ZheKou_Record.GetBuy();
            SetZheKou(Store_ZheKou_Record);


        }

        void Update()
        {
            if (RedPoint != null)
            {
                // The red point changes only while the buy button is visible and keeps its last
                // state otherwise.
                if (SureButton.gameObject.activeInHierarchy && Store_ZheKou_Record != null)
                {
                    RedPoint.gameObject.SetActive(Store_ZheKou_Record.EnoughMoneyToBuy());
                }
            }
        }
    }

}
