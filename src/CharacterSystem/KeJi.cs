/*
 * Describes one learnable KeJi entry: its cost, level cap, effect and prerequisite, all checked
 * against the character stored under key 1 in OverAllData_Controller.Cha_Dic. CheckCanLearn and
 * CheckCanLearn_NoTips test the prerequisite, the level cap and the cost, in that order. The first
 * of them shows a tip panel for whichever step fails. Learn then spends the cost from
 * GetRemandCount and triggers the effect. KeJi_Recorder pairs an ID with a level and looks its
 * data up in CharacterHelper.KeJiDic.
 */
using System;
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class KeJiData : IIndexID
    {
        public int _id;
        public int RemandCount;
        public int MaxLevel;
        public EffectRecoder Effect;

        public KeJi_Recorder ForeRemand;

        public KeJiData(int index, int PropCount, int _MaxLevel, EffectRecoder effectRecoder,
            KeJi_Recorder Fore)
        {
            ID = index;
            RemandCount = PropCount;
            MaxLevel = _MaxLevel;
            Effect = effectRecoder;
            ForeRemand = Fore;
        }


        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string GetName
        {
            get { return TextHelper.GetTureText($"KeJi_Name_{ID}"); }
        }

        public string GetMinName
        {
            get { return TextHelper.GetTureText($"KeJi_MinName_{ID}"); }
        }

        /// <summary>
        /// RemandCount is adjusted by the Reduce_LiShiBenJi mark count through
        /// ToolClass.Cul_Percent_ToInt. The cost is always paid in prop 9.
        /// </summary>
        public PropRecorder GetRemandCount()
        {
            int Mark_Use = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_LiShiBenJi);
            int temp_propRemand = ToolClass.Cul_Percent_ToInt(RemandCount, Mark_Use, true);
            return new PropRecorder(9, temp_propRemand);
        }

        /// <summary>
        /// Learn checks nothing itself; the checks live in CheckCanLearn. The cost goes through
        /// ChangeProp with the false flag, as equipping an item does, and then the effect fires
        /// once for Cha_Dic[1].
        /// </summary>
        public void Learn()
        {
            OverAllData_Controller.GameRecorder.ChangeProp(GetRemandCount(), false, true);
            Effect.GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1], Effect);
        }

        public EffectRecoder GetEffectByLevel(int Level)
        {
            // Levels above MaxLevel are clamped, and only Params_2 scales. With Params_2 of 5 and
            // MaxLevel 10, level 3 gives 15 and level 12 gives 50.
            if (Level > MaxLevel) Level = MaxLevel;
            return new EffectRecoder(Effect.EffectNameEnum, Effect.Params_1, Effect.Params_2 * Level, Effect.Params_3,
                Effect.Bool_Value);
        }

        internal bool CheckCanLearn()
        {
            if (!CheckForeRemand())
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>()
                    .EnterThisPanel(null, "Tips_23");

                return false;
            }
            else
            {
                // Being exactly at MaxLevel blocks learning. The shortfall case below also calls
                // PropHelper.CheckPropAndBuy for prop 9.
                if (OverAllData_Controller.Cha_Dic[1].GetKeJi(ID).KeJi_Level == MaxLevel)
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>()
                        .EnterThisPanel(null, "Tips_24");
                    return false;
                }

                var temp_Remand = GetRemandCount();

                if (OverAllData_Controller.GameRecorder.GetPropNums(temp_Remand.PropID) < temp_Remand.Nums)
                {
                    PropHelper.CheckPropAndBuy(9);
                    return false;
                }

                return true;
            }
        }


        /// <summary>
        /// Keeps the same conditions and order as CheckCanLearn, only without any UI, so the two
        /// must be changed together.
        /// </summary>
        public bool CheckCanLearn_NoTips()
        {
            if (!CheckForeRemand())
            {
                return false;
            }
            else
            {
                if (OverAllData_Controller.Cha_Dic[1].GetKeJi(ID).KeJi_Level == MaxLevel)
                {
                    return false;
                }

                var temp_Remand = GetRemandCount();

                if (OverAllData_Controller.GameRecorder.GetPropNums(temp_Remand.PropID) < temp_Remand.Nums)
                {
                    return false;
                }

                return true;
            }
        }

        public bool CheckForeRemand()
        {
            // A null prerequisite, or one with KeJi_ID 0, means there is none. Otherwise the
            // character's current level of that KeJi must reach KeJi_Level.
            if (ForeRemand == null || ForeRemand.KeJi_ID == 0) return true;
            return OverAllData_Controller.Cha_Dic[1].GetKeJi(ForeRemand.KeJi_ID).KeJi_Level >= ForeRemand.KeJi_Level;
        }
    }

    [Serializable]
    /// <summary>
    /// 科技记录
    /// </summary>
    public class KeJi_Recorder
    {
        public int KeJi_ID;
        public int KeJi_Level;


        public KeJi_Recorder(int ID, int Level = 0)
        {
            KeJi_ID = ID;
            KeJi_Level = Level;
        }

        public KeJiData KeJiData
        {
            get { return CharacterHelper.KeJiDic[KeJi_ID]; }
        }
    }
}
