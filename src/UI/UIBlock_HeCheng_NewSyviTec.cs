/*
 * Charges a fixed cost and generates the SyviTec entry at the chosen index. EnterThisPanel stores
 * the index and builds a PropRecorder of 10 of that entry's ContractPropID, shows it in the cost
 * frame, and enables the button only if GameRecorder reports enough. A click, or
 * Return/KeypadEnter while the cost frame reports Enough, calls GenerateSyviTec_Cha with
 * Cha_Dic[1] and passes the same recorder to ChangeProp. It then hides itself, opens
 * UIBlock_NewSyviTec for the index, and refreshes the SyviTec panel head. EnterThisPanel must run
 * before any click, because the click reads the stored index and recorder.
 */
using UnityEngine;
using UI.FrameWork;
using FrameWorkHelper;
namespace SyviTec.UI
{
    public class UIBlock_HeCheng_NewSyviTec : UIWindows
    {
        int Cur_SyviTec_Index;
        [SerializeField]
        UIButton HeChengButton;
        [SerializeField]
        UIFrame_Object_MatCost UIFrame_Object_MatCost;
        PropSystem.PropRecorder PropRecorder;
        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(HeChengButton.gameObject).onClick = delegate (GameObject a)
            {
                HeChengButtonClick();
            };
        }
        public void EnterThisPanel(int Index)
        {
            Cur_SyviTec_Index = Index;
            PropRecorder = new PropSystem.PropRecorder(ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Cur_SyviTec_Index).ContractPropID, 10);
            SetVisible(true);
            UIFrame_Object_MatCost.SetThisFrame(PropRecorder);
            HeChengButton.isEnabled = OverAllData_Controller.GameRecorder.CheckPropEnough(PropRecorder);
        }
        public void HeChengButtonClick()
        {
            ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Cur_SyviTec_Index).GenerateSyviTec_Cha(OverAllData_Controller.Cha_Dic[1]);
            OverAllData_Controller.GameRecorder.ChangeProp(PropRecorder, false, true);
            SetVisible(false);
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_NewSyviTec>().EnterThisPanel(Cur_SyviTec_Index);
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().UIPanelRefreshHead();
        }
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The key path checks the cost frame's Enough flag, not the button's isEnabled.
                if (UIFrame_Object_MatCost.Enough)
                {
                    HeChengButtonClick();

                }
            }
        }
    }
}
