using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// Spirit hub: a head list of every spirit and one tab per spirit panel. The chosen spirit is
    /// handed to the open tab's panel; heads of spirits not owned open the contract panel.
    /// </summary>
    public class UIpanel_SyviTec_TotalyPanel : UIWindows
    {
        public enum SyviTec_PanelType
        {
            /// <summary>
            /// 升级 (UIPanel_SyviTec)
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

        public SyviTec_PanelType CurPanel_Type;

        /// <summary>
        /// SyviTec_Dic key of the chosen spirit; 0 while character 1 owns none.
        /// </summary>
        public int Cur_YingLind_ID;

        /// <summary>
        /// Setting index of the chosen spirit.
        /// </summary>
        private int CurChooseIndex;

        private Character_SyviTec Cur_SyviTec => OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(CurChooseIndex);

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
        /// Opens the star-up popup for the chosen spirit; it is not a tab.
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

        private Dictionary<SyviTec_PanelType, NGUIStateButton_NormolSprite> TypeButtonDic;
        private Dictionary<SyviTec_PanelType, UIWindows> TypePanelDic;

        public override void Initial()
        {
            base.Initial();
            uIFrame_SyviTecHeadsList = new List<UIFrame_SyviTecHead>();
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
                SyviTec_PanelType type = item.Key;
                UIEventListener.Get(item.Value.gameObject).onClick = (GameObject a) => { SetCurPanelType(type); };
            }
            UIEventListener.Get(ShengJie_Button.gameObject).onClick = (GameObject a) =>
            {
                if (Cur_SyviTec != null)
                {
                    UIBlock_ShengJie.EnterThisPanel(Cur_SyviTec);
                }
            };
        }

        /// <summary>
        /// Entering keeps the chosen spirit and always opens the level-up tab.
        /// </summary>
        public void EnterThisPanel()
        {
            SetVisible(true);
            RefreshHead(true);
            SetCurPanelType(SyviTec_PanelType.ShengJi);
        }

        public void EnterThisPanelForBuZhen()
        {
            SetVisible(true);
            RefreshHead(true);
            SetCurPanelType(SyviTec_PanelType.BuZhen);
        }

        /// <summary>
        /// Closing the hub closes its tabs and the star-up popup with it.
        /// </summary>
        public override void SetVisible(bool state)
        {
            base.SetVisible(state);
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
        /// Called after a spirit is gained, starred up or reborn: redraws the heads, and the head
        /// lists of the level-up and lineup tabs, which do not redraw themselves then.
        /// </summary>
        public void UIPanelRefreshHead()
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            RefreshHead(false);
            if (CurPanel_Type == SyviTec_PanelType.ShengJi)
            {
                UIPanel_SyviTec.InterFaceForNew(CurChooseIndex);
            }
            else if (CurPanel_Type == SyviTec_PanelType.BuZhen)
            {
                UIPanel_BuZhen.RerefreshSyviTecHead(false);
            }
        }

        /// <summary>
        /// Owned spirits come first. The chosen spirit stays chosen; if it is not owned, the first
        /// head is taken when that one is owned.
        /// </summary>
        private void RefreshHead(bool BarToZero)
        {
            Character_NPC player = OverAllData_Controller.Cha_Dic[1];
            List<int> List = player.GetAllSyviTec(true);
            ArrayHelper.OrderByMin(List, a => player.ContainSyviTec(a) ? 1 : 0);
            ToolClass.LoadGrid_ToList_Count_GO(uIFrame_SyviTecHeadsList, List.Count, "UIFrame_SyviTecHead", SyviTec_Gird, SetChoose, 150, 150, bar_SyviTec, BarToZero);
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
            if (!player.ContainSyviTec(CurChooseIndex))
            {
                CurChooseIndex = (List.Count > 0 && player.ContainSyviTec(List[0])) ? List[0] : 0;
            }
            SetCurSyviTec(CurChooseIndex);
        }

        private void SetChoose(GameObject gameObject)
        {
            int Index = gameObject.GetComponent<UIFrame_SyviTecHead>().Index;
            if (!OverAllData_Controller.Cha_Dic[1].ContainSyviTec(Index))
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_HeCheng_NewSyviTec>().EnterThisPanel(Index);
                return;
            }
            SetCurSyviTec(Index);
            ShowCurPanel();
        }

        private void SetCurSyviTec(int Index)
        {
            CurChooseIndex = Index;
            Cur_YingLind_ID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);
            foreach (var item in uIFrame_SyviTecHeadsList)
            {
                item.SetChoose(Index != 0 && item.Index == Index);
            }
        }

        private void SetCurPanelType(SyviTec_PanelType type)
        {
            CurPanel_Type = type;
            foreach (var item in TypeButtonDic)
            {
                item.Value.SetState(item.Key == type);
            }
            foreach (var item in TypePanelDic)
            {
                if (item.Key != type)
                {
                    item.Value.SetVisible(false);
                }
            }
            ShowCurPanel();
        }

        /// <summary>
        /// The level-up tab keeps its own head list and is told which spirit to show; the lineup
        /// tab takes no spirit. The other tabs need an owned spirit and stay closed without one.
        /// </summary>
        private void ShowCurPanel()
        {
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
            Character_SyviTec character_SyviTec = Cur_SyviTec;
            if (character_SyviTec == null)
            {
                return;
            }
            switch (CurPanel_Type)
            {
                case SyviTec_PanelType.ShenTong:
                    UIBlock_ShenTong.EnterThisPanel(character_SyviTec);
                    break;
                case SyviTec_PanelType.ZhuanZhi:
                    UIPanel_SyviTecZhuanZhi.EnterThisPanel(character_SyviTec);
                    break;
                case SyviTec_PanelType.ZhuanSheng:
                    UIPanel_ZhuanSheng.EnterThisPanel(character_SyviTec);
                    break;
            }
        }
    }
}
