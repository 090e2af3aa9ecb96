/*
 * Saved state for one task: its TaskID and a Finish flag, with the task's definition looked up in
 * OverAllData_Controller.Task_Dic on each GetData access. Finishing sets the flag, adds 1 to the
 * Task_TaskFinish_Count mark and drops the record from tasksList. Task_DuiHuan tasks stay listed.
 */
using System;
using SyviTec.PropSystem;

namespace SyviTec.TaskSystem
{
    [Serializable]
    public class TaskRecord
    {
        public int TaskID;
        public bool Finish;
        public TaskRecord(int ID)
        {
            this.TaskID = ID;
        }

        public TaskData GetData
        {
            get
            {
                if (!OverAllData_Controller.Task_Dic.ContainsKey(TaskID)) return null;
                return OverAllData_Controller.Task_Dic[TaskID];
            }
        }

        public void FinishTask()
        {
            this.Finish = true;
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_TaskFinish_Count, 1);
            // When the definition is missing, TaskData.Finish is skipped and the record is still
            // removed.
            if (GetData != null)
            {
                GetData.Finish();
                if (GetData.taskType == TaskType.Task_DuiHuan) return;
            }
            OverAllData_Controller.GameRecorder.tasksList.Remove(this);
        }

        public bool CheckCanFinish()
        {
            if (this.Finish) return false;
            // GetData is null when TaskID is not in Task_Dic; such a task cannot be finished here.
            if (GetData == null) return false;
            return GetData.CanFinish();
        }

        public bool CheckCanAuto()
        {
            if (!this.CheckCanFinish()) return false;
            // CheckCanFinish has already returned false for a null GetData, so GetData is non-null
            // here.
            return GetData.CheckCanAuto();
        }

        public PropRecorder FinishAuto()
        {
            this.Finish = true;
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_TaskFinish_Count, 1);
            if (GetData != null)
            {
                // Removal happens before GetData.FinishAuto runs. With no definition, the record
                // is removed and PropRecorder(1, 1) is returned instead.
                if (GetData.taskType != TaskType.Task_DuiHuan)
                    OverAllData_Controller.GameRecorder.tasksList.Remove(this);
                return GetData.FinishAuto();
            }
            OverAllData_Controller.GameRecorder.tasksList.Remove(this);
            return new PropRecorder(1, 1);
        }
    }
}
