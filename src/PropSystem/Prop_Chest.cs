/*
 * Base for chest props. It reports Prop_Type BaoXiang and looks up its name text by prop ID. It
 * returns empty lists, which subclasses fill starting from base.GetOpen.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.PropSystem
{
    [System.Serializable]
    public class Prop_Chest : Prop
    {
        public bool ZiXuan;
        public override Prop_Type Prop_Type => Prop_Type.BaoXiang;

        public override string PropName => TextHelper.GetTureText($"Prop_Name_{_propID}");

        public virtual List<int> GetCanGetProp()
        {
            return new List<int>();
        }

        public virtual List<PropRecorder> GetOpen(int Count,int ChooseProp)
        {
            return new List<PropRecorder>();
        }
    }
}
