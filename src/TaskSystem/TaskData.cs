/*
 * Defines a serializable task record that, on completion, pays its reward into the shared game
 * recorder and queues the task that follows it. Finish pays the reward and opens a reward panel,
 * while FinishAuto does the same bookkeeping without any UI and returns the reward to the caller;
 * CheckCanAuto decides whether the silent path is allowed. For HuiShou tasks, Params_1 and
 * Params_2 go to ChangeProp with false as the third argument before the reward is paid. With no
 * fixed TaskNext and AutoNext set, CreaterNext clones the task with stepped parameters and
 * registers the clone in Task_Dic.
 */
using System.Collections.Generic;
using System.Linq;


using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.TaskSystem
{
    [System.Serializable]
    public class TaskData : IIndexID
    {
        /// <summary>
        /// Backing field for ID, kept public so it is serialized with the other fields.
        /// </summary>
        public int _id;
        public TaskType taskType;
        public Task_Detail Task_Detail;
        public int Params_1;
        public int Params_2;
        /// <summary>
        /// ID of the fixed follow-up task; 0 means none, and only then can AutoNext generation run.
        /// </summary>
        public int TaskNext;
        public int Talk;
        public bool StartTask;
        public PropRecorder Reward;
        public bool AutoNext;
        /// <summary>
        /// Auto_Param_1 and Auto_Param_2 are added to Params_1 and Params_2 each time CreaterNext
        /// spawns a successor, and are copied into it so the chain keeps stepping.
        /// </summary>
        public int Auto_Param_1;
        public int Auto_Param_2;
       
        public TaskData()
        {
          

        }
        /// <summary>
        /// StartTask is not set here and stays false.
        /// </summary>
        public TaskData(int Index,TaskType task_Type,Task_Detail task_Detail,PropRecorder _Reward,int Params1,int Param2 ,int Next,int TalkIndex,bool _AutoNext = false,int P1_Add = 0,int P2_Add = 0)
        {
            ID = Index;
            taskType = task_Type;
            this.Task_Detail = task_Detail;
            Params_1 = Params1;
            Params_2 = Param2;
            TaskNext = Next;
            Talk = TalkIndex;
            AutoNext = _AutoNext;
            Auto_Param_1 = P1_Add;
            Auto_Param_2 = P2_Add;

            Reward = _Reward;
        }


        public int ID { get => _id; set => _id = value; }
        public string Task_Name
        {
            get { return TaskHelper.GetTaskName(this); }
        }

        /// <summary>
        /// Auto-completion is refused for reward prop 88, which Finish handles through its own
        /// random-spirit grant and panel, and for any task with a nonzero Talk, which Finish passes
        /// on to the panel it opens.
        /// </summary>
        public bool CheckCanAuto()
        {
            if(Reward.PropID == 88)
            {
                return false;
            }
            if(Talk != 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Silent completion path: the caller gets the reward back to display or sum, since nothing
        /// is shown here.
        /// </summary>
        public PropRecorder FinishAuto()
        {
            Finish_AutoDontShow();
            return Reward;
        }
    
        private void Finish_AutoDontShow()
        {

            if (Task_Detail == Task_Detail.HuiShou)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(Params_1,Params_2 ,false, true);
            }
            OverAllData_Controller.GameRecorder.ChangeProp(Reward, true, true);
           
            if (TaskNext != 0)
            {
                OverAllData_Controller.GameRecorder.tasksList.Add(new TaskRecord(TaskNext));
            }
            else
            {
                if (AutoNext)
                {
                    int N = CreaterNext();
                    if (N != 0)
                    {
                        OverAllData_Controller.GameRecorder.tasksList.Add(new TaskRecord(N));
                    }
                }
            }

        }


        /// <summary>
        /// Delegates to the CanFinish extension, so the completion rules live outside this class.
        /// </summary>
        public bool CheckFinish()
        {
            return this.CanFinish();
        }
 

        public void Finish()
        {
            if (Task_Detail == Task_Detail.HuiShou)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(Params_1, Params_2, false, true);
            }

            // For prop 88 the reward's own count is not used. If unowned spirits remain, one is
            // picked at random, generated for character 1 and announced with its index and Talk.
            // Otherwise a random configured spirit is chosen and 10 of its contract prop are
            // granted and shown instead.
            if (Reward.PropID == 88)
            {
                List<int> _list = OverAllData_Controller.Cha_Dic[1].GetSyviTecUnGet();
                if (_list.Count > 0)
                {
                    int param = ToolClass.GetRandomObjectInList<int>(_list);
                    SyviTec_SettingData yuLingIndex_Config = ConfigDataControllerCenter.Instance.YuLingIndex_Dic[param];
                    yuLingIndex_Config.GenerateSyviTec_Cha(OverAllData_Controller.Cha_Dic[1]);
                    
                        FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_NewSyviTec>().EnterThisPanel(param, Talk);
                  

                }
                if (_list.Count < 1)
                {
                    List<int> All = new List<int>(ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Keys);
                   int ProID =  ConfigDataControllerCenter.Instance.YuLingIndex_Dic[ToolClass.GetRandomObjectInList<int>(All)].ContractPropID;
                    OverAllData_Controller.GameRecorder.ChangeProp(ProID, 10, true, true);
                    FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new PropRecorder(ProID, 10),Talk);
                  
                }

            }
            else
            {
                OverAllData_Controller.GameRecorder.ChangeProp(Reward, true, true);
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(Reward , Talk);
            }
           



            if (TaskNext != 0)
            {
                OverAllData_Controller.GameRecorder.tasksList.Add(new TaskRecord(TaskNext));
            }
            else
            {
                if(AutoNext)
                {
                    int N = CreaterNext();
                    if (N != 0)
                    {
                        OverAllData_Controller.GameRecorder.tasksList.Add(new TaskRecord(N));
                    }
                    
                }

            }
        }

        /// <summary>
        /// Builds the next auto task from this one. Example: Params_1 100 and Auto_Param_1 50 give
        /// a clone with Params_1 150, TaskNext 0, Talk 0 and AutoNext true, so it can chain again.
        /// When this task's Params_1 is above 210000 or negative, nothing is created and 0 is
        /// returned, which callers treat as no successor.
        /// </summary>
        public int CreaterNext()
        {
            if(Params_1 > 210000 || Params_1 <0)
            {
                return 0;

            }
            TaskData taskData = new TaskData(OverAllData_Controller.GameRecorder.GetTaskID(), taskType, Task_Detail,Reward,Params_1 + Auto_Param_1,Params_2 + Auto_Param_2,  0,  0,true,Auto_Param_1,Auto_Param_2);
            // Dictionary.Add throws on a duplicate key, so GetTaskID must hand out an ID not yet
            // in Task_Dic.
            OverAllData_Controller.Task_Dic.Add(taskData.ID, taskData);
            return taskData.ID;
        }

    }


  

}
