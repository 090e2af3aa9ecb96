/*
 * Draws one row of the MingShang ShouGou list: the requested prop, the amount, the price, and a
 * way to hand the prop in. SetThisFrame stores the record and picks which button, or the handed-in
 * marker, is visible. Both buttons lead to OutButtonClick, which checks the prop count again,
 * calls Recycle, shows the reward, lets the manager replace the ShouGou list and redraws
 * UIPanel_MingShang.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;


namespace SyviTec.UI
{
    public class UIFrame_MingShang_ShouGou : MonoBehaviour
    {
        private MingShang_ShouGouRecord CurData;

        [SerializeField]
        private UISprite Icon;
        [SerializeField]
        private UILabel Name_nums;
        [SerializeField]
        private UILabel Price;
        [SerializeField]
        private UILabel Price_out;
        [SerializeField]
        private GameObject RecycleButton;
        [SerializeField]
        private GameObject RecycleButton_Out;
        [SerializeField]
        private GameObject Have_Out_GO;

        /// <summary>
        /// Both buttons share one handler, so the checks in OutButtonClick apply whichever one is
        /// visible. CurData is set only by SetThisFrame, so that call must come before any click.
        /// </summary>
        private void Awake()
        {
            UIEventListener.Get(RecycleButton).onClick = delegate (GameObject a)
            {
                OutButtonClick();
            };
            UIEventListener.Get(RecycleButton_Out).onClick = delegate (GameObject a)
            {
                OutButtonClick();
            };
        }

        public void OutButtonClick()
        {
            if (CurData.Have_Out)
                return;

            // The player needs at least Prop_Nums of Prop_ID; holding exactly 5 when 5 are asked
            // passes. Below that, tip UI_446 is shown and nothing changes.
            if (OverAllData_Controller.GameRecorder.GetPropNums(CurData.GetData.Prop_ID) >= CurData.GetData.Prop_Nums)
            {
                PropRecorder prop = CurData.Recycle();
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(prop);

                // The manager is asked after each recycle whether the ShouGou list should be
                // replaced. The panel redraw that follows shows either outcome.
                if (OverAllData_Controller.GameRecorder.GetMingShangManger().CheckShouGouRefre())
                    OverAllData_Controller.GameRecorder.GetMingShangManger().RefreShouGou();

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_MingShang>().RefreshThisPanel();

            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_446");
            }
        }

        public void SetThisFrame(MingShang_ShouGouRecord mingShang_ShouGouData)
        {
            CurData = mingShang_ShouGouData;
            Icon.spriteName = OverAllData_Controller.GetProp(CurData.GetData.Prop_ID).IconName;
            Name_nums.text = OverAllData_Controller.GetProp(CurData.GetData.Prop_ID).PropName_Lv+"×" + FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(CurData.GetData.Prop_Nums);
            // Both labels get the same price text, so it reads the same whichever button is shown.
            Price.text = Price_out.text = string.Format("×{0}", CurData.GetData.Prop_Price);
            if (CurData.Have_Out)
            {
                RecycleButton.gameObject.SetActive(false);
                RecycleButton_Out.gameObject.SetActive(false);
                Have_Out_GO.gameObject.SetActive(true);
            }
            else
            {
                Have_Out_GO.gameObject.SetActive(false);
                // Enough picks one of the two buttons, so exactly one is visible while the record
                // is not handed in.
                RecycleButton.gameObject.SetActive(CurData.Enough());
                RecycleButton_Out.SetActive(!CurData.Enough());
            }
        }
    }
}
