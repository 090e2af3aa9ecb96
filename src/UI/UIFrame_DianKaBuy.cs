/*
 * One row of the DianKa buy list. UIBlockDianKaBuy calls SetThisFrame for each record; it
 * activates the row, stores the record and shows its prop icon, quantity, price and seller name.
 * The buy and get-back buttons wired in Awake both act on that stored record. Whether a row offers
 * buying or getting back depends only on whether the record's Sell_ChaID is 1.
 */
using FrameWorkHelper;
using SyviTec.KeJinSystem;
using UI;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_DianKaBuy : MonoBehaviour
    {
        /// <summary>
        /// Set by SetThisFrame. Both click handlers dereference it, so the row must be filled
        /// before its buttons are clicked.
        /// </summary>
        DianKaSell_Record Cur_DianKaSell_Record;
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UILabel Name_Nums;
        [SerializeField]
        private UILabel Price;
        [SerializeField]
        private UILabel SellHumandName;
        [SerializeField]
        private GameObject BuyButton;
        [SerializeField]
        private GameObject GetBack;
        void Awake()
        {
            UIEventListener.Get(BuyButton.gameObject).onClick = (a) => 
            {
                BuyButtonClick();
            };
            UIEventListener.Get(GetBack.gameObject).onClick = (a) =>
            {
                GetBackEvent();
            };
        }

        public void SetThisFrame(DianKaSell_Record dianKaSell_Record)
        {
            // Reactivation is needed because the parent list hides surplus rows and later reuses
            // them for new records.
            gameObject.SetActive(true);
            Cur_DianKaSell_Record = dianKaSell_Record;
            UIFrame_Object.SetThisFrame(Cur_DianKaSell_Record.PropID);
            Name_Nums.text = string.Format("{0}×{1}", OverAllData_Controller.GetProp(94).PropName, Cur_DianKaSell_Record.Nums);
            Price.text = string.Format("{0}", Cur_DianKaSell_Record.Price);
            // The seller name is looked up in Cha_Dic by Sell_ChaID, so every seller ID on a
            // record must be a key there.
            SellHumandName.text = OverAllData_Controller.Cha_Dic[Cur_DianKaSell_Record.Sell_ChaID].StringName;
            // Exactly one of the two buttons is shown: records with Sell_ChaID 1 get the get-back
            // button, all others get the buy button.
            BuyButton.gameObject.SetActive(Cur_DianKaSell_Record.Sell_ChaID != 1);
            GetBack.gameObject.SetActive(Cur_DianKaSell_Record.Sell_ChaID == 1);
        }

        public void BuyButtonClick()
        {
            // Only money is checked here. When it is below the record's Price, the error sound and
            // tip UI_318 are shown and nothing is bought.
            if (OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money) < Cur_DianKaSell_Record.Price)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, TextHelper.GetTureText("UI_318"));
            }
            else
            {
                // The row does not redraw itself after Sell(1); the parent block's per-frame
                // RefreshData picks up the change.
                Cur_DianKaSell_Record.Sell(1);
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("金钱");
            }
        }

        public void GetBackEvent()
        { 
            Cur_DianKaSell_Record.GetBack();
        }
    }
}
