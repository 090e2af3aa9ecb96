/*
 * Chest tied to one Prop_Type, TargteProp. Its pool is every setting prop of that type with this
 * chest's PinZhi_Level, and its value grows with PinZhi_Level. Opening gives either the chosen
 * prop or random pool picks.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.PropSystem
{
    [System.Serializable]
    public class Prop_Chest_TypeBaoXiang : Prop_Chest
    {
        public Prop_Type TargteProp;
        private List<int> RandomSuiProp;
        public Prop_Chest_TypeBaoXiang(int PropID, int PinZhi, int IconID, int DesID, Prop_Type prop_Type,bool _ZiXuan)
        {
            this.ID = PropID;
            this.PinZhi_Level = PinZhi;
            this.Icon_ID = IconID;
            this.Des_ID = DesID;
            this.TargteProp = prop_Type;
            this.ZiXuan = _ZiXuan;
        }

        /// <summary>
        /// The getter ignores any stored value and always recomputes from ZiXuan and PinZhi_Level.
        /// </summary>
        public override int ValueCost { get => GetValue(); set => base.ValueCost = value; }

        public int GetValue()
        {
            // The base is 10 with ZiXuan set, else 8, multiplied by 5 for each level above 1.
            // PinZhi_Level 3 gives 10*25 = 250 or 8*25 = 200; level 1 gives 10 or 8.
            return Mathf.RoundToInt((this.ZiXuan ? 10 : 8) * Mathf.Pow(5, PinZhi_Level - 1));
        }

        public override List<PropRecorder> GetOpen(int Count, int ChooseProp)
        {
            List<PropRecorder> propRecorders = base.GetOpen(Count, ChooseProp);
            // A nonzero ChooseProp takes the whole Count in one call; 0 means one random pool pick
            // per opening.
            if (ChooseProp != 0)
            {
                PropHelper.ChangePropInPropList(propRecorders, ChooseProp, Count);
            }
            else
            {
                List<int> randomSuiPian = this.GetCanGetProp();
                for (int i = 0; i < Count; i++)
                {
                    PropHelper.ChangePropInPropList(propRecorders, ToolClass.GetRandomObjectInList(randomSuiPian), 1);
                }
            }
            return propRecorders;
        }

        public override List<int> GetCanGetProp()
        {
            if (RandomSuiProp != null && RandomSuiProp.Count > 0) return RandomSuiProp;
            RandomSuiProp = new List<int>();
            foreach (var item in PropHelper.SettingProp_DIC.Values)
            {
                if (item.Prop_Type == TargteProp)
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
