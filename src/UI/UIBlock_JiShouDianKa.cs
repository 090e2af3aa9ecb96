/*
 * Lets the user list some of prop 94 for sale. It shows the prop's icon, name, owned count and
 * description, pre-fills the price input from DianKaSellManager.Price_True, and bounds the
 * quantity chooser by 1 and the owned count. The sell button passes the typed price and chosen
 * quantity to the DianKa manager's AddPlayerSell, then redraws the block.
 */
using FrameWorkHelper;
using SyviTec.KeJinSystem;
using UI;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIBlock_JiShouDianKa : UIWindows
    {
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UILabel Name;
        [SerializeField]
        private UILabel GetNums;
        [SerializeField]
        private UILabel Des;
        [SerializeField]
        private UIInput Price;
        [SerializeField]
        private UIBlock_ChooseNums UIBlock_ChooseNums;
        [SerializeField]
        private GameObject SellButton;

        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(SellButton).onClick = (a) =>
            {
                ClickSureButton();
            };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            RefreshData();
        }

        private void RefreshData()
        {
            UIFrame_Object.SetThisFrame(94);
            Name.text = OverAllData_Controller.GetProp(94).PropName;
            int PlayerHave = (int)OverAllData_Controller.GameRecorder.GetPropNums(94);
            GetNums.text = PlayerHave.ToString();
            Des.text = OverAllData_Controller.GetProp(94).Description;
            Price.value = DianKaSellManager.Price_True.ToString();
            // The owned count is cast from GetPropNums to int before it becomes both the displayed
            // number and the chooser's upper bound.
            UIBlock_ChooseNums.SetThisFrame(1, PlayerHave);
        }
        private void ClickSureButton()
        {
            // A quantity below 1 plays the error sound, shows tip UI_319 and stops before anything
            // is listed.
            int Nums = UIBlock_ChooseNums.CurValue;
            if (Nums < 1)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, TextHelper.GetTureText("UI_319"));
                return;
            }
            // The price comes from the free-text input parsed to a long, so whatever was typed
            // over the pre-filled value is what gets passed on.
            OverAllData_Controller.GameRecorder.GetDianKaManger().AddPlayerSell(ToolClass.ConvertStringToLong(Price.value, 1), Nums);
            // Redrawing re-reads the owned count, so the chooser's bound follows the sale. It also
            // puts Price_True back into the price input.
            RefreshData();
        }
    }
}
