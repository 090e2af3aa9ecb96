/*
 * Confirms the purchase of one prop. EnterThisPanel shows the prop and limits the count chooser to
 * PropHelper.GetCanBuyCount. Refresh shows the price of the chosen count. The confirm button then
 * applies the purchase to GameRecorder and closes the panel.
 */
using FrameWorkHelper;
using OverAllData_Controller;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_BuyProp : UIWindows, IRefreInterface
    {
        int CurID;
        [SerializeField]
        UIFrame_Object UIFrame_Object;
        [SerializeField]
        UIBlock_ChooseNums UIBlock_ChooseNums;
        [SerializeField]
        UIButton SureButton;
        [SerializeField]
        UILabel Money;
        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(SureButton.gameObject).onClick = (a) => { SureButtonClick(); };
        }
        public void EnterThisPanel(int PropID)
        {
            CurID = PropID;
            SetVisible(true);
            UIFrame_Object.SetThisFrame(CurID);
            int CanBuyNum = PropHelper.GetCanBuyCount(CurID);
            // The chooser range is 1 to CanBuyNum.
            UIBlock_ChooseNums.SetThisFrame_1(1, CanBuyNum, false);

        }
        void SureButtonClick()
        {
            // The chosen count is read once, so the price, the props gained and the amount charged
            // all use the same number.
            int Curvalue = UIBlock_ChooseNums.CurValue;
            long Value = PropHelper.GetPropValue(CurID, Curvalue);
            Money.text = Value.ToString();
            // Adds Curvalue of CurID, then changes prop 80 by the price with the third argument
            // false instead of true, and records the price under Task_Cost_MoneyCount.
            OverAllData_Controller.GameRecorder.ChangeProp(CurID, (long)Curvalue, true, true);
            OverAllData_Controller.GameRecorder.ChangeProp(80, Value, false, true);
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_Cost_MoneyCount, ((BigInteger)Value).ToMAX());
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().
                EnterThisPanel(new PropRecorder(CurID, Curvalue), 0);
            SetVisible(false);
        }
        public void Refresh()
        {
            // The price follows the chooser's current value.
            Money.text = PropHelper.GetPropValue(CurID, UIBlock_ChooseNums.CurValue).ToString();
        }
    }
}
