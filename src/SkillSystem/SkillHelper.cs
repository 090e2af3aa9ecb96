/*
 * Static lookup of skills by ID, filled by the static constructor from Skill_Data_Json.txt before
 * Skill_Dic is first used.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.SkillSystem
{
    public static class SkillHelper
    {
        public static Dictionary<int, Skill> Skill_Dic;
        static SkillHelper()
        {
            Skill_Dic = new Dictionary<int, Skill>();
            ToolClass.LoadConfigerToObjectDic<Skill>("Skill_Data_Json.txt", ToolClass.AnalseToDic<Skill>, Skill_Dic, "SyviTec", 5);
        }
    }
}
