/*
 * Drives the HeCheng tab. Type buttons choose which inventory records are listed, and only props
 * with CanLevelUp set are kept; the list is paged 25 at a time into a grid of Object_Frame_Choose
 * slots. Choosing a slot shows the item, the prop it becomes and its first level-up material. A
 * type click runs ChangeCurrentChoosePropType, InitailPage, LoadMaxPage, SetCurrentPage(1),
 * LoadObject, SetCurProp and RefreshCurrent in turn. A craft reruns LoadMaxPage and reloads the
 * current page through RefreshThisPanel, so the list follows the changed inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_HeCheng : UIWindows
    {
        [SerializeField]
        private List<UIFrame_Object> CurentFrame;
        [SerializeField]
        private UIFrame_Object TargetFrame;
        [SerializeField]
        private GameObject ShowFrame_GO;
        /// <summary>
        /// Selected prop ID. A value of 0 means nothing is selected and hides ShowFrame_GO.
        /// </summary>
        private int CurProp;

        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;
        [SerializeField]
        private UIButton HeChengButton;
        [SerializeField]
        private UIButton AllHeCheng;

        [Header("仓库选取")]
        private List<PropRecorder> TotalyShowProp;
        private List<PropRecorder> CurrentShowProp;
        private int CurrentPage;
        private int MaxPage;
        private int OnePageCount = 25;
        [SerializeField]
        private UILabel PageLabel;
        [SerializeField]
        private GameObject NextPage;
        [SerializeField]
        private GameObject BackPage;

        [Header("仓库")]
        [SerializeField]
        private UIGrid CangKuObjectGrid;
        private List<Object_Frame_Choose> CangKuobjectFramesList;
        private Prop_Type CurrentChoosePropType;

        [Header("类型标签")]
        [SerializeField]
        private List<UIFrame_PropTypeChoose> TypeButtonList;
        /// <summary>
        /// Types listed when the chosen type is Prop_Type.All: LingPai, BaoShi and LingQi.
        /// </summary>
        private List<Prop_Type> tempType;

        [SerializeField]
        private GameObject HeChengRedPoint;

        /// <summary>
        /// Fills tempType when the component is constructed, so LoadMaxPage can filter by it for
        /// Prop_Type.All without further setup.
        /// </summary>
        public UIPanel_HeCheng()
        {
            List<Prop_Type> l1 = new List<Prop_Type>();
            l1.Add(Prop_Type.LingPai);
            l1.Add(Prop_Type.BaoShi);
            l1.Add(Prop_Type.LingQi);
            this.tempType = l1;


        }

        /// <summary>
        /// Wires the warehouse, type and page buttons first, then the single and full craft
        /// buttons.
        /// </summary>
        public override void Initial()
        {
            base.Initial();
            Initial_CangKu();
            UIEventListener.Get(HeChengButton.gameObject).onClick = (l) =>
           {
               HeCheng();
           };
            UIEventListener.Get(this.AllHeCheng.gameObject).onClick = (l) =>
            {
                this.AllHeChengEvent();
            };
        }

        /// <summary>
        /// Clicking the first type button selects that type, highlights it and loads page 1 of its
        /// list. TypeButtonList must not be empty.
        /// </summary>
        public void EnterThisPanel()
        {
            SetVisible(true);
            TypeClickEvent(TypeButtonList[0].gameObject);
            RefreshCurrent();
        }

        private void SetCurProp(int Prop)
        {
            CurProp = Prop;
            RefreshCurrent();
        }

        private void RefreshCurrent()
        {
            if (CurProp == 0)
            { ShowFrame_GO.gameObject.SetActive(false); }
            else
            {
                ShowFrame_GO.gameObject.SetActive(true);
                // Each frame in CurentFrame shows the selected prop. The target frame shows
                // TarGetLevelUpPropID, and the cost frame shows only LevelUpRemandProp[0], the
                // first requirement of the Prop_YuLing_Equip with this ID.
                foreach (var rr in CurentFrame)
                {
                    rr.SetThisFrame(CurProp);
                    int TarGet = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(CurProp).TarGetLevelUpPropID;
                    TargetFrame.SetThisFrame(TarGet);
                    this.UIFrame_Object_MatCost.SetThisFrame(OverAllData_Controller.GetProp<Prop_YuLing_Equip>(CurProp).LevelUpRemandProp[0]);
                }
            }

            // Unlike the detail area, slot highlighting runs even with no selection, which turns
            // every slot off.
            foreach (var b in this.CangKuobjectFramesList)
            {
                b.SetState(CurProp != 0 && CurProp == b.CurProp.PropID);
            }
        }
        /// <summary>
        /// Rebuilds the filtered list and reloads the same page. SetCurrentPage clamps the page, so
        /// being on page 3 when only 2 pages remain lands on page 2.
        /// </summary>
        public override void RefreshThisPanel()
        {
            LoadMaxPage();
            SetCurrentPage(CurrentPage);
        }
        /// <summary>
        /// Shows Tips_6 when nothing is chosen and Tips_7 when the cost frame reports too few
        /// materials. That report is the Enough value set by RefreshCurrent.
        /// </summary>
        private void HeCheng()
        {
            if (CurProp == 0)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_6");
                return;
            }
            if (this.UIFrame_Object_MatCost.Enough == false)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_7");
                return;
            }
            // The returned record is shown in UIPanel_ShowGetProp. The panel is then rebuilt
            // because the inventory changed.
            PropRecorder pr = OverAllData_Controller.GameRecorder.HeChengYuLingEquip(CurProp, true);
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(pr);
            RefreshThisPanel();
        }
        /// <summary>
        /// Gated by CanAllHeCheng, with Tips_8 shown otherwise. Unlike HeCheng, it ignores the
        /// selection and shows the whole returned list.
        /// </summary>
        private void AllHeChengEvent()
        {
            if (OverAllData_Controller.GameRecorder.CanAllHeCheng() == false)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_8");
                return;
            }
            List<PropRecorder> pr = OverAllData_Controller.GameRecorder.AllHeCheng();
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(pr);
            RefreshThisPanel();
        }

        /// <summary>
        /// Type buttons route to TypeClickEvent and slots to ObjectClickEvent. The page buttons
        /// step by one and rely on SetCurrentPage to clamp.
        /// </summary>
        private void Initial_CangKu()
        {
            foreach (var r in TypeButtonList)
            {
                UIEventListener.Get(r.gameObject).onClick = TypeClickEvent;
            }
            this.CangKuobjectFramesList = new List<Object_Frame_Choose>();
            FrameWorkHelper.ToolClass.AddChildToList<Object_Frame_Choose>(this.CangKuobjectFramesList, CangKuObjectGrid.transform);
            foreach (var r in CangKuobjectFramesList)
            {
                UIEventListener.Get(r.gameObject).onClick = ObjectClickEvent;
            }
            UIEventListener.Get(this.BackPage.gameObject).onClick = (l) =>
            {
                this.SetCurrentPage(this.CurrentPage - 1);
            };
            UIEventListener.Get(this.NextPage.gameObject).onClick = (l) =>
            {
                this.SetCurrentPage(this.CurrentPage + 1);
            };
        }
        /// <summary>
        /// Changing the type reloads page 1 before the button states are set. Only the clicked
        /// button is shown as selected.
        /// </summary>
        private void TypeClickEvent(GameObject go)
        {
            ChangeCurrentChoosePropType(go.GetComponent<UIFrame_PropTypeChoose>().Cur_Type);

            foreach (var r in this.TypeButtonList)
            {
                r.GetComponent<NGUIStateButton_NormolSprite>().SetState(go == r.gameObject);
            }
        }
        /// <summary>
        /// Fills slots in order from the page slice and empties the rest. For example, 7 items on a
        /// page fill slots 0 to 6.
        /// </summary>
        public void LoadObject()
        {
            FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO<Object_Frame_Choose>(this.CangKuobjectFramesList, this.OnePageCount, "Object_Frame_Choose", this.CangKuObjectGrid, ObjectClickEvent);
            for (int a = 0; a < this.CangKuobjectFramesList.Count; a++)
            {
                if (a < this.CurrentShowProp.Count)
                {
                    this.CangKuobjectFramesList[a].SetThisFrame(this.CurrentShowProp[a]);
                }
                else
                {
                    this.CangKuobjectFramesList[a].SetAsEmpty();
                }
            }
            // The selection is kept only if it is still on this page. Otherwise the first item is
            // picked. An empty page clears the selection.
            if (CurProp != 0 && CurrentShowProp.CheckContain(this.CurProp))
            {
                SetCurProp(CurProp);
            }
            else
            {
                if (this.CurrentShowProp.Count > 0)
                {
                    // Picking the first slot goes through ObjectClickEvent, so it plays the click
                    // sound too.
                    this.ObjectClickEvent(this.CangKuobjectFramesList[0].gameObject);
                }
                else
                {
                    SetCurProp(0);
                }
            }
        }
        /// <summary>
        /// Empty slots clear the selection silently, and only a real item plays the click sound.
        /// </summary>
        private void ObjectClickEvent(GameObject obj)
        {
            int a = obj.GetComponent<Object_Frame_Choose>().CurProp.PropID;
            SetCurProp(a);
            if (a == 0) { return; }
            FrameWorkHelper.MonoSingleton<FrameWorkHelper.SoundPlayerManager>.Instance.PlayAnotherAfx("点击");
        }
        private void ChangeCurrentChoosePropType(Prop_Type propType)
        {
            CurrentChoosePropType = propType;
            InitailPage();
        }

        private void InitailPage()
        {

            LoadMaxPage();
            this.SetCurrentPage(1);
        }
        /// <summary>
        /// For Prop_Type.All, a record is kept when its prop type is in tempType; for any other
        /// type, when it equals CurrentChoosePropType. A second pass keeps only props with
        /// CanLevelUp, so an item of a listed type that cannot level up never appears.
        /// </summary>
        private void LoadMaxPage()
        {
            if (CurrentChoosePropType == Prop_Type.All)
            {
                this.TotalyShowProp = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(a => this.tempType.Contains(OverAllData_Controller.GetProp(a.PropID).Prop_Type));
            }
            else
            {
                this.TotalyShowProp = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(a => OverAllData_Controller.Prop_Dic[a.PropID].Prop_Type == CurrentChoosePropType);
            }
            if (this.TotalyShowProp == null) { this.TotalyShowProp = new List<PropRecorder>(); }

            this.TotalyShowProp = this.TotalyShowProp.FindAll(a => OverAllData_Controller.GetProp(a.PropID).CanLevelUp == true);

            this.MaxPage = this.TotalyShowProp.GetMaxPage(this.OnePageCount);
        }
        /// <summary>
        /// Clamps the page into the range 1 to MaxPage, checking the lower bound first. For
        /// example, with MaxPage 2, a request for 0 becomes 1 and a request for 5 becomes 2. The
        /// label reads like 2/2 before the slots are reloaded.
        /// </summary>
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
            this.CurrentShowProp = this.CurrentPage.GetPageTarget<PropRecorder>(MaxPage, OnePageCount, TotalyShowProp);
            this.PageLabel.text = string.Format( "{0}/{1}",this.CurrentPage,this.MaxPage);
            LoadObject();
        }

        /// <summary>
        /// Updates the HeCheng hint every frame from CanHeCheng_Equip.
        /// </summary>
        private void Update()
        {
            this.HeChengRedPoint.gameObject.SetActive(Tips_Check_Function.CanHeCheng_Equip());
        }
    }
}
