/*
 * Shows one task: its name, description and reward, plus exactly one of HadLingQu, LingQu or
 * UnFinish. Clicking LingQu calls FinishTask on the record and refreshes UIPanel_Task.
 * Task_DuiHuan tasks also show a countdown to the task refresh. Update reruns SetThisFrame every
 * frame while a task is set, so state and countdown follow changes elsewhere.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.TaskSystem;

namespace SyviTec.UI
{
    public class UIFrame_Task : MonoBehaviour
    {
        TaskRecord CurTask;

        [SerializeField]
        UILabel Task_Name;

        [SerializeField]
        UILabel Task_Des;

        [SerializeField]
        UIFrame_Object Reward;

        [SerializeField]
        GameObject UnFinish;

        [SerializeField]
        GameObject LingQu;

        [SerializeField]
        GameObject HadLingQu;

        [SerializeField]
        UILabel Time_Refre;

        private void Awake()
        {

            UIEventListener.Get(LingQu.gameObject).onClick = (a) =>
              {
                  FinishTask();
              };
        }

        void FinishTask()
        {
            CurTask.FinishTask();
            UIManager.Instance.GetUIWindows<UIPanel_Task>().Refresh();

        }


        public void SetThisFrame(TaskRecord taskRecord)
        {
            this.gameObject.SetActive(true);
            CurTask = taskRecord;

            Task_Name.text = TaskHelper.GetTaskName(CurTask.GetData);
            Task_Des.text = TaskHelper.GetTaskDes(CurTask.GetData);

            if(CurTask.GetData.taskType == TaskType.Task_DuiHuan)
            {
                Time_Refre.gameObject.SetActive(true);
                // Remand_Refre_Task times 60 gives seconds. For example, with 30 and 1000 seconds
                // counted, 1800 - 1000 = 800 seconds remain.
                Time_Refre.text = (GameRecorder.Remand_Refre_Task * 60 - (int)OverAllData_Controller.GameRecorder.TimerCul_RefreshTask).ConvertSecondsToHMS();
            }
            else
            {
                Time_Refre.gameObject.SetActive(false);
            }

            if (CurTask.Finish)
            {
                HadLingQu.gameObject.SetActive(true);
                UnFinish.gameObject.SetActive(false);
                LingQu.gameObject.SetActive(false);

            }
            else
            {
                // An unfinished task shows LingQu only when TaskHelper.CanFinish says it can
                // finish, and UnFinish otherwise.
                bool canFinish = TaskHelper.CanFinish(CurTask.GetData);

                HadLingQu.gameObject.SetActive(false);
                UnFinish.gameObject.SetActive(!canFinish);
                LingQu.gameObject.SetActive(canFinish);
            }

            Reward.SetThisFrame(CurTask.GetData.Reward);
        }


        private void Update()
        {

            if(CurTask != null && CurTask.GetData != null && CurTask.GetData.taskType == TaskType.Task_DuiHuan)
            {
                Time_Refre.text = (GameRecorder.Remand_Refre_Task * 60 - (int)OverAllData_Controller.GameRecorder.TimerCul_RefreshTask).ConvertSecondsToHMS();
            }
            

            if(CurTask!= null)
            {
                // Exceptions during the per-frame refresh are swallowed, so a failing frame does
                // not break Update on later frames.
                try
                {
                    SetThisFrame(CurTask);
                }
                catch
                {

                }
                
            }
        }



    }

}
