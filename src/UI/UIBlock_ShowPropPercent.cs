/*
 * Shows the drop chances of the current prize pool. Initial collects the percent frames under
 * DropPercent_MTF. EnterThisPanel looks up the pool for GameRecorder.Cur_JiangChiIndex in
 * CharacterHelper.ChouJiangDIc and gives frame i the first drop and the Drop_Percent of JiangChi
 * entry i.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.ChouJiangSystem;

namespace SyviTec.UI
{
    public class UIBlock_ShowPropPercent : UIWindows
    {
        private List<UIFrame_DropPercent> uIFrame_DropPercents;
        [SerializeField] private Transform DropPercent_MTF;

        public override void Initial()
        {
            base.Initial();
            uIFrame_DropPercents = new List<UIFrame_DropPercent>();
            ToolClass.AddChildToList(uIFrame_DropPercents, DropPercent_MTF);
        }
        public void EnterThisPanel()
        {
            SetVisible(true);

            int ChouJiangCha_ID = OverAllData_Controller.GameRecorder.Cur_JiangChiIndex;

            ChouJiangData data = CharacterHelper.ChouJiangDIc[ChouJiangCha_ID];

            // The loop runs over the frames, so the pool needs at least as many JiangChi entries
            // as there are frames.
            for (int i = 0; i < uIFrame_DropPercents.Count; i++)
            {
                uIFrame_DropPercents[i].SetThisFrame(data.JiangChi[i].GetDrop(0), data.JiangChi[i].Drop_Percent);
            }
        }

    }
}
