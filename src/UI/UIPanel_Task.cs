/*
 * Lists the player's recorded quests by type tab and finishes them in bulk. Initial collects the
 * existing child frames and type tabs, binds each tab to ChooseType, and wires the settings
 * checkboxes and both finish buttons. ChooseType and Refresh both go through LoadTask, which
 * filters and orders GameRecorder's quests and fills the frame grid. AllFinish decides whether
 * anything can be finished, then either finishes at once or opens a confirmation frame whose
 * button runs AllFinish_True.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.TaskSystem;

namespace SyviTec.UI
{
    public class UIPanel_Task : UIWindows
    {
        private List<UIFrame_Task> uIFrame_Tasks_List;
        [UnityEngine.SerializeField]
        private UIGrid Grid;

        [UnityEngine.SerializeField]
        private UIScrollBar bar;

        private TaskType CurTaskType;
        private List<ChooseType_TaskType> chooseType_TaskTypesList;
        [UnityEngine.SerializeField]
        private Transform Type_MTF;

        [UnityEngine.SerializeField]
        private GameObject AllFinishButton;

        [UnityEngine.SerializeField]
        private GameObject Sure_AllFinishButton;

        [UnityEngine.SerializeField]
        private GameObject TipsFrame;

        [UnityEngine.SerializeField]
        private UI_CheckBox DonShowTips;

        [UnityEngine.SerializeField]
        private UI_CheckBox DonGetHuiShouTask;
        public override void Initial()
        {
            base.Initial();
            uIFrame_Tasks_List = new List<UIFrame_Task>();
            uIFrame_Tasks_List.AddChildToList(Grid.transform);

            chooseType_TaskTypesList = new List<ChooseType_TaskType>();
            // The tabs are the ChooseType_TaskType components found under Type_MTF; each holds its
            // own TaskType, which ChooseType reads back from the clicked object.
            chooseType_TaskTypesList.AddChildToList(Type_MTF);
            foreach (var one in chooseType_TaskTypesList)
            {
                UIEventListener.Get(one.gameObject).onClick = ChooseType;
            }

            UIEventListener.Get(DonShowTips.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.DontShowTaskTips = !OverAllData_Controller.PlayerSetting_OnGame.DontShowTaskTips;
                // Toggling this checkbox from inside the confirmation frame runs ShowTips again,
                // which keeps the frame open and redraws the checkbox from the new setting.
                ShowTips();
            });

            UIEventListener.Get(DonGetHuiShouTask.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.DontGetHuiShouTask = !OverAllData_Controller.PlayerSetting_OnGame.DontGetHuiShouTask;
                DonGetHuiShouTask.SetState(OverAllData_Controller.PlayerSetting_OnGame.DontGetHuiShouTask);
            });

            UIEventListener.Get(AllFinishButton.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                AllFinish();
            });

            UIEventListener.Get(Sure_AllFinishButton.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                AllFinish_True();
            });

        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            // The first tab is selected on every entry, so the list opens on that type with
            // BartoZero set; at least one tab must exist under Type_MTF.
            ChooseType(chooseType_TaskTypesList[0].gameObject);
            DonGetHuiShouTask.SetState(OverAllData_Controller.PlayerSetting_OnGame.DontGetHuiShouTask);

        }
        private void LoadTask(bool BartoZero)
        {
            var TaskRecordList = OverAllData_Controller.GameRecorder.GetTask();//获取玩家身上记录的任务列表

            // TaskType.All means no filter, so every recorded quest is listed.
            if (CurTaskType != TaskType.All)
            {
                TaskRecordList = TaskRecordList.FindAll(a => a.GetData.taskType == CurTaskType);
            }

            // Sorted by type first, then by whether the quest can be finished, so quests that
            // can be finished come before those that can't.
            TaskRecordList.OrderByMax(a => (int)a.GetData.taskType);

            // The key maps quests that cannot be finished to 0 and those that can to 1.
            TaskRecordList.OrderByMin((a) => { return !a.CheckCanFinish() ? 0 : 1; });

            // The frame list is brought to the quest count, and frames past it are hidden, so a
            // shorter filtered list leaves no stale entries.
            uIFrame_Tasks_List.LoadGrid_ToList_Count(TaskRecordList.Count, "TaskFrame", Grid, null, 0, 150, bar, BartoZero);

            for (int i = 0; i < uIFrame_Tasks_List.Count; i++)
            {
                if (i < TaskRecordList.Count)
                {
                    uIFrame_Tasks_List[i].SetThisFrame(TaskRecordList[i]);
                }
                else
                {
                    uIFrame_Tasks_List[i].gameObject.SetActive(false);
                }              
            }
        }

        private void ChooseType(GameObject gameObject)
        {
            CurTaskType = gameObject.GetComponent<ChooseType_TaskType>().TaskType;
            foreach (var one in chooseType_TaskTypesList)
            {
                one.SetState(one.TaskType == CurTaskType);
            }

            // Switching tabs passes true for BartoZero, while Refresh passes false.
            LoadTask(true);
        }

        public void Refresh()
        {
            LoadTask(false);
        }
        private void AllFinish()
        {
            // Only quests for which CheckCanAuto holds count here, not CheckCanFinish as used for
            // ordering.
            var CanFinishList = OverAllData_Controller.GameRecorder.GetTask().FindAll(a => { return a.CheckCanAuto(); });

            // When DontGetHuiShouTask is set, HuiShou quests are dropped before the emptiness
            // check, so a list holding only HuiShou quests shows Tips_40.
            if (CanFinishList != null && CanFinishList.Count > 0 && OverAllData_Controller.PlayerSetting_OnGame.DontGetHuiShouTask)
            {
                CanFinishList.RemoveAll(a => a.GetData.Task_Detail == Task_Detail.HuiShou);
            }

            if (CanFinishList == null || CanFinishList.Count < 1)
            {
                FrameWorkHelper.MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_40");
                return;
            }

            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTaskTips)
            {
                AllFinish_True();
            }
            else
            {
                ShowTips();
            }
        }

        private void AllFinish_True()
        {
            TipsFrame.SetActive(false);

            // The checks in AllFinish only decide whether this runs; GameRecorder.FinishAllTask
            // does the finishing and returns the props to show.
            List<PropRecorder> GetProps = OverAllData_Controller.GameRecorder.FinishAllTask();

            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(GetProps);

            // Reloading with the current tab shows the quest list as it stands after finishing,
            // without resetting the scroll.
            Refresh();
        }


        private void ShowTips()
        {
            TipsFrame.gameObject.SetActive(true);

            DonShowTips.SetState(OverAllData_Controller.PlayerSetting_OnGame.DontShowTaskTips);
        }
    }
}
