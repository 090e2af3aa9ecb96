/*
 * Hosts the equipment tabs DuanZao, RongLian, HeCheng, QiangHua and ShenBing. A tab click first
 * highlights its button through ButtonClick. SetCurPanelType then activates the matching sub-panel
 * and turns the other four off. The ShenBing tab stays locked while CurYuLingShiLv is below 1000.
 * Refresh only redraws the DuanZao blocks, and Update keeps four tab hints current every frame.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_MakeEquip : UIWindows,FrameWorkHelper.IRefreInterface
    {
        /// <summary>
        /// Tab currently shown. Refresh reads it to decide what to redraw.
        /// </summary>
        private MakeEquip_PanelType Cur_PanelType;
        [Header("分类按钮")]
        [SerializeField]
        private Transform Button_MTF;
        [SerializeField]
        private NGUIStateButton_NormolSprite DuanZao_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite RongLian_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite HeCheng_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite QiangHua_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite ShenBing_Button;

        /// <summary>
        /// Every state button under Button_MTF, used to keep exactly one tab highlighted.
        /// </summary>
        private List<NGUIStateButton_NormolSprite> FenLei_List;

        [Header("制作面板")]
        [SerializeField]
        private GameObject DuanZaoPanel;
        [SerializeField]
        private UIBlock_MakeEquip UIBlock_MakeEquip;
        [SerializeField]
        private UIBlock_LevelUp_QiLu UIBlock_LevelUp_QiLu;

        [Header("熔炼面板")]
        [SerializeField]
        private UIBlock_RongLian UIBlock_RongLian;
        [Header("合成面板")]
        [SerializeField]
        private UIPanel_HeCheng UIPanel_HeCheng;
        [Header("强化面板")]
        [SerializeField]
        private UIBlock_StrengthEquip UIBlock_StrengthEquip;
        [SerializeField]
        private UIPanelShenBing UIPanelShenBing;

        [SerializeField]
        private GameObject MakeRedPoint;
        [SerializeField]
        private GameObject QiangHuaRedPoint;
        [SerializeField]
        private GameObject HeChengRedPoint;
        [SerializeField]
        private GameObject RongLianPoint;
        /// <summary>
        /// The loop assigns ButtonClick with =, and the per-tab handlers are added afterwards with
        /// +=. So for tab buttons that sit under Button_MTF, a click runs ButtonClick and then
        /// SetCurPanelType. Running the loop last would let its = replace the tab handlers.
        /// </summary>
        public override void Initial()
        {
            base.Initial();
            FenLei_List = new List<NGUIStateButton_NormolSprite>();
            FrameWorkHelper.ToolClass.AddChildToList<NGUIStateButton_NormolSprite>(FenLei_List, Button_MTF);

            foreach (var rr in FenLei_List)
            {
                UIEventListener.Get(rr.gameObject).onClick = ButtonClick;
            }
            UIEventListener.Get(this.DuanZao_Button.gameObject).onClick += (l) =>
            {
                SetCurPanelType(MakeEquip_PanelType.DuanZao);
            };

            UIEventListener.Get(this.RongLian_Button.gameObject).onClick += (l) =>
            {
                SetCurPanelType(MakeEquip_PanelType.RongLian);
            };
            UIEventListener.Get(this.HeCheng_Button.gameObject).onClick += (l) =>
            {
                SetCurPanelType(MakeEquip_PanelType.HeCheng);
            };
            UIEventListener.Get(this.QiangHua_Button.gameObject).onClick += (l) =>
            {
                SetCurPanelType(MakeEquip_PanelType.QiangHua);
            };
            UIEventListener.Get(this.ShenBing_Button.gameObject).onClick += (l) =>
            {
                SetCurPanelType(MakeEquip_PanelType.ShenBing);
            };
        }
        /// <summary>
        /// Opens on the DuanZao tab, highlighting its button before switching to it.
        /// </summary>
        public void EnterThisPanel()
        {
            this.SetVisible(true);
            Refresh();
            ButtonClick(DuanZao_Button.gameObject);
            SetCurPanelType(MakeEquip_PanelType.DuanZao);
        }
        /// <summary>
        /// Jumps straight to the QiangHua tab. UIBlock_StrengthEquip.EnterThisPanal clears that
        /// block's selection and loads page 1.
        /// </summary>
        public void EnterThisPanelForQiangHua()
        {
            this.SetVisible(true);
            ButtonClick(this.QiangHua_Button.gameObject);
            SetCurPanelType(MakeEquip_PanelType.QiangHua);
        }
        /// <summary>
        /// With CurYuLingShiLv at 999, a ShenBing click leaves the highlight unchanged. At 1000 or
        /// more, it highlights like any other tab.
        /// </summary>
        private void ButtonClick(GameObject gameObject)
        {
            if(gameObject==this.ShenBing_Button.gameObject &&
                OverAllData_Controller.GameRecorder.CurYuLingShiLv < 1000)
            {
                return;
            }
            foreach (var rr in this.FenLei_List)
            {
                rr.SetState(rr.gameObject == gameObject);
            }
        }

        /// <summary>
        /// Below the 1000 threshold, ShenBing shows the UI_362 text formatted with 1000 and leaves
        /// Cur_PanelType unchanged.
        /// </summary>
        private void SetCurPanelType(MakeEquip_PanelType makeEquip_PanelType)
        {
            if(makeEquip_PanelType==MakeEquip_PanelType.ShenBing && OverAllData_Controller.GameRecorder.CurYuLingShiLv < 1000)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, string.Format( FrameWorkHelper.TextHelper.GetTureText("UI_362"), 1000 ));
            return;
            }
            Cur_PanelType = makeEquip_PanelType;
            // DuanZao is simply activated, while each other tab is opened through its own Enter
            // method. For HeCheng and QiangHua, that method also reloads the tab's list from page
            // 1 or the first type.
            switch (Cur_PanelType)
            {
                case MakeEquip_PanelType.DuanZao:
                    DuanZaoPanel.gameObject.SetActive(true);
                    this.UIBlock_RongLian.gameObject.SetActive(false);
                    this.UIPanel_HeCheng.gameObject.SetActive(false);
                    this.UIBlock_StrengthEquip.gameObject.SetActive(false);
                    this.UIPanelShenBing.gameObject.SetActive(false);
                    break;
                case MakeEquip_PanelType.RongLian:
                    DuanZaoPanel.gameObject.SetActive(false);
                    this.UIBlock_RongLian.EnterThisPanel();
                    this.UIPanel_HeCheng.gameObject.SetActive(false);
                    this.UIBlock_StrengthEquip.gameObject.SetActive(false);
                    this.UIPanelShenBing.gameObject.SetActive(false);
                    break;
                case MakeEquip_PanelType.HeCheng:
                    this.UIPanel_HeCheng.EnterThisPanel();
                    this.UIBlock_RongLian.gameObject.SetActive(false);
                    DuanZaoPanel.gameObject.SetActive(false);
                    this.UIBlock_StrengthEquip.gameObject.SetActive(false);
                    this.UIPanelShenBing.gameObject.SetActive(false);
                    break;
                case MakeEquip_PanelType.QiangHua:
                    DuanZaoPanel.gameObject.SetActive(false);
                    this.UIBlock_RongLian.gameObject.SetActive(false);
                    this.UIPanel_HeCheng.gameObject.SetActive(false);
                    this.UIBlock_StrengthEquip.EnterThisPanal();
                    this.UIPanelShenBing.gameObject.SetActive(false);
                    break;
                case MakeEquip_PanelType.ShenBing:
                    DuanZaoPanel.gameObject.SetActive(false);
                    this.UIBlock_RongLian.gameObject.SetActive(false);
                    this.UIPanel_HeCheng.gameObject.SetActive(false);
                    this.UIBlock_StrengthEquip.gameObject.SetActive(false);
                    this.UIPanelShenBing.EnterThisPanel();
                    break;
            }
            // Runs after the switch, so the DuanZao blocks are redrawn whenever that tab is
            // chosen.
            Refresh();
        }

        /// <summary>
        /// Only DuanZao has work here: its panel is activated, UIBlock_MakeEquip is refreshed, and
        /// UIBlock_LevelUp_QiLu is refreshed with false. Every other tab falls through and does
        /// nothing.
        /// </summary>
        public void Refresh()
        {
            switch (Cur_PanelType)
            {
                case MakeEquip_PanelType.DuanZao:
                    DuanZaoPanel.gameObject.SetActive(true);
                    UIBlock_MakeEquip.Refresh();
                    UIBlock_LevelUp_QiLu.Refresh(false);
                    break;
                case MakeEquip_PanelType.RongLian:
                case MakeEquip_PanelType.HeCheng:
                case MakeEquip_PanelType.QiangHua:
                default: break;
            }
        }

        /// <summary>
        /// Each hint follows its Tips_Check_Function check every frame. The HeCheng and QiangHua
        /// hints use the same checks as the hints inside UIPanel_HeCheng and UIBlock_StrengthEquip.
        /// </summary>
        private void Update()
        {
            this.MakeRedPoint.gameObject.SetActive(Tips_Check_Function.DuanZaoPanel_1());
            this.HeChengRedPoint.gameObject.SetActive(Tips_Check_Function.CanHeCheng_Equip());
            this.QiangHuaRedPoint.gameObject.SetActive(Tips_Check_Function.CanMake_QiangHuaEquip());
            this.RongLianPoint.gameObject.SetActive(Tips_Check_Function.CanRongLian_Equip());
        }
    }
}
