/*
 * Each time EnterThisBlock shows the block, fills each child frame under MTF (collected in
 * Initial) with the entry at the same index from JingJiHelper.JingJi_GetRange.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlock_JingJi_PaiHangBang : UIWindows
    {
        List<UIFrame_JJPaiHang_HumandFrame> uIFrame_JJPaiHang_HumandFramesList;
        public Transform MTF;
        public override void Initial()
        {
            base.Initial();
            uIFrame_JJPaiHang_HumandFramesList = new List<UIFrame_JJPaiHang_HumandFrame>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_JJPaiHang_HumandFramesList, MTF);
        }

        public void EnterThisBlock()
        {
            SetVisible(true);
            Refre();
        }
        private void Refre()
        {
            var Range = JingJiHelper.JingJi_GetRange();
            // The loop runs by frame count, so the range list needs at least as many entries as
            // there are frames.
            for (int i = 0; i < uIFrame_JJPaiHang_HumandFramesList.Count; i++)
            {
                uIFrame_JJPaiHang_HumandFramesList[i].SetThisFrame_JingJi(Range[i]);
            }
        }
    }
}
