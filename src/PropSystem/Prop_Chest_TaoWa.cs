/*
 * Chest whose openings each give one random prop from the LingPai, LingQi and BaoShi types with
 * matching PinZhi_Level, plus a chance at the prop NextPropID. ChooseProp is ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using FrameWorkHelper;

namespace SyviTec.PropSystem
{
    [System.Serializable]
    public class Prop_Chest_TaoWa : Prop_Chest
    {
        /// <summary>
        /// Prop added on a successful roll; 0 turns the extra roll off.
        /// </summary>
        public int NextPropID;
        private List<int> RandomSuiProp;
        public Prop_Chest_TaoWa(int PropID, int PinZhi, int IconID, int DesID, int next)
        {
            this.ID = PropID;
            this.PinZhi_Level = PinZhi;
            this.Icon_ID = IconID;
            this.Des_ID = DesID;
            this.NextPropID = next;
        }

        public override List<PropRecorder> GetOpen(int Count, int ChooseProp)
        {
            List<PropRecorder> propRecorders = base.GetOpen(Count, ChooseProp);
            List<int> randomSuiPian = this.GetCanGetProp();
            for (int i = 0; i < Count; i++)
            {
                PropHelper.ChangePropInPropList(propRecorders, ToolClass.GetRandomObjectInList(randomSuiPian), 1);
                // Random.Range(1, 101) yields 1 to 100, and values 51 to 100 pass, which is 50 of
                // 100. With Count 3 the list gets three pool picks and zero to three NextPropID.
                if (NextPropID != 0 && Random.Range(1, 101) > 50)
                {
                    PropHelper.ChangePropInPropList(propRecorders, NextPropID, 1);
                }
            }
            return propRecorders;

        }

        public override List<int> GetCanGetProp()
        {
            // Cached per instance once non-empty; an empty result is rebuilt on the next call.
            if (RandomSuiProp != null && RandomSuiProp.Count > 0) return RandomSuiProp;

            RandomSuiProp = new List<int>();
            List<Prop_Type> prop_Types = new List<Prop_Type>() { Prop_Type.LingPai, Prop_Type.LingQi, Prop_Type.BaoShi };
            foreach (var item in PropHelper.SettingProp_DIC.Values)
            {
                if (prop_Types.Contains(item.Prop_Type))
                {
                    if (item.PinZhi_Level == this.PinZhi_Level)
                    {
                        RandomSuiProp.Add(item.ID);
                    }
                }
            }
            return RandomSuiProp;
        }
    }
}
