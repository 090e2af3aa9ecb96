/*
 * Shows one SyviTec's equipment slots plus a paged picker of owned items that can fill a chosen
 * slot. EnterThisPanel resolves the SyviTec's ID from its index and redraws its portrait, name,
 * type and slots. Clicking a slot records that slot's Prop_Type, index and, for BaoShi, gem type,
 * then opens the picker. LoadMaxPage filters owned items by those values, SetCurrentPage clamps
 * the page and slices it, and LoadObject fills the picker frames. Clicking a picker frame equips
 * or unequips through the SyviTec's yuLingEquipManager and refreshes UIPanel_SyviTec.
 */
namespace SyviTec.UI
{
    using FrameWorkHelper;
    using System;
    using System.Collections.Generic;
    using global::UI.FrameWork;
    using UnityEngine;
    using SyviTec.CharacterSystem;
    using SyviTec.PropSystem;

    public class UIBlock_SyviTec_Equip : UIWindows
    {
        /// <summary>
        /// Index of the SyviTec being shown; SyviTecCha_ID is the key into SyviTec_Dic derived from
        /// it in EnterThisPanel.
        /// </summary>
        private int CurSyviTec_Index;
        private int SyviTecCha_ID;
        private List<UIFrame_SyviTecEquip> uIFrame_SyviTecEquipsList;
        [SerializeField]
        private Transform SyviTecEquip_MTF;
        [SerializeField]
        private UITexture LiHui;
        [SerializeField]
        private UILabel Name;
        [SerializeField]
        private UILabel Team;
        [SerializeField]
        private UILabel ZhiYe;
        /// <summary>
        /// The slot frame whose picker is open; null means no picker, and RefreshEquip hides it in
        /// that case.
        /// </summary>
        private UIFrame_SyviTecEquip CurChoose;
        [SerializeField]
        private GameObject ShowCHooseEquip_GO;
        /// <summary>
        /// Number of picker frames per page (0x10 = 16); used both for slicing pages and for sizing
        /// the grid.
        /// </summary>
        private readonly int OnePageCount = 0x10;
        /// <summary>
        /// Every item matching the chosen slot, with a -1 entry at index 0; CurrentShowProp is the
        /// slice for the current page.
        /// </summary>
        private List<PropRecorder> TotalyShowProp = null;
        private List<PropRecorder> CurrentShowProp = null;
        private int CurrentPage = 0;
        private int MaxPage = 0;
        [SerializeField]
        private UILabel PageLabel;
        [SerializeField]
        private GameObject NextPage;
        [SerializeField]
        private GameObject BackPage;
        [Header("仓库")]
        [SerializeField]
        private UIGrid CangKuObjectGrid;
        private List<UIFrame_SyviTecEquip_Choose> CangKuobjectFramesList;
        private Prop_Type CurrentChoosePropType;
        /// <summary>
        /// Only read when CurrentChoosePropType is BaoShi; for other slot types it keeps whatever
        /// value it last had.
        /// </summary>
        private BaoShiType BaoShiType;
        private int Prop_Index;
        [SerializeField]
        private GameObject ExitButton;

        /// <summary>
        /// Collects the slot frames under SyviTecEquip_MTF, wires the picker controls, then routes
        /// every slot click to SetCurChooseEquip.
        /// </summary>
        public override void Initial()
        {
            base.Initial();
            this.uIFrame_SyviTecEquipsList = new List<UIFrame_SyviTecEquip>();
            ToolClass.AddChildToList(this.uIFrame_SyviTecEquipsList, this.SyviTecEquip_MTF);
            this.InitailThis();
            foreach (UIFrame_SyviTecEquip frame in this.uIFrame_SyviTecEquipsList)
            {
                UIEventListener.Get(frame.gameObject).onClick = new UIEventListener.VoidDelegate(this.SetCurChooseEquip);
            }
        }

