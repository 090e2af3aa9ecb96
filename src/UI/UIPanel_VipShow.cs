/*
 * Shows the current VIP level beside the next one, with the prop cost of reaching the next level,
 * and performs the upgrade. SureClick checks the cost view's Enough flag, then levels up once, or
 * repeatedly while left Control is held. Afterwards it calls EnterThisPanel again to redraw every
 * label from the new VIPLv.
 */
using SyviTec.KeJinSystem;
using UI;
using UI.FrameWork;
using UnityEngine;
using FrameWorkHelper;

namespace SyviTec.UI
{
    public class UIBlockVIPShow : UIWindows
    {
        public UIPnale_VIP CurLV;
        public UIPnale_VIP NextLV;
        public UIFrame_Object_MatCost UIFrame_Object_MatCost;
        public UIButton Sure;
        public UILabel VIP;

        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(Sure.gameObject).onClick = (a) => { SureClick(); };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            CurLV.SetThisFrame(OverAllData_Controller.GameRecorder.VIPLv);
            NextLV.SetThisFrame(OverAllData_Controller.GameRecorder.VIPLv + 1);
            // The cost is taken for VIPLv + 1, the level the upgrade will reach.
            UIFrame_Object_MatCost.SetThisFrame(VIPHelper.GetLevelUpRemandProp(OverAllData_Controller.GameRecorder.VIPLv+1));
            VIP.text = "VIP" + OverAllData_Controller.GameRecorder.VIPLv.ToString();
        }

        private void SureClick()
        {
            if (!UIFrame_Object_MatCost.Enough)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, TextHelper.GetTureText("UI_364"));
                return;
            }
            // With left Control held, LevelUpVIP repeats while the next level's required Nums
            // stays below the owned count of prop 95. The condition is recomputed from the new
            // VIPLv on each pass, so the loop ends when those values make it false.
            if (Input.GetKey(KeyCode.LeftControl))
            {
                while (VIPHelper.GetLevelUpRemandProp(OverAllData_Controller.GameRecorder.VIPLv + 1).Nums < OverAllData_Controller.GameRecorder.GetPropNums(95))
                {
                    OverAllData_Controller.GameRecorder.LevelUpVIP();
                }
            }
            else
            {
                OverAllData_Controller.GameRecorder.LevelUpVIP();
            }
            EnterThisPanel();
        }
    }

    public class UIPnale_VIP : MonoBehaviour
    {
        [SerializeField]
        private UILabel VIP;
        [SerializeField]
        private UILabel Effect;

        /// <summary>
        /// Shows "VIP" plus the level number, and VIPHelper's description text for that level.
        /// </summary>
        public void SetThisFrame(int LV)
        {
            VIP.text = string.Format("VIP{0}", LV);
            Effect.text = VIPHelper.GetVIPString(LV);
        }
    }
}
