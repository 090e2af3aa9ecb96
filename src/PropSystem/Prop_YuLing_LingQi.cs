/*
 * Reuses all of Prop_YuLing_Equip's behaviour and reports Prop_Type.LingQi instead of LingPai.
 */
using System;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem.Refine;

namespace SyviTec.PropSystem
{
    [Serializable]
    public class Prop_YuLing_LingQi : Prop_YuLing_Equip
    {
        public override Prop_Type Prop_Type
        {
            get
            {
                return Prop_Type.LingQi;
            }
        }
    }
}
