/*
 * Shows every hero of the player (character 1 in Cha_Dic) as a head in a grid, and switches
 * between five sub-panels with tab buttons, passing the selected hero to the open one. Initial
 * wires the head clicks, the tab buttons and the rank-up button once. EnterThisPanel or
 * EnterThisPanelForBuZhen then fills the heads, picks a hero and opens the level-up or formation
 * tab. The selection lives in CurChooseIndex, where 0 means none, and the tab lives in
 * CurPanel_Type. SetChoose and SetCurPanelType both end in ShowCurPanel, which enters the
 * sub-panel for that pair, while a click on an unowned head opens the synthesis window instead.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 英灵总面板：左侧全部英灵头像，右侧按分类按钮切换升级、神通、转职、转生、布阵子面板。
    /// 选中的英灵交给打开的子面板；未拥有的头像打开合成面板。
    /// </summary>
    public class UIpanel_SyviTec_TotalyPanel : UIWindows
    {
        /// <summary>
        /// Each value is a key of both TypeButtonDic and TypePanelDic, so a new tab needs a button,
        /// a panel and a case in ShowCurPanel.
        /// </summary>
        public enum SyviTec_PanelType
        {
            /// <summary>
            /// 升级
            /// </summary>
            ShengJi,
            /// <summary>
            /// 神通
            /// </summary>
            ShenTong,
            /// <summary>
            /// 转职
            /// </summary>
            ZhuanZhi,
            /// <summary>
            /// 转生
            /// </summary>
            ZhuanSheng,
            /// <summary>
            /// 布阵
            /// </summary>
            BuZhen,
        }

        /// <summary>
        /// Written only by SetCurPanelType; ShowCurPanel and UIPanelRefreshHead read it to decide
        /// which sub-panel to enter or refresh.
        /// </summary>
        public SyviTec_PanelType CurPanel_Type;

        /// <summary>
        /// 当前英灵在 SyviTec_Dic 中的ID，没有时为0
        /// </summary>
        public int Cur_YingLind_ID;

        /// <summary>
        /// Hero index, as carried by the heads and passed to GetSyviTecByIndex; 0 means no hero is
        /// selected, which is what RefreshHead leaves when the player owns none.
        /// </summary>
        private int CurChooseIndex;

        /// <summary>
        /// Collected from the grid's children in Initial and handed to the grid loader in
        /// RefreshHead; each head keeps the index of the hero it shows.
        /// </summary>
        private List<UIFrame_SyviTecHead> uIFrame_SyviTecHeadsList;
        [SerializeField]
        private UIGrid SyviTec_Gird;
        [SerializeField]
        private UIScrollBar bar_SyviTec;

        [Header("分类按钮")]
        [SerializeField]
        private NGUIStateButton_NormolSprite ShengJi_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite ShenTong_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite ZhuanZhi_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite ZhuanSheng_Button;
        [SerializeField]
        private NGUIStateButton_NormolSprite BuZhen_Button;
        /// <summary>
        /// 升阶（弹出，不是分类）
        /// </summary>
        [SerializeField]
        private GameObject ShengJie_Button;

        [Header("子面板")]
        [SerializeField]
        private UIPanel_SyviTec UIPanel_SyviTec;
        [SerializeField]
        private UIBlock_ShenTong UIBlock_ShenTong;
        [SerializeField]
        private UIPanel_SyviTecZhuanZhi UIPanel_SyviTecZhuanZhi;
        [SerializeField]
        private UIPanel_ZhuanSheng UIPanel_ZhuanSheng;
        [SerializeField]
        private UIPanel_BuZhen UIPanel_BuZhen;
        [SerializeField]
        private UIBlock_ShengJie UIBlock_ShengJie;

        /// <summary>
        /// Both maps hold the same five keys; SetCurPanelType walks them to light one button and
        /// hide the other panels.
        /// </summary>
        private Dictionary<SyviTec_PanelType, NGUIStateButton_NormolSprite> TypeButtonDic;
        private Dictionary<SyviTec_PanelType, UIWindows> TypePanelDic;

        /// <summary>
        /// Looked up on every read, so it follows CurChooseIndex and the player's current data; the
        /// callers check it for null first.
        /// </summary>
        private Character_SyviTec Cur_SyviTec => OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(CurChooseIndex);

        public override void Initial()
        {
            base.Initial();
            uIFrame_SyviTecHeadsList = new List<UIFrame_SyviTecHead>();
            // Heads already under the grid get their click handler here; RefreshHead also hands
            // SetChoose to the grid loader.
            ToolClass.AddChildToList(uIFrame_SyviTecHeadsList, SyviTec_Gird.transform);
            foreach (var item in uIFrame_SyviTecHeadsList)
            {
                UIEventListener.Get(item.gameObject).onClick = SetChoose;
            }
            TypeButtonDic = new Dictionary<SyviTec_PanelType, NGUIStateButton_NormolSprite>()
            {
                { SyviTec_PanelType.ShengJi, ShengJi_Button },
                { SyviTec_PanelType.ShenTong, ShenTong_Button },
                { SyviTec_PanelType.ZhuanZhi, ZhuanZhi_Button },
                { SyviTec_PanelType.ZhuanSheng, ZhuanSheng_Button },
                { SyviTec_PanelType.BuZhen, BuZhen_Button },
            };
            TypePanelDic = new Dictionary<SyviTec_PanelType, UIWindows>()
            {
                { SyviTec_PanelType.ShengJi, UIPanel_SyviTec },
                { SyviTec_PanelType.ShenTong, UIBlock_ShenTong },
                { SyviTec_PanelType.ZhuanZhi, UIPanel_SyviTecZhuanZhi },
                { SyviTec_PanelType.ZhuanSheng, UIPanel_ZhuanSheng },
                { SyviTec_PanelType.BuZhen, UIPanel_BuZhen },
            };
            foreach (var item in TypeButtonDic)
            {
                // Copied to a local so each lambda calls SetCurPanelType with its own tab.
                SyviTec_PanelType type = item.Key;
                UIEventListener.Get(item.Value.gameObject).onClick = (GameObject a) => { SetCurPanelType(type); };
            }
            // Rank-up is a popup beside the tabs, not one of them: it opens over the current tab
            // and does nothing while no hero is selected.
            UIEventListener.Get(ShengJie_Button).onClick = (GameObject a) =>
            {
                if (Cur_SyviTec != null)
                {
                    UIBlock_ShengJie.EnterThisPanel(Cur_SyviTec);
                }
            };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            // Heads are rebuilt before the tab is set, because ShowCurPanel reads the selection
            // that RefreshHead picks.
            RefreshHead(true);
            SetCurPanelType(SyviTec_PanelType.ShengJi);
        }

        public void EnterThisPanelForBuZhen()
        {
            SetVisible(true);
            RefreshHead(true);
            // Same order as EnterThisPanel; only the starting tab differs.
            SetCurPanelType(SyviTec_PanelType.BuZhen);
        }

        /// <summary>
        /// 关闭时子面板和升阶一起关闭
        /// </summary>
        public override void SetVisible(bool state)
        {
            base.SetVisible(state);
            // TypePanelDic is null until Initial runs, so a hide before then touches only this
            // window; the rank-up popup is not in the map and is closed on its own.
            if (!state && TypePanelDic != null)
            {
                foreach (var item in TypePanelDic.Values)
                {
                    item.SetVisible(false);
                }
                UIBlock_ShengJie.SetVisible(false);
            }
        }

        /// <summary>
        /// 获得、升阶、转生之后刷新头像，以及升级、布阵子面板的头像和阵容
        /// </summary>
        public void UIPanelRefreshHead()
        {
            // Skipped while hidden, since the next EnterThisPanel rebuilds the heads anyway.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            RefreshHead(false);
            // Only the level-up and formation tabs show heads or a lineup of their own, so only
            // they are refreshed; the other tabs keep what they show.
            if (CurPanel_Type == SyviTec_PanelType.ShengJi)
            {
                UIPanel_SyviTec.InterFaceForNew(CurChooseIndex);
            }
            else if (CurPanel_Type == SyviTec_PanelType.BuZhen)
            {
                UIPanel_BuZhen.RerefreshSyviTecHead(false);
                UIPanel_BuZhen.RefreshZhenRong();
            }
        }

        /// <summary>
        /// 排序同升级面板；当前英灵未拥有时选第一个拥有的
        /// </summary>
        private void RefreshHead(bool BarToZero)
        {
            Character_NPC player = OverAllData_Controller.Cha_Dic[1];
            List<int> List = player.GetAllSyviTec(true);
            // The list holds hero indices. The sort key is 1 for an owned hero and 0 for one not
            // owned, so the two kinds end up grouped.
            ArrayHelper.OrderByMin(List, a => player.ContainSyviTec(a) ? 1 : 0);
            ToolClass.LoadGrid_ToList_Count_GO(uIFrame_SyviTecHeadsList, List.Count, "UIFrame_SyviTecHead", SyviTec_Gird, SetChoose, 150, 150, bar_SyviTec, BarToZero);
            // Heads beyond the hero count stay in the list but are hidden, so later refreshes can
            // reuse them.
            for (int i = 0; i < uIFrame_SyviTecHeadsList.Count; i++)
            {
                if (i < List.Count)
                {
                    uIFrame_SyviTecHeadsList[i].SetThisFrame(List[i]);
                }
                else
                {
                    uIFrame_SyviTecHeadsList[i].gameObject.SetActive(false);
                }
            }
            // Keeps the selection while the player still owns that hero, otherwise takes the first
            // owned index in the sorted list. For example, selection 7 no longer owned, with list
            // [4, 2, 5] where only 2 and 5 are owned, gives 2. If nothing is owned, List.Find
            // returns 0 and no head is highlighted.
            SetCurSyviTec(player.ContainSyviTec(CurChooseIndex) ? CurChooseIndex : List.Find(player.ContainSyviTec));
        }

        private void SetChoose(GameObject gameObject)
        {
            // The hero index the head was filled with by SetThisFrame.
            int Index = gameObject.GetComponent<UIFrame_SyviTecHead>().Index;
            if (!OverAllData_Controller.Cha_Dic[1].ContainSyviTec(Index))
            {
                // An unowned hero opens the synthesis window for that index and leaves the current
                // selection and tab unchanged.
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_HeCheng_NewSyviTec>().EnterThisPanel(Index);
                return;
            }
            SetCurSyviTec(Index);
            // Re-enters the open tab so it shows the newly chosen hero.
            ShowCurPanel();
        }

        private void SetCurSyviTec(int Index)
        {
            CurChooseIndex = Index;
            // Derived again on every selection change, so the ID and CurChooseIndex stay paired.
            Cur_YingLind_ID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);
            foreach (var item in uIFrame_SyviTecHeadsList)
            {
                // Index 0 highlights no head, even if a head carries index 0.
                item.SetChoose(Index != 0 && item.Index == Index);
            }
        }

        private void SetCurPanelType(SyviTec_PanelType type)
        {
            CurPanel_Type = type;
            foreach (var item in TypeButtonDic)
            {
                // Lights the chosen tab button and unlights the other four.
                item.Value.SetState(item.Key == type);
            }
            foreach (var item in TypePanelDic)
            {
                // The chosen panel is not hidden here. ShowCurPanel enters it right after, or
                // leaves it as it was when no hero is selected.
                if (item.Key != type)
                {
                    item.Value.SetVisible(false);
                }
            }
            ShowCurPanel();
        }

        /// <summary>
        /// 升级面板有自己的头像，告诉它当前英灵；布阵不需要英灵；其余没有英灵时不打开
        /// </summary>
        private void ShowCurPanel()
        {
            // Level-up and formation open without a selected hero, and the level-up panel is told
            // the hero only when the index is not 0.
            switch (CurPanel_Type)
            {
                case SyviTec_PanelType.ShengJi:
                    UIPanel_SyviTec.EnterThisPanel();
                    if (CurChooseIndex != 0)
                    {
                        UIPanel_SyviTec.InterFaceForNew(CurChooseIndex);
                    }
                    return;
                case SyviTec_PanelType.BuZhen:
                    UIPanel_BuZhen.EnterThisPanel();
                    return;
            }
            // Divine-skill, job-change and rebirth need a hero object; with none selected, nothing
            // is opened.
            if (Cur_SyviTec == null)
            {
                return;
            }
            switch (CurPanel_Type)
            {
                case SyviTec_PanelType.ShenTong:
                    UIBlock_ShenTong.EnterThisPanel(Cur_SyviTec);
                    break;
                case SyviTec_PanelType.ZhuanZhi:
                    UIPanel_SyviTecZhuanZhi.EnterThisPanel(Cur_SyviTec);
                    break;
                case SyviTec_PanelType.ZhuanSheng:
                    UIPanel_ZhuanSheng.EnterThisPanel(Cur_SyviTec);
                    break;
            }
        }
    }
}