        /// <summary>
        /// Wires the picker frames, the page arrows and the exit button; page arrows pass
        /// CurrentPage±1 and let SetCurrentPage clamp it.
        /// </summary>
        private void InitailThis()
        {
            this.CangKuobjectFramesList = new List<UIFrame_SyviTecEquip_Choose>();
            FrameWorkHelper.ToolClass.AddChildToList(this.CangKuobjectFramesList, this.CangKuObjectGrid.transform);
            foreach (UIFrame_SyviTecEquip_Choose all in this.CangKuobjectFramesList)
            {
                UIEventListener.Get(all.gameObject).onClick = this.ObjectClickEvent;
            }
            UIEventListener.Get(this.BackPage.gameObject).onClick = delegate (GameObject a) {
                this.SetCurrentPage(this.CurrentPage - 1);
            };
            UIEventListener.Get(this.NextPage.gameObject).onClick = delegate (GameObject a) {
                this.SetCurrentPage(this.CurrentPage + 1);
            };
            // Closing the picker clears CurChoose first, so the RefreshThisPanel that follows
            // redraws the slots without reopening the list.
            UIEventListener.Get(this.ExitButton.gameObject).onClick = delegate (GameObject a) {
                this.ShowCHooseEquip_GO.gameObject.SetActive(false);
                this.CurChoose = null;
                this.RefreshThisPanel();
            };
        }

        /// <summary>
        /// Needs CurrentChoosePropType, Prop_Index and BaoShiType already set, because InitailPage
        /// filters on them.
        /// </summary>
        private void LoadChooseEquip()
        {
            this.ShowCHooseEquip_GO.gameObject.SetActive(true);
            this.InitailPage();
        }

        /// <summary>
        /// Precondition: CurrentShowProp must be set, so this only works after SetCurrentPage has
        /// run at least once.
        /// </summary>
        public void LoadObject()
        {
            FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO<UIFrame_SyviTecEquip_Choose>(this.CangKuobjectFramesList, this.OnePageCount, "UIframe_SyviTec_EquipShow", this.CangKuObjectGrid, new Action<GameObject>(this.ObjectClickEvent), 150, 150);
            // Frames past the end of the page slice are given 0, which ObjectClickEvent then
            // ignores.
            for (int i = 0; i < this.CangKuobjectFramesList.Count; i++)
            {
                if (i < this.CurrentShowProp.Count)
                {
                    this.CangKuobjectFramesList[i].SetThisFrame(this.CurrentShowProp[i]);
                }
                else
                {
                    this.CangKuobjectFramesList[i].SetThisFrame(0);
                }
            }
        }

        /// <summary>
        /// A PropID of -1 is the entry LoadMaxPage puts first and unequips the selected slot; 0 is
        /// an empty frame and does nothing; any other ID is equipped.
        /// </summary>
        private void ObjectClickEvent(GameObject gameObject)
        {
            int propID = gameObject.GetComponent<UIFrame_SyviTecEquip_Choose>().CurProp.PropID;
            if (propID == -1)
            {
                OverAllData_Controller.SyviTec_Dic[this.SyviTecCha_ID].yuLingEquipManager.UnloadEqui(this.CurrentChoosePropType, this.Prop_Index, OverAllData_Controller.SyviTec_Dic[this.SyviTecCha_ID], true);
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_SyviTec>().RefreshThisPanel();
            }
            else if (propID != 0)
            {
                OverAllData_Controller.SyviTec_Dic[this.SyviTecCha_ID].yuLingEquipManager.LoadEqui(propID, OverAllData_Controller.SyviTec_Dic[this.SyviTecCha_ID]);
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_SyviTec>().RefreshThisPanel();
            }
        }

        private void InitailPage()
        {
            this.LoadMaxPage();
            this.SetCurrentPage(1);
        }

        /// <summary>
        /// Builds the picker list: first every owned item whose Prop_Type matches the selected
        /// slot, then for BaoShi only those of the slot's gem type.
        /// </summary>
        private void LoadMaxPage()
        {
            this.TotalyShowProp = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(delegate (PropRecorder a) {
                return OverAllData_Controller.GetProp(a.PropID).Prop_Type == this.CurrentChoosePropType;
            });
            if (this.CurrentChoosePropType == Prop_Type.BaoShi)
            {
                this.TotalyShowProp = this.TotalyShowProp.FindAll(delegate (PropRecorder a) {
                    return OverAllData_Controller.GetProp<Prop_YuLing_BaoShi>(a.PropID).BaoShiType == this.BaoShiType;
                });
            }
            // The -1 entry goes in after filtering so it is never filtered out; it counts toward
            // the paged total and sits first on page 1.
            this.TotalyShowProp.Insert(0, new PropRecorder(-1, 0L));
            this.MaxPage = ToolClass.GetMaxPage(this.TotalyShowProp, this.OnePageCount);
        }

