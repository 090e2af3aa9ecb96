/*
 * Shows a drop percentage for each reward slot under the XunBao screen and redraws it every frame.
 * Initial collects the UIFrame_DropPercent children of DropPercent_MTF, and RefreThisPanel pairs
 * frame i with entry i of the XunBao manager's GetJiangChi list.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 作用 寻宝界面底下的概率显示
    /// </summary>
    public class UIBlock_XunBaoPercent : UIWindows
    {
        private List<UIFrame_DropPercent> uIFrame_DropPercents;
        [SerializeField]
        private Transform DropPercent_MTF;

        public override void Initial()
        {
            base.Initial();
            uIFrame_DropPercents = new List<UIFrame_DropPercent>();
            ToolClass.AddChildToList(uIFrame_DropPercents, DropPercent_MTF);
        }

        // Update is called once per frame
        void Update()
        {
            RefreThisPanel();
        }

        public void RefreThisPanel()
        {
            List<Drop_Recorder> jiangchi = OverAllData_Controller.GameRecorder.GetXunBaoManager().GetJiangChi; ;
            // The jiangchi list must have at least as many entries as there are frames, or
            // jiangchi[i] throws.
            for (int i = 0; i < uIFrame_DropPercents.Count; i++)
            {
                // The shown percent is Drop_Percent plus the MingShang_CangBaoTu mark count; for
                // example, 5 with 2 marks shows 7.
                uIFrame_DropPercents[i].SetThisFrame(jiangchi[i].GetDrop(0), jiangchi[i].Drop_Percent + OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(PropSystem.Mark_Enum.MingShang_CangBaoTu));
            }
        }
    }
}
