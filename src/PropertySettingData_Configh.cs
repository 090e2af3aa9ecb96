/*
 * Defines per-property settings rows and the asset that lists them. ConfigDataControllerCenter
 * keys the rows by PropertyType, so each type may appear only once in PropertySettingList.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;


namespace SyviTec
{
    [System.Serializable]
    public class PropertySettingData
    {
        public PropertyTypeEnum PropertyType;
        public bool Percent;
        public string Chinese_Name;
        /// <summary>
        /// Stored as long, so initial values beyond the int range fit.
        /// </summary>
        public long Initail_Value;
    }

    [System.Serializable]
    [CreateAssetMenu(fileName = "属性配置文件",menuName ="数据编辑/属性配置文件")]
    public class PropertySettingData_Configh : ScriptableObject
    {
        public List<PropertySettingData> PropertySettingList;
    }

}
