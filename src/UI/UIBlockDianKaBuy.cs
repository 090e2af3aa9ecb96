/*
 * Shows the DianKa sell records from the game recorder as a scrolling grid of UIFrame_DianKaBuy
 * rows. Initial collects the rows already under the grid. RefreshData sizes the row pool through
 * ToolClass, then fills or hides each row. Update repeats RefreshData every frame while the block
 * is active, so buys or get-backs made from a row show up without an explicit refresh call.
 */
using System;
using System.Collections.Generic;
using FrameWorkHelper;
using SyviTec.KeJinSystem;
using UI;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIBlockDianKaBuy : UIWindows
    {
        List<UIFrame_DianKaBuy> uIFrame_DianKaBuysList;
        [SerializeField]
        private UIGrid DianKaGrid;
        [SerializeField]
        private UIScrollBar UIScrollBar;
        [SerializeField]
        private GameObject Empty;

        public override void Initial()
        {
            base.Initial();
            uIFrame_DianKaBuysList = new List<UIFrame_DianKaBuy>();
            ToolClass.AddChildToList(uIFrame_DianKaBuysList, DianKaGrid.transform);
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            RefreshData(true);
        }

        public void RefreshData(bool BarToZero)
        {
            List<DianKaSell_Record> List = OverAllData_Controller.GameRecorder.GetDianKaManger().GetRecord();
            ToolClass.LoadGrid_ToList_Count(uIFrame_DianKaBuysList, List.Count, "DianKaFrame", DianKaGrid, null, 0, -150, UIScrollBar, BarToZero);

            // The pool can hold more rows than there are records, so surplus rows are hidden
            // rather than destroyed. For example, 5 rows and 3 records leaves rows 3 and 4
            // inactive until a later refresh reuses them.
            for (int i = 0; i < uIFrame_DianKaBuysList.Count; i++)
            {
                if (i < List.Count)
                {
                    uIFrame_DianKaBuysList[i].SetThisFrame(List[i]);
                }
                else
                {
                    uIFrame_DianKaBuysList[i].gameObject.SetActive(false);
                }
            }
            Empty.SetActive(List.Count == 0);
        }

        /// <summary>
        /// Runs every frame with BarToZero false, so the scroll bar stays where it is between
        /// frames. EnterThisPanel is the caller that passes true.
        /// </summary>
        private void Update()
        {
            RefreshData(false);
        }
    }
}
