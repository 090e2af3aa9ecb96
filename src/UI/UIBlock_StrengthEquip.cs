/*
 * Drives the equipment strengthening tab. It lists every equipment record from the EquipManager of
 * the Cha_Dic entry keyed 1, pages them 25 at a time into a grid of Object_Frame_Choose slots, and
 * shows the chosen item's strength level, bonus values and material cost. A page change runs
 * SetCurrentPage, then LoadObject, then SetCurProp, then RefreshCurrent, so the selection and the
 * display are rebuilt whenever the page moves. Strengthening acts on the equipped slot matching
 * the chosen item's EquipType, not on the inventory record. Each action ends with RefreshCurrent,
 * which keeps the cost frame that gates the next click up to date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.InstanceSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem;

namespace SyviTec.UI
{
    public class UIBlock_StrengthEquip : UIWindows
    {
        /// <summary>
        /// Prop ID of the selected item. A value of 0 means nothing is selected and hides Show_GO.
        /// </summary>
        private int CurEquipID;
        /// <summary>
        /// Looked up only when CurEquipID is non-zero, so it can still hold the previous item while
        /// the ID is 0. RefreshCurrent reads it only for a non-zero ID.
        /// </summary>
        private Prop_Equipment Cur_Equip;
        private EquipType Cur_Type;

        [SerializeField]
        private GameObject Show_GO;
        [SerializeField]
        private Object_Frame_Choose CurEquip_Frame;
        [SerializeField]
        private UILabel CurStrengthLevel;
        [SerializeField]
        private UILabel NextStrengthLevel;
        [SerializeField]
        private List<UILabel> Cur_Strength_Value;
        [SerializeField]
        private List<UILabel> Next_Strength_Value;
        [SerializeField]
        private UIFrame_Object_MatCost RemandProp;
        [SerializeField]
        private UIButton StrengthButton;
        [SerializeField]
        private UIButton AutoStrengthButton;

        [Header("仓库选取")]
        private List<PropRecorder> TotalyShowProp;
        private List<PropRecorder> CurrentShowProp;
        private int CurrentPage;
        private int MaxPage;
        /// <summary>
        /// Slots per page. It is also passed to the grid loader and to the page helpers, so
        /// changing it changes both the slot count and the paging.
        /// </summary>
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

        [SerializeField]
        private GameObject QiangHuaPoint;

        /// <summary>
        /// Wires the warehouse grid and page buttons first, then the two strengthen buttons. It
        /// must run before EnterThisPanal, because paging uses CangKuobjectFramesList.
        /// </summary>
        public override void Initial()
        {
            base.Initial();
            Initial_CangKu();
            UIEventListener.Get(StrengthButton.gameObject).onClick = (l) =>
            {
                StrengthButtonClickEvent();
            };

            UIEventListener.Get(this.AutoStrengthButton.gameObject).onClick = (l) =>
            {
                this.AutoStrength();
            };
        }
        /// <summary>
        /// The guards run in order. No selection shows Tips_6, and too few materials shows Tips_1;
        /// that check uses the value RefreshCurrent last set on RemandProp. Only after both checks
        /// pass is anything strengthened.
        /// </summary>
        private void StrengthButtonClickEvent()
        {
            if (CurEquipID == 0)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_6");
                return;
            }
            if(this.RemandProp.Enough==false)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_1");
                return;
            }

            // Holding Left Control repeats strengthening while the stock of the required prop
            // covers the required count. The requirement is asked again from the same slot after
            // every step, so a cost that differs per level is followed until stock falls short.
            if (Input.GetKey(KeyCode.LeftControl))
            {
                Equip_Using a = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquipUse(Cur_Equip.EquipType);
                PropRecorder b = a.GetStrengthRemand();
                while (OverAllData_Controller.GameRecorder.GetPropNums(b.PropID) >= b.Nums)
                {
                    OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquipUse(Cur_Equip.EquipType).Strength(OverAllData_Controller.Cha_Dic[1]);
                    b = a.GetStrengthRemand();
                }
                RefreshCurrent();
                return;
            }

            OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquipUse(Cur_Equip.EquipType).Strength(OverAllData_Controller.Cha_Dic[1]);
            RefreshCurrent();
        }
        /// <summary>
        /// Strengthens through EquipManager.AutoStrength for the whole character and does not use
        /// the selection. If CheckCanStrength fails, it shows Tips_9 instead.
        /// </summary>
        private void AutoStrength()
        {
            if (!OverAllData_Controller.Cha_Dic[1].EquipManager.CheckCanStrength())
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_9");
                return;
            }

            OverAllData_Controller.Cha_Dic[1].EquipManager.AutoStrength(OverAllData_Controller.Cha_Dic[1]);
            RefreshCurrent();
        }
        /// <summary>
        /// Clearing CurEquipID before paging makes LoadObject pick the first item of page 1 instead
        /// of keeping an earlier selection.
        /// </summary>
        public void EnterThisPanal()
        {
            SetVisible(true);
            CurEquipID = 0;
            InitailPage();
        }
        /// <summary>
        /// Every selection change, including clearing with 0, goes through here so the detail area
        /// is redrawn.
        /// </summary>
        private void SetCurProp(int Prop)
        {
            CurEquipID = Prop;
            if (CurEquipID != 0)
            {
                Cur_Equip = OverAllData_Controller.GetProp<Prop_Equipment>(this.CurEquipID);
            }
            RefreshCurrent();
        }
        /// <summary>
        /// Redraws the detail area from the equipped slot of the same EquipType. It shows the
        /// current level and the level plus one, each with the UI_63 text appended. It also shows
        /// the current bonus and the bonus after one more step, both abbreviated by
        /// TranslateNumsToSuoXie. For example, AdditionCur 1200 with GetNextAddition 300 shows 1200
        /// and 1500 before abbreviation.
        /// </summary>
        private void RefreshCurrent()
        {
            if (CurEquipID == 0)
            {
                Show_GO.gameObject.SetActive(false);
            }
            else
            {
                Show_GO.gameObject.SetActive(true);
                CurEquip_Frame.SetThisFrame(CurEquipID);
                Equip_Using a ;
                // Highlights only the slot whose PropID equals the selection and switches every
                // other slot off.
                foreach (var b in this.CangKuobjectFramesList)
                {
                    b.SetState(CurEquipID != 0 && CurEquipID == b.CurProp.PropID);
                }
                a = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquipUse(Cur_Equip.EquipType);
                this.CurStrengthLevel.text =$"{a.CurStrength}" + FrameWorkHelper.TextHelper.GetTureText("UI_63");
                this.NextStrengthLevel.text =$"{(a.CurStrength+1)}" + FrameWorkHelper.TextHelper.GetTureText("UI_63");
                foreach (var r in this.Cur_Strength_Value)
                {
                    r.text =$"{FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(a.AdditionCur)}";
                }
                foreach (var r in this.Next_Strength_Value)
                {
                    r.text =$"{FrameWorkHelper.ToolClass.TranslateNumsToSuoXie( a.AdditionCur + a.GetNextAddition())}";
                }

                // The cost frame set here supplies RemandProp.Enough, which
                // StrengthButtonClickEvent checks before strengthening.
                this.RemandProp.SetThisFrame(a.GetStrengthRemand());
            }



        }

        /// <summary>
        /// Collects the slot frames already under the grid and routes their clicks to
        /// ObjectClickEvent. The page buttons move one page either way and rely on SetCurrentPage
        /// to clamp.
        /// </summary>
        private void Initial_CangKu()
        {
            CangKuobjectFramesList = new List<Object_Frame_Choose>();
            FrameWorkHelper.ToolClass.AddChildToList(CangKuobjectFramesList, CangKuObjectGrid.transform);
            foreach (var r in CangKuobjectFramesList)
            {
                UIEventListener.Get(r.gameObject).onClick = this.ObjectClickEvent;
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
        /// Fills slots in order from CurrentShowProp and empties the rest. For example, with 7
        /// items on the page, slots 0 to 6 get items and every later slot is set empty.
        /// </summary>
        public void LoadObject()
        {
            // Called with the page size, the prefab name and the click handler, before any slot is
            // filled.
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
            // As in the combining panel, an empty page clears the selection with SetCurProp(0).
            if (this.CurEquipID != 0 &&this.CurrentShowProp.CheckContain(this.CurEquipID))
            {
                SetCurProp(CurEquipID);
            }
            else
            {
                if (this.CurrentShowProp.Count > 0)
                {
                    // Selecting through ObjectClickEvent also plays the click sound, because the
                    // first slot holds an item here.
                    this.ObjectClickEvent(this.CangKuobjectFramesList[0].gameObject);
                }
                else
                {
                    this.SetCurProp(0);
                }
            }
        }
        /// <summary>
        /// A slot with PropID 0 clears the selection without playing a sound.
        /// </summary>
        private void ObjectClickEvent(GameObject obj)
        {
            this.SetCurProp(obj.GetComponent<Object_Frame_Choose>().CurProp.PropID);
            if (obj.GetComponent<Object_Frame_Choose>().CurProp.PropID == 0) { return; }
            FrameWorkHelper.MonoSingleton<FrameWorkHelper.SoundPlayerManager>.Instance.PlayAnotherAfx("点击");
        }

        private void InitailPage()
        {

            LoadMaxPage();
            this.SetCurrentPage(1);
        }
        /// <summary>
        /// The page count comes from GetMaxPage over the full list, at OnePageCount per page.
        /// </summary>
        private void LoadMaxPage()
        {

            this.TotalyShowProp = OverAllData_Controller.Cha_Dic[1].EquipManager.GetAllEqui();
            this.MaxPage = this.TotalyShowProp.GetMaxPage(this.OnePageCount);
        }
        /// <summary>
        /// Clamps the page. Anything at or below 1 becomes 1; this is checked first, so page 1 wins
        /// even when MaxPage is 0. Anything at or above MaxPage becomes MaxPage. With MaxPage 3, a
        /// request for 0 gives 1 and a request for 4 gives 3, and the label then reads like 3/3.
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
            this.PageLabel.text = string.Format("{0}/{1}", this.CurrentPage, this.MaxPage);
            LoadObject();
        }

        /// <summary>
        /// Toggles the strengthen hint every frame from Tips_Check_Function.CanMake_QiangHuaEquip.
        /// The step is skipped when no hint object is assigned.
        /// </summary>
        private void Update()
        {
            if (this.QiangHuaPoint != null)
            {
                this.QiangHuaPoint.gameObject.SetActive(Tips_Check_Function.CanMake_QiangHuaEquip());
            }

        }
    }
}
