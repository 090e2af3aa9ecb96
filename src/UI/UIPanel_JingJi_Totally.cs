/*
 * Hosts the top-level panel that switches between UIBlockJingJi, UIBlockXuanShang and
 * UIBlock_WorldBossPanel through a row of tab frames, with a DontShowTanChuang checkbox and three
 * red points. Initial wires the tabs and the checkbox once, and EnterThisPanel opens tab 0 and
 * syncs the checkbox. Clicking a tab sets CurPanelType, enters that block and highlights the tab.
 * The bounty and world boss blocks hide this window when they start a battle.
 */
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIPanel_JingJi_Totally : UIWindows
    {
        /// <summary>
        /// Tab last chosen. Only SetCurPanelType sets it.
        /// </summary>
        UIPanel_JingJi_Totally_Type CurPanelType;
        List<UIFrame_TypeChoose_UIPanel_JingJi_Totally_Type> uIFrame_TypeChoose_UIBlock_JingJisList;
        public override void Initial()
        {
            base.Initial();
            uIFrame_TypeChoose_UIBlock_JingJisList = new List<UIFrame_TypeChoose_UIPanel_JingJi_Totally_Type>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_TypeChoose_UIBlock_JingJisList, TypeChooseMTF);
            foreach (var a in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                UIEventListener.Get(a.gameObject).onClick = ClickType;
            }

            UIEventListener.Get(DontShowTanChuang.gameObject).onClick = (_) =>
              {
                  // Flips the stored flag and sets the checkbox straight from the new value.
                  OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang = !OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang;
                  DontShowTanChuang.SetState(OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang);
              };
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            // Every entry opens tab 0, so the first tab frame under TypeChooseMTF decides which
            // block shows first.
            ClickType(uIFrame_TypeChoose_UIBlock_JingJisList[0].gameObject);
            DontShowTanChuang.SetState(OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang);
        }
        void ClickType(GameObject gameObject)
        {
            SetCurPanelType(gameObject.GetComponent<UIFrame_TypeChoose_UIPanel_JingJi_Totally_Type>().CurType);
        }

        void SetCurPanelType(UIPanel_JingJi_Totally_Type uIPanel_JingJi_Totally_Type)
        {
            CurPanelType = uIPanel_JingJi_Totally_Type;
            RefreshPanel();
            foreach (var a in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                a.SetState(CurPanelType == a.CurType);
            }
        }
        void RefreshPanel()
        {
            // The chosen block's EnterThisPanel is called, and the other two are deactivated with
            // gameObject.SetActive(false).
            switch (CurPanelType)
            {
                case UIPanel_JingJi_Totally_Type.JingJi:
                    UIBlockJingJi.EnterThisPanel();
                    UIBlockXuanShang.gameObject.SetActive(false);
                    UIBlock_WorldBossPanel.gameObject.SetActive(false);
                    break;
                case UIPanel_JingJi_Totally_Type.XuanShang:
                    UIBlockJingJi.gameObject.SetActive(false);
                    UIBlockXuanShang.EnterThisPanel();
                    UIBlock_WorldBossPanel.gameObject.SetActive(false);
                    break;
                case UIPanel_JingJi_Totally_Type.ShiJie:
                    UIBlockJingJi.gameObject.SetActive(false);
                    UIBlockXuanShang.gameObject.SetActive(false);
                    UIBlock_WorldBossPanel.EnterThisPanel();
                    break;
                case UIPanel_JingJi_Totally_Type.ZhengDuo:
                    // ZhengDuo changes no block. Only the tab highlight in SetCurPanelType moves.
                    break;
                default:
                    break;
            }
        }

        #region UpDate
        void Update()
        {
            // Each red point is recomputed every frame from its own prop: 89, 90 and 91. The
            // bounty and world boss blocks spend props 90 and 91.
            RedPoint_JJ.gameObject.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(89));
            RedPoint_XS.gameObject.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(90));
            RedPoint_WB.gameObject.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(91));

        }
        #endregion



        [SerializeField] private Transform TypeChooseMTF;

        [SerializeField] private UIBlockJingJi UIBlockJingJi;
        [SerializeField] private UIBlockXuanShang UIBlockXuanShang;

        [SerializeField] private UIBlock_WorldBossPanel UIBlock_WorldBossPanel;

        [SerializeField] private UI_CheckBox DontShowTanChuang;

        [SerializeField] private GameObject RedPoint_JJ;
        [SerializeField] private GameObject RedPoint_XS;
        [SerializeField] private GameObject RedPoint_WB;

        #region 羁绊
        [HeaderAttribute("羁绊")]
        List<UIFrame_JiBanShow> uIFrame_JiBanShowsList;
        [SerializeField] private UIGrid JiBanGrid;
        void LoadJiBan()
        {
            // JiBan ids come from ZhenRongManager.ZhenRong of the character stored under key 1 in
            // Cha_Dic.
            List<int> JinBans = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.JiBan();
            // Receives the list, the JiBan count, the UIFrame_JiBanShow name and JiBanGrid. The
            // loop below works on whatever frames the list then holds.
            FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO(uIFrame_JiBanShowsList, JinBans.Count, "UIFrame_JiBanShow", JiBanGrid);
            for (int a = 0; a < uIFrame_JiBanShowsList.Count; a++)
            {
                // Frames up to the JiBan count each get one id, and any extra frames are hidden.
                // For example, 5 frames and 3 ids hide frames 3 and 4.
                if (a < JinBans.Count)
                {
                    uIFrame_JiBanShowsList[a].SetThisFrame(JinBans[a]);
                }
                else
                {
                    uIFrame_JiBanShowsList[a].gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
}
