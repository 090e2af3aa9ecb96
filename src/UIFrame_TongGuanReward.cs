/*
 * Shows one TongGuanReward_Data entry as a card and forwards clicks on its buy button to that
 * entry. SetThisFrame must run before any click, because ClickEvent uses the stored entry.
 */
using FrameWorkHelper;

using UI.FrameWork;

using UnityEngine;

using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.JieSuanSystem;
using SyviTec.PropSystem;
using SyviTec.TaskSystem;
using SyviTec.UI;

namespace SyviTec
{
    public class UIFrame_TongGuanReward : MonoBehaviour
    {
        private TongGuanReward_Data CurReward;
        [SerializeField] private UISprite Back;
        [SerializeField] private UISprite Icon;
        [SerializeField] private UILabel Obj_Name;
        [SerializeField] private UILabel Obj_Des;
        [SerializeField] private UILabel Obj_Point;
        [SerializeField] private GameObject BuyButton;
        [SerializeField] private GameObject HaveBuy;
        [SerializeField] private GameObject UnEnough;

        private void Awake()
        {
            UIEventListener.Get(BuyButton.gameObject).onClick = a =>
            {
                ClickEvent();
            };
        }

        private void ClickEvent()
        {
            // After BuyThis, the whole UIPanel_BuyTongGuan is refreshed with RefreshData(false) so
            // the cards show the new state.
            CurReward.BuyThis();
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BuyTongGuan>().RefreshData(false);
        }

        public void SetThisFrame(TongGuanReward_Data tongGuanReward_Data)
        {
            CurReward = tongGuanReward_Data;
            // The background sprite name is formatted from the entry's PinZhi.
            Back.spriteName = string.Format("选项框_{0}", CurReward.PinZhi);
            Icon.spriteName = CurReward.GetIconName();
            Obj_Name.text = CurReward.GetName();
            Obj_Des.text = CurReward.GetDes();
            Obj_Point.text = CurReward.Price.ToString();
            // Exactly one of the three objects is visible: HaveBuy when CanBuy is false, otherwise
            // BuyButton when EnoughToBuy is true and UnEnough when it is false.
            HaveBuy.gameObject.SetActive(!CurReward.CanBuy);
            BuyButton.gameObject.SetActive(CurReward.CanBuy && CurReward.EnoughToBuy);
            UnEnough.gameObject.SetActive(CurReward.CanBuy && !CurReward.EnoughToBuy);
        }
    }
}
