/*
 * Refers to a spirit character by ID only. GetSyviTec resolves that ID through
 * OverAllData_Controller.SyviTec_Dic on each access, and GetIndex reads SyviTec_Index from the
 * resolved character.
 */
using System;


using FrameWorkHelper;
using UnityEngine;
using UnityEngine.UI;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 英灵录制器
    /// </summary>
    [Serializable]
    public class SyviTecRecord
    {
        /// <summary>
        /// 英灵角色ID
        /// </summary>
        public int SyviTec_Cha_ID;

        public SyviTecRecord(int ID)
        {
            this.SyviTec_Cha_ID = ID;
        }
        public Character_SyviTec GetSyviTec
        {
            get
            {
                // Throws if the ID is not in SyviTec_Dic.
                return OverAllData_Controller.SyviTec_Dic[SyviTec_Cha_ID];
            }
        }

        public int GetIndex
        {
            get
            {
                // Resolves the character again on each read, so it throws under the same condition
                // as GetSyviTec.
                return GetSyviTec.SyviTec_Index;
            }
        }
    }
}
