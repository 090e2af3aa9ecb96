/*
 * Drives a JingJi window with three tab-selected sub-blocks (PaiHang, JiangLi, JiLu), a count of
 * prop 89, a rank label, a refresh countdown and an auto-challenge toggle. Initial must run first,
 * because it collects the tab frames under TypeChooseMTF and wires the tab, challenge and toggle
 * clicks. EnterThisPanel shows the window, selects the first collected tab and refreshes. Each tab
 * click goes through ClickType to SetCurPanelType, which stores CurPanelType, lets RefreshPanel
 * enter the matching block and hide the other two, and then updates every tab's highlight.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.JingJiSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlockJingJi : UIWindows, FrameWorkHelper.IRefreInterface
    {
        /// <summary>
        /// The tab currently shown. RefreshPanel reads it to pick a block, and Refresh reads it to
        /// decide whether to rebuild the PaiHang block.
        /// </summary>
        private UIBlockJingJi_BlockType CurPanelType;
        /// <summary>
        /// Filled in Initial from the children of TypeChooseMTF. EnterThisPanel reads element 0, so
        /// at least one tab child must exist.
        /// </summary>
        private List<UIFrame_TypeChoose_UIBlock_JingJi> uIFrame_TypeChoose_UIBlock_JingJisList;
        [SerializeField]
        private Transform TypeChooseMTF;
        [SerializeField]
        private UIBlock_JingJi_PaiHangBang UIBlock_JingJi_PaiHangBang;
        [SerializeField]
        private UIBlock_JingJi_Reward UIBlock_JingJi_Reward;
        [SerializeField]
        private UIBlock_JingJi_BattleRecord UIBlock_JingJi_BattleRecord;

        [SerializeField]
        private UIFrame_PropNums_Show UIFrame_PropNums_Show;
        [SerializeField]
        private UILabel TimerCul_Refresh;
        [SerializeField]
        private UILabel CurPaiMing;
        [SerializeField]
        private UIButton TiaoZhan;
        [SerializeField]
        private UI_CheckBox AutoTiaoZhan;
        [SerializeField]
        private GameObject RedPoint_JJ;

        public override void Initial()
        {
            base.Initial();
            uIFrame_TypeChoose_UIBlock_JingJisList = new List<UIFrame_TypeChoose_UIBlock_JingJi>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_TypeChoose_UIBlock_JingJisList, TypeChooseMTF);

            foreach (var item in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                UIEventListener.Get(item.gameObject).onClick = ClickType;
            }
            UIEventListener.Get(TiaoZhan.gameObject).onClick = (a) =>
            {
                TiaoZhanClick();
            };
            UIEventListener.Get(AutoTiaoZhan.gameObject).onClick = (a) =>
            {
                // Flips the stored setting, then Refresh pushes the new value back into the
                // checkbox through SetState.
                OverAllData_Controller.PlayerSetting_OnGame.AutoTiaoZhan = !OverAllData_Controller.PlayerSetting_OnGame.AutoTiaoZhan;
                Refresh();
            };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            // Selecting the first tab runs RefreshPanel, so the block for that tab's Cur_Type is
            // entered before the labels are refreshed.
            ClickType(uIFrame_TypeChoose_UIBlock_JingJisList[0].gameObject);
            Refresh();
        }

        private void ClickType(GameObject gameObject)
        {
            SetCurPanelType(gameObject.GetComponent<UIFrame_TypeChoose_UIBlock_JingJi>().Cur_Type);
        }

        private void SetCurPanelType(UIBlockJingJi_BlockType uIBlockJingJi_BlockType)
        {
            CurPanelType = uIBlockJingJi_BlockType;
            RefreshPanel();
            // A tab is highlighted only when its Cur_Type equals the chosen type; if two tabs
            // carry the same type, both light up.
            foreach (var item in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                item.SetState(CurPanelType == item.Cur_Type);
            }
        }
        private void RefreshPanel()
        {
            // A value outside the three cases leaves every block's visibility as it was.
            switch (CurPanelType)
            {
                case UIBlockJingJi_BlockType.PaiHang:
                    UIBlock_JingJi_PaiHangBang.EnterThisBlock();
                    UIBlock_JingJi_Reward.SetVisible(false);
                    UIBlock_JingJi_BattleRecord.SetVisible(false);
                    break;
                case UIBlockJingJi_BlockType.JiangLi:
                    UIBlock_JingJi_PaiHangBang.gameObject.SetActive(false);
                    UIBlock_JingJi_Reward.EnterThisBlock();
                    UIBlock_JingJi_BattleRecord.SetVisible(false);
                    break;
                case UIBlockJingJi_BlockType.JiLu:
                    UIBlock_JingJi_PaiHangBang.gameObject.SetActive(false);
                    UIBlock_JingJi_Reward.SetVisible(false);
                    UIBlock_JingJi_BattleRecord.EnterThisBlock();
                    break;
            }
        }

        public void Refresh()
        {
            UIFrame_PropNums_Show.SetThisFrame(89);
            // The rank label shows the result for the Cha_Dic entry keyed 1, turned into text by
            // string concatenation.
            CurPaiMing.text = JingJiHelper.JingJi_GetRangeForCha(OverAllData_Controller.Cha_Dic[1])+ "";
            // Only the PaiHang block is rebuilt on a plain refresh; the other blocks keep what
            // they showed when they were entered.
            if (CurPanelType ==  UIBlockJingJi_BlockType.PaiHang)
            {
                RefreshPanel();
            }
            // JingJiChang_Refre is multiplied by 60, and the elapsed counter, truncated to int, is
            // subtracted. For example, 30 and 100.7 give 1800 - 100 = 1700, which is passed to
            // ConvertSecondsToHMS.
            TimerCul_Refresh.text = FrameWorkHelper.ToolClass.ConvertSecondsToHMS(GameRecorder.JingJiChang_Refre * 60 - (int)OverAllData_Controller.GameRecorder.JingJiChang_TimeCul);
            AutoTiaoZhan.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoTiaoZhan);
        }

        private void TiaoZhanClick()
        {
            // With fewer than one prop 89, the purchase check runs instead and no battle starts.
            if(OverAllData_Controller.GameRecorder.GetPropNums(89) < 1)
            {
                PropHelper.CheckPropAndBuy(89);
                return;
            }
            // The challenge is refused with the Tips_34 message unless the battle manager's target
            // type is Map.
            if(FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance._battleTargetType != BattleTargetType.Map)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_34", null);
                return;
            }
            // ChangeProp runs on prop 89 with an amount of 1 only after both checks pass, and
            // before the battle is entered.
            OverAllData_Controller.GameRecorder.ChangeProp(89, 1, false, true);

            JingJiHelper.EnterBattle_JingJi();
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_JingJi_Totally>().SetVisible(false);
        }

        private void Update()
        {
            // Runs every frame, so the red point follows the prop 89 check without waiting for
            // Refresh.
            RedPoint_JJ.gameObject.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(89, 0));
        }
    }
}
