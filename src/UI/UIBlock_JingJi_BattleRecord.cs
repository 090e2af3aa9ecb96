/*
 * Shows the JingJi battle records returned by GetCountByOrder_DaoShu, one per child frame
 * collected under MTF in Initial. EnterThisBlock makes the block visible and refills those frames.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIBlock_JingJi_BattleRecord : UIWindows
    {
        List<UIFrame_JingJiBattleRecord> uIFrame_JingJiBattleRecordsList;
        public Transform MTF;
        public override void Initial()
        {
            base.Initial();
            uIFrame_JingJiBattleRecordsList = new List<UIFrame_JingJiBattleRecord>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_JingJiBattleRecordsList, MTF);
        }

        public void EnterThisBlock()
        {
            SetVisible(true);
            Refre();
        }
        private void Refre()
        {
            var Records = OverAllData_Controller.GameRecorder.jingJiManager.jingJIBattleRecordsList;
            Records = FrameWorkHelper.ToolClass.GetCountByOrder_DaoShu(Records, 10);//反序并取前十
            // Frames past the record count are hidden, and records past the frame count are not
            // shown. A filled frame reactivates itself in SetThisFrame, so a frame hidden earlier
            // comes back once a record reaches it.
            for (int i = 0; i < uIFrame_JingJiBattleRecordsList.Count; i++)
            {
                if (i < Records.Count)
                {
                    uIFrame_JingJiBattleRecordsList[i].SetThisFrame(Records[i]);
                }
                else
                {
                    uIFrame_JingJiBattleRecordsList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
