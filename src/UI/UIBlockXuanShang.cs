/*
 * Drives the bounty tab: boss texture and name, the player's rank, a prop 90 counter, a countdown,
 * an auto-challenge checkbox and three sub-blocks chosen by UIBlockJingJi_BlockType (PaiHang,
 * JiangLi, JiLu). Initial wires the tab frames and both buttons once, and EnterThisPanel then
 * selects the first tab and calls Refresh. Tab changes go through SetCurPanelType, which stores
 * CurPanelType, enters the matching sub-block and highlights the tab. Refresh reads the bounty
 * state from GameRecorder.xuanShangManage, and the challenge button spends one prop 90 and starts
 * the bounty battle.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlockXuanShang : UIWindows, FrameWorkHelper.IRefreInterface
    {
        /// <summary>
        /// Tab currently shown. Only SetCurPanelType writes it, and RefreshPanel and Refresh read
        /// it.
        /// </summary>
        UIBlockJingJi_BlockType CurPanelType;
        /// <summary>
        /// Tab frames found under TypeChooseMTF. Index 0 is the tab that EnterThisPanel opens.
        /// </summary>
        List<UIFrame_TypeChoose_UIBlock_JingJi> uIFrame_TypeChoose_UIBlock_JingJisList;
        public override void Initial()
        {
            base.Initial();
            uIFrame_TypeChoose_UIBlock_JingJisList = new List<UIFrame_TypeChoose_UIBlock_JingJi>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_TypeChoose_UIBlock_JingJisList, TypeChooseMTF);
            foreach (var a in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                // Every tab shares ClickType, which reads the clicked object's Cur_Type to tell
                // which tab it is.
                UIEventListener.Get(a.gameObject).onClick = ClickType;
            }

            UIEventListener.Get(TiaoZhan.gameObject).onClick = (_) =>
              {
                  TiaoZhanClick();
              };
            UIEventListener.Get(AutoTiaoZhan.gameObject).onClick = (_) =>
              {
                  // Flips the stored setting, then Refresh writes the new value back to the
                  // checkbox through AutoTiaoZhan.SetState.
                  OverAllData_Controller.PlayerSetting_OnGame.AutoXuanShang = !OverAllData_Controller.PlayerSetting_OnGame.AutoXuanShang;
                  Refresh();
              };
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            // Selecting tab 0 runs before Refresh, so CurPanelType is already set when Refresh
            // tests it.
            ClickType(uIFrame_TypeChoose_UIBlock_JingJisList[0].gameObject);
            Refresh();
        }
        void ClickType(GameObject gameObject)
        {
            SetCurPanelType(gameObject.GetComponent<UIFrame_TypeChoose_UIBlock_JingJi>().Cur_Type);
        }

        void SetCurPanelType(UIBlockJingJi_BlockType uIBlockJingJi_BlockType)
        {
            CurPanelType = uIBlockJingJi_BlockType;
            RefreshPanel();
            // Highlights only the tab whose Cur_Type matches and clears the state on all the
            // others.
            foreach (var a in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                a.SetState(CurPanelType == a.Cur_Type);
            }
        }
        void RefreshPanel()
        {
            // One sub-block is entered and the other two are hidden. A type not listed here
            // changes nothing.
            switch (CurPanelType)
            {
                case UIBlockJingJi_BlockType.PaiHang:
                    UIBlock_XuanShang_PaiHangBang.EnterThisBlock();
                    UIBlock_XuanShang_Reward.SetVisible(false);
                    UIBlock_BossQingBao.SetVisible(false);
                    break;
                case UIBlockJingJi_BlockType.JiangLi:
                    UIBlock_XuanShang_PaiHangBang.SetVisible(false);
                    UIBlock_XuanShang_Reward.EnterThisBlock();
                    UIBlock_BossQingBao.SetVisible(false);
                    break;
                case UIBlockJingJi_BlockType.JiLu:
                    UIBlock_XuanShang_PaiHangBang.SetVisible(false);
                    UIBlock_XuanShang_Reward.SetVisible(false);
                    // JiLu shows boss details for the bounty manager's BossIndex, read at the
                    // moment the tab is opened.
                    UIBlock_BossQingBao.EnterThisPanel(OverAllData_Controller.GameRecorder.xuanShangManage.BossIndex);
                    break;
                default:
                    break;
            }
        }


        public void Refresh()
        {
            // Boss texture and name are read again from xuanShangManage.GetPresetBoss on every
            // Refresh.
            Boss_Tex.mainTexture = OverAllData_Controller.GameRecorder.xuanShangManage.GetPresetBoss.LiHui.texture;
            Boss_Name.text = OverAllData_Controller.GameRecorder.xuanShangManage.GetPresetBoss.Name;
            UIFrame_PropNums_Show.SetThisFrame(90);
            // Shows the rank that JingJiHelper computes for the character stored under key 1 in
            // Cha_Dic.
            CurPaiMing.text = JingJiHelper.XuanShang_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
            // Any other open sub-block is re-entered so its data is reloaded. The JiangLi block is
            // not re-entered here.
            if (CurPanelType != UIBlockJingJi_BlockType.JiangLi)
            {
                RefreshPanel();
            }
            // Countdown: Time_RefreXuanShang_Remand times 60, minus the truncated
            // Time_RefreXuanShang. With 30 and 125.7 this gives 1800 - 125 = 1675, which is passed
            // to ConvertSecondsToHMS.
            TimerCul_Refresh.text = FrameWorkHelper.ToolClass.ConvertSecondsToHMS(OverAllData_Controller.GameRecorder.Time_RefreXuanShang_Remand * 60 - (int)OverAllData_Controller.GameRecorder.Time_RefreXuanShang);
            AutoTiaoZhan.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoXuanShang);
        }
        void TiaoZhanClick()
        {
            // Without at least one prop 90 no battle starts, and CheckPropAndBuy is called for
            // that prop instead.
            if (OverAllData_Controller.GameRecorder.GetPropNums(90) < 1)
            {
                SyviTec.PropSystem.PropHelper.CheckPropAndBuy(90);
            }
            else
            {
                // A new battle is only allowed while the battle manager's target type is Map (only the idle map battle runs);
                // otherwise tip Tips_34 is shown and the ticket is kept.
                if (FrameWorkHelper.MonoSingleton<SyviTec.BattleSystem.BattleManagerCenter>.Instance._battleTargetType != SyviTec.BattleSystem.BattleTargetType.Map)
                {
                    FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null,"Tips_34");
                }
                else
                {
                    // The prop change happens before the battle is entered, and the whole
                    // UIPanel_JingJi_Totally window is hidden afterwards.
                    OverAllData_Controller.GameRecorder.ChangeProp(90, 1, false);
                    SyviTec.JingJiSystem.JingJiHelper.EnterBattle_XuanShang();
                    UIManager.Instance.GetUIWindows<UIPanel_JingJi_Totally>().SetVisible(false);
                }
            }
        }


        #region UpDate
        /// <summary>
        /// Polled every frame: the red point is shown while Tips_Check_Function reports enough prop
        /// 90.
        /// </summary>
        void Update()
        {
            RedPoint_XS.gameObject.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(90));
        }
        #endregion


        [SerializeField] private Transform TypeChooseMTF;

        /// <summary>
        /// Sub-block for the PaiHang tab, entered or hidden by RefreshPanel.
        /// </summary>
        [SerializeField] private UIBlock_XuanShang_PaiHang UIBlock_XuanShang_PaiHangBang;
        [SerializeField] private UIBlock_JingJi_XuanShang_Reward UIBlock_XuanShang_Reward;

        [SerializeField] private UIBlock_BossQingBao UIBlock_BossQingBao;
        #region 宣赏
        [SerializeField] private UIFrame_PropNums_Show UIFrame_PropNums_Show;
        [SerializeField] private UILabel TimerCul_Refresh;
        [SerializeField] private UILabel CurPaiMing;
        [SerializeField] private UIButton TiaoZhan;
        [SerializeField] private UITexture Boss_Tex;
        [SerializeField] private UILabel Boss_Name;
        [SerializeField] private UI_CheckBox AutoTiaoZhan;

        [SerializeField] private GameObject RedPoint_XS;
        #endregion
    }
}
