/*
 * Editor-created asset that keeps a list of DuiHuanMa_Data records, each pairing one code string
 * with the PropRecorder entries attached to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameWorkHelper;
using SyviTec.PropSystem;
namespace SyviTec
{
    [Serializable]
    [CreateAssetMenu(fileName = "兑换码配置文件", menuName = "数据编辑/兑换码配置文件")]
    public class DuiHuanConfingData : ScriptableObject
    {
        public List<DuiHuanMa_Data> duiHuanMa_Datas;
    }

    [Serializable]
    public class DuiHuanMa_Data
    {
        public string DuiHuanMa;
        public List<PropRecorder> propRecorders;
    }
}
