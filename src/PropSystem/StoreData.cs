/*
 * Pairs a prop type with the list of prop IDs given to its constructor; params lets callers pass
 * the IDs inline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem.Refine;

namespace SyviTec.PropSystem
{
    [System.Serializable]
    public class StoreData
    {
        public Prop_Type Prop_Type;
        public List<int> PropId;

        public StoreData(Prop_Type _prop_Type, params int[] target)
        {
            Prop_Type = _prop_Type;
            PropId = target.ToList();
        }
    }
}
