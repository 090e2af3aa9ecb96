/*
 * Lists every TongGuan reward entry from config and shows the player's TongGuanDianShu. Initial
 * collects the existing child frames under Grid. RefreshData has LoadGrid_ToList_Count set the
 * frame list for the config count, then fills frame i from entry i.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.JieSuanSystem;
using SyviTec.SoundSystem;

namespace SyviTec.UI
{
    public class UIPanel_BuyTongGuan : UIWindows
    {
        List<UIFrame_TongGuanReward> uIFrame_TongGuanRewardsList;

        [SerializeField]
        UIGrid Grid;

        [SerializeField]
        UIScrollBar bar;

        [SerializeField]
        UILabel Point;



        public override void Initial()
        {
            base.Initial();

            uIFrame_TongGuanRewardsList = new List<UIFrame_TongGuanReward>();

            ToolClass.AddChildToList(uIFrame_TongGuanRewardsList, Grid.transform);
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            // Opening the panel passes true as Refre, while other refreshes default to false.
            RefreshData(true);
        }

        public void RefreshData(bool Refre = false)
        {
            List<TongGuanReward_Data> tongGuanReward_Datas = ConfigDataControllerCenter.Instance.TongGuanReward_Data_Config.tongGuanReward_DatasList;
            ToolClass.LoadGrid_ToList_Count(uIFrame_TongGuanRewardsList, tongGuanReward_Datas.Count, "UIFrame_TGRewrad", Grid, null, 250, -250, bar, Refre);
            // Config entries are indexed by frame position, so there must be no more frames than
            // entries.
            for (int i = 0; i < uIFrame_TongGuanRewardsList.Count; i++)
            {
                uIFrame_TongGuanRewardsList[i].SetThisFrame(tongGuanReward_Datas[i]);
            }

            Point.text = OverAllData_Controller.PlayerSetting_OnGame.TongGuanDianShu.ToString();
        }


    }
}
