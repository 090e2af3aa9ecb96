using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// Home panel of the game screen: the equipment and wing character 1 wears, and the bag, 25
    /// items a page. Clicking a bag item opens the panel that uses it.
    /// </summary>
    public class UIPanel_EquipAndObject : UIWindows
    {
        [Header("装备")]
        [SerializeField]
        private Transform Equip_MTF;
        /// <summary>
        /// One frame per worn slot; each frame's CurrentFrameType names its slot.
        /// </summary>
        private List<UIFrame_EquipShow> uIFrame_EquipShowsList;
        [SerializeField]
        private WingShow WingShow;

        [Header("背包")]
        [SerializeField]
        private UIGrid CangKuObjectGrid;
        private List<UIFrame_Object_DragIcon> CangKuobjectFramesList;
        private readonly int OnePageCount = 25;
        private List<PropRecorder> TotalyShowProp = null;
        private List<PropRecorder> CurrentShowProp = null;
        private int CurrentPage = 1;
        private int MaxPage = 0;
        [SerializeField]
        private UILabel PageLabel;
        [SerializeField]
        private GameObject NextPage;
        [SerializeField]
        private GameObject BackPage;
        [SerializeField]
        private GameObject ZhengLiButton;
        [SerializeField]
        private GameObject CangKuButton;

        /// <summary>
        /// Tokens that UIBlockUseLingPai trades for prop 80.
        /// </summary>
        private static readonly List<int> LingPaiPropID = new List<int>() { 89, 90, 91 };

        public override void Initial()
        {
            base.Initial();
            uIFrame_EquipShowsList = new List<UIFrame_EquipShow>();
            ToolClass.AddChildToList(uIFrame_EquipShowsList, Equip_MTF);

            CangKuobjectFramesList = new List<UIFrame_Object_DragIcon>();
            ToolClass.AddChildToList(CangKuobjectFramesList, CangKuObjectGrid.transform);
            foreach (var item in CangKuobjectFramesList)
            {
                UIEventListener.Get(item.gameObject).onClick = ObjectClickEvent;
            }
            UIEventListener.Get(BackPage.gameObject).onClick = (GameObject a) => { SetCurrentPage(CurrentPage - 1); };
            UIEventListener.Get(NextPage.gameObject).onClick = (GameObject a) => { SetCurrentPage(CurrentPage + 1); };
            // ZhengLi sorts the bag and refreshes this panel itself.
            UIEventListener.Get(ZhengLiButton.gameObject).onClick = (GameObject a) => { OverAllData_Controller.GameRecorder.ZhengLi(); };
            UIEventListener.Get(CangKuButton.gameObject).onClick = (GameObject a) =>
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ObjectPanel>().EnterThisPanel();
            };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            CurrentPage = 1;
            Refre();
        }

        /// <summary>
        /// GameRecorder calls this on every prop change, also while the panel is hidden or has not
        /// run Initial yet; then there is nothing to redraw, and EnterThisPanel redraws it all.
        /// </summary>
        public override void RefreshThisPanel()
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            Refre();
        }

        private void Refre()
        {
            foreach (var item in uIFrame_EquipShowsList)
            {
                item.SetThisFrame(OverAllData_Controller.Cha_Dic[1]);
            }
            LoadMaxPage();
            SetCurrentPage(CurrentPage);
        }

        public void RefreWingShow()
        {
            // CurPeiDai 0 (no wing worn) hides the wing.
            WingShow.SetThisFrame(OverAllData_Controller.GameRecorder.GetWingData().CurPeiDai);
        }

        private void LoadMaxPage()
        {
            TotalyShowProp = new List<PropRecorder>(OverAllData_Controller.GameRecorder.propRecordersList);
            MaxPage = ToolClass.GetMaxPage(TotalyShowProp, OnePageCount);
        }

        private void SetCurrentPage(int page)
        {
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
            CurrentShowProp = ToolClass.GetPageTarget(CurrentPage, MaxPage, OnePageCount, TotalyShowProp);
            PageLabel.text = string.Format("{0}/{1}", CurrentPage, MaxPage);
            LoadObject();
        }

        /// <summary>
        /// Cells past the page's item count are hidden.
        /// </summary>
        private void LoadObject()
        {
            ToolClass.LoadGrid_ToList_Count_GO(CangKuobjectFramesList, OnePageCount, "UIFrame_Object_DragIcon", CangKuObjectGrid, ObjectClickEvent, 150, 150);
            for (int i = 0; i < CangKuobjectFramesList.Count; i++)
            {
                CangKuobjectFramesList[i].gameObject.SetActive(i < CurrentShowProp.Count);
                if (i < CurrentShowProp.Count)
                {
                    CangKuobjectFramesList[i].SetThisFrame(CurrentShowProp[i]);
                }
            }
        }

        /// <summary>
        /// Tokens open the token exchange, equipment the equip panel and chests the chest panel.
        /// Other special items take effect at once and one is used up when the effect says so;
        /// effects that open their own panel return false and leave the item to that panel.
        /// </summary>
        private void ObjectClickEvent(GameObject gameObject)
        {
            int PropID = gameObject.GetComponent<UIFrame_Object_DragIcon>().CurProp.PropID;
            if (PropID == 0)
            {
                return;
            }
            if (LingPaiPropID.Contains(PropID))
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlockUseLingPai>().EnterThisPanel(PropID);
                return;
            }
            Prop prop = OverAllData_Controller.GetProp(PropID);
            switch (prop.Prop_Type)
            {
                case Prop_Type.Equi:
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ChangeEqui>().EnterThisPanel(PropID);
                    break;
                case Prop_Type.BaoXiang:
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_UseBaoXiang>().EnterThisPanel(PropID);
                    break;
                case Prop_Type.Special:
                    if (prop.UseInDaily(OverAllData_Controller.Cha_Dic[1]))
                    {
                        OverAllData_Controller.GameRecorder.ChangeProp(PropID, 1, false);
                    }
                    break;
            }
        }
    }
}
