/*
 * TuJian list panel: builds one frame per EnemyDic key, tracks the selected key and passes it to
 * UIBlock_TuJianInfo. Clicking a frame sets CurChooseIndex from its TuJianIndex. RefreshThisPanel
 * then highlights that frame, redraws every frame and loads the info block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using FrameWorkHelper;
using OverAllData_Controller;
using SyviTec.InformationSystem;

namespace SyviTec.UI
{
    public class UIPanel_TuJian : UIWindows
    {

        List<UIFrame_TuJian> uIFrame_TuJiansList;
        [SerializeField]
        UIGrid Frame_MTF;
        [SerializeField]
        UIBlock_TuJianInfo UIBlock_TuJianInfo;
        [SerializeField]
        UIScrollBar Bar;
        int CurChooseIndex;
        public override void Initial()
        {
            base.Initial();
            uIFrame_TuJiansList = new List<UIFrame_TuJian>();
            uIFrame_TuJiansList.AddChildToList(Frame_MTF.transform);
            foreach (var item in uIFrame_TuJiansList)
            {
                UIEventListener.Get(item.gameObject).onClick = SetChoose;
            }

        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            LoadTuJian();
        }
        /// <summary>
        /// Loading selects the first frame, then the given key replaces it; Index is an EnemyDic
        /// key, matched against TuJianIndex, not a list position.
        /// </summary>
        public void EnterThisPanel(int Index)
        {
            EnterThisPanel();
            CurChooseIndex = Index;
            RefreshThisPanel();
        }
        /// <summary>
        /// 加载图鉴
        /// </summary>
        void LoadTuJian()
        {
            // Keys come in the dictionary's enumeration order, which sets the grid order.
            List<int> TuJians = new List<int>(ConfigDataControllerCenter.Instance.EnemyDic.Keys);
            uIFrame_TuJiansList.LoadGrid_ToList_Count_GO(TuJians.Count, "UIFrame_TuJian", Frame_MTF, SetChoose, 250, -250, Bar);
            for (int i = 0; i < uIFrame_TuJiansList.Count; i++)
            {
                // TuJians is indexed by frame position, so the frames must not outnumber the keys.
                uIFrame_TuJiansList[i].SetThisFrame(TuJians[i]);
            }
            // Selecting the first frame gives the info block a record as soon as the list loads.
            SetChoose(uIFrame_TuJiansList[0].gameObject);
        }


        void SetChoose(GameObject gameObject)
        {
            CurChooseIndex = gameObject.GetComponent<UIFrame_TuJian>().TuJianIndex;
            RefreshThisPanel();
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            foreach (var item in uIFrame_TuJiansList)
            {
                item.SetState(CurChooseIndex == item.TuJianIndex);
                // Every frame reloads its name and picture on each selection, not only the ones
                // whose state changed.
                item.ReSetData();
            }

            UIBlock_TuJianInfo.SetThis(CurChooseIndex);
        }
    }
}
