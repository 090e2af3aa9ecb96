/*
 * Runs the research window: four category tabs, each showing one container of UIFrame_YanJiu
 * cells, plus a UIBlock_KeJiInfo for the chosen cell. Initial has to run before the other methods,
 * since it collects the tab frames and the cells of every container and binds their clicks.
 * Choosing a tab activates only its container, redraws all cells and selects the first active one.
 * Choosing a cell highlights it and fills the info block. Refresh is what UIBlock_KeJiInfo calls
 * after learning, and Update lights each tab's red dot when any cell in its container can be
 * learned.
 */
using UnityEngine;
using UI.FrameWork;
using SyviTec.CharacterSystem;
using SyviTec.BagSystem;
using System.Collections.Generic;
using FrameWorkHelper;

namespace SyviTec.UI
{
    public class UIPanelYanJiu : UIWindows, IRefreInterface
    {
        /// <summary>
        /// Tab frames gathered from the children of ChooseFrame_MTF in Initial.
        /// </summary>
        List<UIPanelYanJiuTypeChooseFrame> uIPanelYanJiuTypeChooseFramesList;
        [SerializeField]
        Transform ChooseFrame_MTF;
        /// <summary>
        /// Cells from every category container, including ones that are currently hidden.
        /// </summary>
        List<UIFrame_YanJiu> uIFrame_YanJiusList;
        /// <summary>
        /// SetPanelType activates only the container whose GameObject equals the Maker, Asset,
        /// Battle or Other field for the chosen type.
        /// </summary>
        [SerializeField]
        List<Transform> AllMTF;

        /// <summary>
        /// Selected cell's Index; 0 makes SetChoose stop before touching highlights or the info
        /// block.
        /// </summary>
        int Cur_ChooseIndex;
        UIPanelYanJiuType Cur_PanelType;
        [SerializeField]
        GameObject Maker, Asset, Battle, Other;

        [SerializeField]
        UIBlock_KeJiInfo UIBlock_KeJiInfo;
        [SerializeField]
        GameObject RedPoint_1, RedPoint_2, RedPoint_3, RedPoint_4;
        public override void Initial()
        {
            base.Initial();
            uIPanelYanJiuTypeChooseFramesList = new List<UIPanelYanJiuTypeChooseFrame>();
            uIPanelYanJiuTypeChooseFramesList.AddChildToList<UIPanelYanJiuTypeChooseFrame>(ChooseFrame_MTF);
            foreach(var item in uIPanelYanJiuTypeChooseFramesList)
            {
                UIEventListener.Get(item.gameObject).onClick = ClickType;
            }
            uIFrame_YanJiusList = new List<UIFrame_YanJiu>();
            foreach(Transform item in AllMTF)
            {
                uIFrame_YanJiusList.AddChildToList(item);
            }
            foreach(var item in uIFrame_YanJiusList)
            {
                UIEventListener.Get(item.gameObject).onClick = FrameClick;
            }
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            // Opening always resets to the Maker tab.
            SetPanelType(UIPanelYanJiuType.Maker);
        }
        void ClickType(GameObject gameObject)
        {
            SetPanelType(gameObject.GetComponent<UIPanelYanJiuTypeChooseFrame>().UIPanelYanJiuType);
        }
        void FrameClick(GameObject gameObject)
        {
            SetChoose(gameObject.GetComponent<UIFrame_YanJiu>().Index);
        }
        void SetPanelType(UIPanelYanJiuType uIPanelYanJiuType)
        {
            Cur_PanelType = uIPanelYanJiuType;
            foreach (var item in uIPanelYanJiuTypeChooseFramesList)
            {
                item.SetState(item.UIPanelYanJiuType == Cur_PanelType);
            }
            // Each case leaves only the matching container active; a type with no case leaves
            // every container as it was.
            switch (Cur_PanelType)
            {
                case UIPanelYanJiuType.Maker:
                    foreach(var item in AllMTF)
                    {
                        item.gameObject.SetActive((item.gameObject == Maker) ? true : false);
                    }
                    break;
                case UIPanelYanJiuType.Asset:
                    foreach (var item in AllMTF)
                    {
                        item.gameObject.SetActive((item.gameObject == Asset) ? true : false);
                    }
                    break;
                case UIPanelYanJiuType.Battle:
                    foreach (var item in AllMTF)
                    {
                        item.gameObject.SetActive((item.gameObject == Battle) ? true : false);
                    }
                    break;
                case UIPanelYanJiuType.Other:
                    foreach (var item in AllMTF)
                    {
                        item.gameObject.SetActive((item.gameObject == Other) ? true : false);
                    }
                    break;
            }
            // All cells redraw, hidden ones too, and this clears every highlight before a new
            // selection is applied.
            for (int i = 0; i < uIFrame_YanJiusList.Count; i++)
            {
                uIFrame_YanJiusList[i].SetThisFrame();
            }
            // Picks the first active cell in list order; if none is active, Cur_ChooseIndex keeps
            // its earlier value.
            foreach(var item in uIFrame_YanJiusList)
            {
                if(item.gameObject.activeInHierarchy)
                {
                    SetChoose(item.Index);
                    break;
                }
            }
        }
        void SetChoose(int ID)
        {
            Cur_ChooseIndex = ID;
            // Stores the ID first, so a 0 still becomes the current selection even though nothing
            // else changes.
            if (Cur_ChooseIndex == 0)
            {
                return;
            }
            
            foreach(var item in uIFrame_YanJiusList)
            {
                item.SetState(item.Index == Cur_ChooseIndex);
            }
            UIBlock_KeJiInfo.SetThisBlock(Cur_ChooseIndex);

        }
        /// <summary>
        /// Redrawing clears highlights, so the current selection is reapplied to restore the
        /// highlight and refresh the info block.
        /// </summary>
        public void Refresh()
        {
            for (int i = 0; i < uIFrame_YanJiusList.Count; i++)
            {
                uIFrame_YanJiusList[i].SetThisFrame();
            }
            SetChoose(Cur_ChooseIndex);
        }
        void Update()
        {
            // Each tab's dot is recomputed every frame by scanning its container.
            RedPoint_1.gameObject.SetActive(CheckCanLearn(Maker.transform));
            RedPoint_2.gameObject.SetActive(CheckCanLearn(Asset.transform));
            RedPoint_3.gameObject.SetActive(CheckCanLearn(Battle.transform));
            RedPoint_4.gameObject.SetActive(CheckCanLearn(Other.transform));
        }
        public bool CheckCanLearn(Transform MTF)
        {
            // Every direct child is expected to carry UIFrame_YanJiu; returns true on the first
            // learnable entry and false for an empty container.
            for (int i = 0; i < MTF.childCount; i++)
            {
                int Index = MTF.GetChild(i).GetComponent<UIFrame_YanJiu>().Index;
                if (CharacterHelper.KeJiDic[Index].CheckCanLearn_NoTips())
                {
                    return true;
                }
            }
            return false;
        }
    }

}
