/*
 * Lists JingJiHelper.JingJiReward entries, one per child frame under MTF gathered in Initial. The
 * frames are refilled each time EnterThisBlock shows the block.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_JingJi_Reward : UIWindows
    {
        List<UIFrame_JJPaiHang_RewardProp> uIFrame_JJPaiHang_RewardPropsList;
        public Transform MTF;
        public override void Initial()
        {
            base.Initial();
            uIFrame_JJPaiHang_RewardPropsList = new List<UIFrame_JJPaiHang_RewardProp>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_JJPaiHang_RewardPropsList, MTF);
        }

        public void EnterThisBlock()
        {
            SetVisible(true);
            Refre();
        }
        private void Refre()
        {
            var JiangLi = JingJiHelper.JingJiReward;
            for (int i = 0; i < uIFrame_JJPaiHang_RewardPropsList.Count; i++)
            {
                // Frame i gets rank label i+1, so the first frame is labelled 1 and shows
                // JiangLi[0]. The reward list needs an entry for every frame.
                uIFrame_JJPaiHang_RewardPropsList[i].SetThisFrame(i+1,JiangLi[i]);
            }
        }
    }
}
