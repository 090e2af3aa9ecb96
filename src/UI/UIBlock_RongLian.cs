/*
 * Lists the player's equipment props in pages of 25 frames, lets the player toggle props into a
 * selection of prop IDs, previews the combined result in the Ending frame, and on the combine
 * button hands the selection to PropHelper.RongLianEuip and shows the prop it returns. Initial
 * must run before EnterThisPanel, since it creates Choose and the frame list. Every page change
 * goes through SetCurrentPage, which slices the list, fills the frames and then calls
 * ReFreshChoose. That way the selection, the frame highlights and the preview are rebuilt
 * together. The auto-combine checkbox only flips and displays a stored player setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using static FrameWorkHelper.ToolClass;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_RongLian : UIWindows
    {
        /// <summary>
        /// Holds selected prop IDs, not frame indices; every Add is guarded by a Contains check, so
        /// an ID is held at most once.
        /// </summary>
        List<int> Choose;

        #region 面板控制
        [SerializeField]
        UIFrame_Object Ending;
        /// <summary>
        /// Each opening clears the earlier selection, returns to page 1, and syncs the checkbox
        /// with the stored setting.
        /// </summary>
        public void EnterThisPanel()
        {
            SetVisible(true);
            Choose.Clear();
            InitailPage();
            AutoRongLian.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoRongLian);
        }

        public override void Initial()
        {
            base.Initial();
            Choose = new List<int>();
            Initial_CangKu();
            UIEventListener.Get(AllButton.gameObject).onClick = a =>
            {
                AllChoose();
            };

            UIEventListener.Get(RongLianButton.gameObject).onClick = a =>
            {
                RongLianButtonCilck();
            };

            UIEventListener.Get(AutoRongLianButton.gameObject).onClick = a =>
            {
                UIBlock_AutoRongLian.EnterThisPanel();
            };

            UIEventListener.Get(AutoRongLian.gameObject).onClick = a =>
            {
               // The setting is flipped first and then displayed, so the checkbox shows the value
               // just stored.
               OverAllData_Controller.PlayerSetting_OnGame.AutoRongLian = !OverAllData_Controller.PlayerSetting_OnGame.AutoRongLian ;
                AutoRongLian.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoRongLian);
            };

        }

        [SerializeField]
        UIButton AllButton;
        [SerializeField]
        UIButton RongLianButton;
        [SerializeField]
        UIButton AutoRongLianButton;
        [SerializeField]
        UI_CheckBox AutoRongLian;
        [SerializeField]
        UIBlock_AutoRongLian UIBlock_AutoRongLian;
        void RongLianButtonCilck()
        {
            // With an empty selection only the Tips_3 tip is shown. Otherwise the result prop is
            // shown and RefreshThisPanel reloads the equipment list on the same page, clamped. The
            // reload also drops selected IDs that are no longer among that page's props.
            if (Choose.Count < 1)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_3");
                return;
            }
            PropRecorder prop = PropHelper.RongLianEuip(Choose);
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new List<PropRecorder>() { prop }, 0);
            RefreshThisPanel();
        }

        #endregion
        #region 合成选择
        /// <summary>
        /// 刷新选择
        /// </summary>
        void ReFreshChoose()
        {
            // Drops every selected ID that CheckContain does not find among CurrentShowProp, which
            // holds only the current page, so selections are tied to the page being shown.
            Choose.RemoveAll(a => !PropHelper.CheckContain(CurrentShowProp,a));

            foreach (var i in EquiFrameList)
            {
                if(Choose.Contains(i.CurProp.PropID))
                {
                    i.SetState(true);
                }
                else
                {
                    i.SetState(false);
                }
            }

            // The preview is recomputed from the whole selection on every change, including an
            // empty one.
            PropRecorder material = OverAllData_Controller.GameRecorder.GetRongLianEnding(Choose);
            Ending.SetThisFrame(material);
        }

        void AllChoose()
        {
            // Adds every prop on the current page and skips IDs already chosen; props on other
            // pages are left alone.
            foreach (var i in CurrentShowProp)
            {
                if (!Choose.Contains(i.PropID))
                {
                    Choose.Add(i.PropID);
                }
            }
            ReFreshChoose();
        }

        void ChangeChoose(int PropID)
        {
            // Toggles one ID, so a second click on the same prop removes it.
            if(Choose.Contains(PropID))
            {
                Choose.Remove(PropID);
            }
            else
            {
                Choose.Add(PropID);
            }
            ReFreshChoose();
        }

        #endregion

        #region 背包

        /// <summary>
        /// 物品
        /// </summary>
        [Header("物品")]
        List<PropRecorder> TotalyShowProp;
        List<PropRecorder> CurrentShowProp;

        /// <summary>
        /// 当前的页数
        /// </summary>
        int CurrentPage = 0;
        /// <summary>
        /// 最大的页数
        /// </summary>
        int MaxPage = 0;
        /// <summary>
        /// 每页的数量
        /// </summary>
        int OnePageCount = 25;
        /// <summary>
        /// 标识页数的Label
        /// </summary>
        [SerializeField]
        UILabel PageLabel;
        /// <summary>
        /// 下一页的按钮
        /// </summary>
        [SerializeField]
        GameObject NextPage;
        /// <summary>
        /// 上一页的按钮
        /// </summary>
        [SerializeField]
        GameObject BackPage;
        [Header("仓库")]
        [SerializeField]
        UIGrid CangKuObjectGrid;

        List<Object_Frame_Choose> EquiFrameList;
        [SerializeField]
        GameObject RongLianPoint;

        void Initial_CangKu()
        {

            EquiFrameList = new List<Object_Frame_Choose>();
            // One frame per child of the grid; each gets ObjectClickEvent as its click handler.
            ToolClass.AddChildToList<Object_Frame_Choose>(EquiFrameList, CangKuObjectGrid.transform);
            foreach (var i in EquiFrameList)
            {
                UIEventListener.Get(i.gameObject).onClick = ObjectClickEvent;
            }
            // The page buttons pass the neighbouring page number unclamped, and SetCurrentPage
            // clamps it.
            UIEventListener.Get(BackPage.gameObject).onClick = a => { SetCurrentPage(CurrentPage - 1); };
            UIEventListener.Get(NextPage.gameObject).onClick = a => { SetCurrentPage(CurrentPage + 1); };
        }

        public void LoadObject()
        {
            ToolClass.LoadGrid_ToList_Count_GO<Object_Frame_Choose>(EquiFrameList, OnePageCount, "Object_Frame_Choose", CangKuObjectGrid, ObjectClickEvent, 150, 150);

            // Frames past the end of the page's props are set empty; for example, a last page with
            // 3 props fills 3 frames and empties the rest. ReFreshChoose runs afterwards so the
            // highlights match the props just placed.
            for (int i = 0; i < EquiFrameList.Count; i++)
            {
                if (i < CurrentShowProp.Count)
                {
                    EquiFrameList[i].SetThisFrame(CurrentShowProp[i]);
                }
                else
                {
                    EquiFrameList[i].SetAsEmpty();
                }
            }

            ReFreshChoose();
        }

        void ObjectClickEvent(GameObject obj)
        {
            int PropID = obj.GetComponent<Object_Frame_Choose>().CurProp.PropID;
            // A frame whose prop ID is 0 is ignored, with no sound and no change to the selection.
            if (PropID == 0)
            {
                return;
            }
            FrameWorkHelper.MonoSingleton<FrameWorkHelper.SoundPlayerManager>.Instance.PlayAnotherAfx("点击");
            ChangeChoose(PropID);
        }
        #endregion

        #region 翻页
        void InitailPage()
        {
            LoadMaxPage();
            SetCurrentPage(1);
        }

        public override void RefreshThisPanel()
        {
            LoadMaxPage();
            SetCurrentPage(CurrentPage);
        }

        void LoadMaxPage()
        {
            // Keeps only recorders whose Prop_Dic entry, looked up by PropID, has type Equi.
            TotalyShowProp = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(a => OverAllData_Controller.Prop_Dic[a.PropID].Prop_Type == Prop_Type.Equi);
            if (TotalyShowProp == null)
            {
                TotalyShowProp = new List<PropRecorder>();
            }
            MaxPage = ToolClass.GetMaxPage<PropRecorder>(TotalyShowProp, OnePageCount);
        }

        void SetCurrentPage(int page)
        {
            // Anything at or below 1 becomes 1, and anything at or above MaxPage becomes MaxPage.
            // With MaxPage 3, a request for 0 gives 1 and a request for 4 gives 3. The first check
            // wins when MaxPage is below 1.
            if (page <= 1)
            {
                CurrentPage = 1;
            }
            else if (page >= MaxPage)
            {
                CurrentPage = MaxPage;
            }
            else
            {
                CurrentPage = page;
            }
            CurrentShowProp = ToolClass.GetPageTarget<PropRecorder>(CurrentPage, MaxPage, OnePageCount, TotalyShowProp);
            PageLabel.text = string.Format("{0}/{1}", CurrentPage, MaxPage);
            LoadObject();
        }
        #endregion
        private void Update()
        {
            // Re-evaluated every frame, so the indicator follows CanRongLian_Equip without any
            // refresh call.
            RongLianPoint.gameObject.SetActive(Tips_Check_Function.CanRongLian_Equip());
        }
    }
}
