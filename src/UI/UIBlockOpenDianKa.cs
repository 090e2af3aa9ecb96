/*
 * Trades a chosen count of prop 94 for prop 95 at 150 per unit. EnterThisPanel shows the window
 * and sizes the number picker from the player's stock of prop 94. The sure button, wired in
 * Initial, removes the chosen count, adds the product and opens UIPanel_ShowGetProp with the
 * reward.
 */
using FrameWorkHelper;
using UnityEngine;
using UI.FrameWork;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlockOpenDianKa : UIWindows
    {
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
        public void EnterThisPanel()
        {
            SetVisible(true);
            this.UIBlock_ChooseNums.SetThis(94);
            this.UIFrame_Object.SetThisFrame(94);
        }
        private void SureButtonClick()
        {
            int Cur = this.UIBlock_ChooseNums.CurValue;
            // Example: choosing 3 gives 150 * 3 = 450 of prop 95. SetThis caps the picker at
            // 9999999, so the largest product, 1,499,999,850, still fits in an int.
            int Dian = 150 * Cur;
            PropRecorder temp = new PropRecorder(95, Dian);
            OverAllData_Controller.GameRecorder.ChangeProp(94, Cur, false, true);
            OverAllData_Controller.GameRecorder.ChangeProp(temp, true);
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(temp);
            SetVisible(false);
        }


    }
}
