/*
 * Lists the bounty rewards by rank. Initial collects the reward frames under MTF once, and each
 * EnterThisBlock shows the block and fills every frame from JingJiHelper.XuanShangReward.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlock_JingJi_XuanShang_Reward : UIWindows
    {
        public override void Initial()
        {
            base.Initial();
            uIFrame_JJPaiHang_RewardPropsList = new List<UIFrame_JJPaiHang_RewardProp>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_JJPaiHang_RewardPropsList, MTF);
        }
        List<UIFrame_JJPaiHang_RewardProp> uIFrame_JJPaiHang_RewardPropsList;
        public void EnterThisBlock()
        {
            SetVisible(true);
            Refre();
        }
        void Refre()
        {
            var a = JingJiHelper.XuanShangReward;
            for (int i = 0; i < uIFrame_JJPaiHang_RewardPropsList.Count; i++)
            {
                // Frame i shows rank i + 1 with reward entry i, so the reward list needs an entry
                // for every frame.
                uIFrame_JJPaiHang_RewardPropsList[i].SetThisFrame(i + 1,a[i]);
            }
        }

        public Transform MTF;

    }
}
