/*
 * One item slot in a MingShang sell grid. SetThisFrame shows the record's prop icon plus sold-out
 * and lock overlays, and a click on the icon forwards the record to UIPanel_MingShang.SetBuy.
 */
using FrameWorkHelper;
using SyviTec.KeJinSystem;
using UI;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_MingShangSell : MonoBehaviour
    {
        private MingShang_Sell_Record CurData;
        [SerializeField]
        private UISprite Icon;
        [SerializeField]
        private BoxCollider TrrigerBox;
        [SerializeField]
        private GameObject SellOut;
        [SerializeField]
        private GameObject Lock_Go;
        public void SetThisFrame( MingShang_Sell_Record mingShang_Sell_Record)
        {
            CurData = mingShang_Sell_Record;
            Icon.spriteName = OverAllData_Controller.GetProp(CurData.GetData.Prop_ID).IconName;
            SellOut.gameObject.SetActive(CurData.Sell_Out);
            Lock_Go.gameObject.SetActive(CurData.Lock);
            // Sold-out slots get TrrigerBox disabled. ClickEvent repeats the Sell_Out check, so a
            // sold-out record does not reach SetBuy from either path.
            TrrigerBox.enabled = !CurData.Sell_Out;
        }

        private void Awake()
        {
            UIEventListener.Get(Icon.gameObject).onClick = (a) => 
            {
                ClickEvent();
            };
        }

        /// <summary>
        /// Only Sell_Out is checked, so a locked but unsold record still goes to SetBuy.
        /// </summary>
        private void ClickEvent()
        {
            if (CurData.Sell_Out == true)
            {
                return;
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_MingShang>().SetBuy(CurData);
        }
    }
}