        /// <summary>
        /// Clamps the requested page into 1..MaxPage, checking the lower bound first: with MaxPage
        /// 3, 5 becomes 3 and 0 becomes 1; if MaxPage were 0, page 1 still stays 1.
        /// </summary>
        private void SetCurrentPage(int page)
        {
            if (page <= 1)
            {
                this.CurrentPage = 1;
            }
            else if (page >= this.MaxPage)
            {
                this.CurrentPage = this.MaxPage;
            }
            else
            {
                this.CurrentPage = page;
            }
            this.CurrentShowProp = ToolClass.GetPageTarget<PropRecorder>(this.CurrentPage, this.MaxPage, this.OnePageCount, this.TotalyShowProp);
            this.PageLabel.text = $"{this.CurrentPage}/{this.MaxPage}";
            this.LoadObject();
        }

        /// <summary>
        /// Redraws portrait, name and localized SyviTec type, then passes the SyviTec's data to
        /// every slot frame.
        /// </summary>
        private void RefreshEquip()
        {
            this.LiHui.mainTexture = ConfigDataControllerCenter.Instance.GetSyviTecByIndex(this.CurSyviTec_Index).Pic_Mask.texture;
            this.Name.text = ConfigDataControllerCenter.Instance.GetSyviTecByIndex(this.CurSyviTec_Index).Name;
            this.ZhiYe.text = TextHelper.GetTureText(ConfigDataControllerCenter.Instance.GetSyviTecByIndex(this.CurSyviTec_Index).SyviTecType.ToString());
            foreach (UIFrame_SyviTecEquip frame in this.uIFrame_SyviTecEquipsList)
            {
                frame.SetThisFrame(OverAllData_Controller.SyviTec_Dic[this.SyviTecCha_ID]);
            }
            // With a slot still selected, the picker list is rebuilt so items just equipped or
            // freed show up at once.
            if (this.CurChoose == null)
            {
                this.ShowCHooseEquip_GO.gameObject.SetActive(false);
            }
            else
            {
                this.RefreProp();
            }
        }

        /// <summary>
        /// Rebuilds the filtered list but keeps the current page, which SetCurrentPage clamps if
        /// the list shrank.
        /// </summary>
        public void RefreProp()
        {
            this.LoadMaxPage();
            this.SetCurrentPage(this.CurrentPage);
        }

        public override void RefreshThisPanel()
        {
            this.RefreshEquip();
        }

        /// <summary>
        /// A null argument only clears CurChoose and leaves the picker as it is; a slot object sets
        /// the filter values and opens the picker.
        /// </summary>
        public void SetCurChooseEquip(GameObject gameObject)
        {
            if (gameObject == null)
            {
                this.CurChoose = null;
            }
            else
            {
                this.CurChoose = gameObject.GetComponent<UIFrame_SyviTecEquip>();
            }
            if (gameObject != null)
            {
                // These must be set before LoadChooseEquip, since LoadMaxPage reads them to filter
                // the list.
                this.CurrentChoosePropType = this.CurChoose.Prop_Type;
                this.Prop_Index = this.CurChoose.Index;
                if (this.CurrentChoosePropType == Prop_Type.BaoShi)
                {
                    this.BaoShiType = OverAllData_Controller.SyviTec_Dic[this.SyviTecCha_ID].yuLingEquipManager.GetEquipData(this.CurChoose.Prop_Type, this.CurChoose.Index).BaoShiType;
                }
                this.LoadChooseEquip();
            }
        }

        /// <summary>
        /// Clears CurChoose before RefreshEquip, so entering for a new SyviTec always starts with
        /// the picker hidden.
        /// </summary>
        public void EnterThisPanel(int Index)
        {
            this.CurSyviTec_Index = Index;
            this.SyviTecCha_ID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(this.CurSyviTec_Index);
            this.CurChoose = null;
            this.RefreshEquip();
        }
    }
}
