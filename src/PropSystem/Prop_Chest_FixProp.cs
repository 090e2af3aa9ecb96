/*
 * Chest that always yields one fixed prop, TargetPropID, in a random amount per opening; the
 * constructor takes every setting, and GetOpen ignores ChooseProp.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.PropSystem
{
    [System.Serializable]
    public class Prop_Chest_FixProp : Prop_Chest
    {
        public int TargetPropID;
        public int MinCount;
        public int MaxCount;
        public Prop_Chest_FixProp(int PropID, int PinZhi,int IconID,int DesID,int _MinCount,int _MaxCount, int _TarGetPropID, int Value)
        {
            this.ID = PropID;
            this.PinZhi_Level = PinZhi;
            this.Icon_ID = IconID;
            this.Des_ID = DesID;
            MinCount = _MinCount;
            MaxCount = _MaxCount;
            TargetPropID = _TarGetPropID;
            this._valueCost = Value;
        }

        public override List<PropRecorder> GetOpen(int Count, int ChooseProp)
        {
            List<PropRecorder> propRecorders = base.GetOpen(Count, ChooseProp);
            for (int i = 0; i < Count; i++)
            {
                // Unity's integer Random.Range excludes its upper bound, hence MaxCount+1, so
                // MinCount 2 and MaxCount 5 give 2 to 5. Each opening appends its own separate
                // record.
                propRecorders.Add(new PropRecorder(TargetPropID, Random.Range(MinCount,MaxCount+1)));
            }
            return propRecorders;
        }


    }
}
