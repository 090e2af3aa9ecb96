/*
 * Shows the bounty ranking as a fixed set of row frames. Initial collects the row frames under MTF
 * once, and each EnterThisBlock makes the block visible and refills every row from
 * JingJiHelper.XuanShang_GetRange.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlock_XuanShang_PaiHang : UIWindows
    {

        public override void Initial()
        {
            base.Initial();
            uIFrame_JJPaiHang_HumandFramesList = new List<UIFrame_JJPaiHang_HumandFrame>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_JJPaiHang_HumandFramesList, MTF);
        }
        List<UIFrame_JJPaiHang_HumandFrame> uIFrame_JJPaiHang_HumandFramesList;
        public void EnterThisBlock()
        {
            SetVisible(true);
            Refre();
        }
        void Refre()
        {
            List<Character_NPC> JJRange = JingJiHelper.XuanShang_GetRange();
            for (int i = 0; i < uIFrame_JJPaiHang_HumandFramesList.Count; i++)
            {
                // Row i gets ranking entry i and rank i + 1, so the top row reads rank 1 and the
                // ranking list needs an entry for every row frame.
                uIFrame_JJPaiHang_HumandFramesList[i].SetThisFrame_XuanShang(JJRange[i], i + 1);
            }
        }

        public Transform MTF;
    }
}
