/*
 * Trades a chosen count of the prop passed to EnterThisPanel for prop 80, then shows the reward.
 * EnterThisPanel has to run before the sure button is pressed, because it stores PropID and sizes
 * the picker from the player's stock of that prop. SureButtonClick scales the count by a
 * multiplier chosen by ID, removes the spent props, adds the coins and hides the window.
 */
using FrameWorkHelper;
using UnityEngine;
using UI.FrameWork;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlockUseLingPai : UIWindows
    {
        private int PropID;
        [SerializeField]
        private UIBlock_ChooseNums UIBlock_ChooseNums;
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UIButton SureButton;
        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(SureButton.gameObject).onClick = (GameObject a) =>
            {
                SureButtonClick();
            };
        }
        public void EnterThisPanel(int ID)
        {
            PropID = ID;
            SetVisible(true);
            this.UIBlock_ChooseNums.SetThis(PropID);
            this.UIFrame_Object.SetThisFrame(PropID);
        }
        private void SureButtonClick()
        {
            int Cur = this.UIBlock_ChooseNums.CurValue;
            // IDs 89, 90 and 91 multiply the count by 10, 20 or 30, and any other ID gives one
            // coin per unit. Example: 4 of ID 90 give 4 * 20 = 80 of prop 80.
            int Coin_Get = Cur;
            if (PropID == 89)
            {
                Coin_Get *= 10;
            }
            if (PropID == 90)
            {
                Coin_Get *= 20;
            }
            if (PropID == 91)
            {
                Coin_Get *= 30;
            }
            OverAllData_Controller.GameRecorder.ChangeProp(PropID, Cur, false, true);
            OverAllData_Controller.GameRecorder.ChangeProp(80, Coin_Get, true, true);
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new PropRecorder(80, Coin_Get));
            SetVisible(false);
        }
    }
}
