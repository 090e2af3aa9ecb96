/*
 * Defines a serializable entry keyed only by Index and the ScriptableObject asset that holds a
 * list of those entries, which Unity's asset menu can create.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 灵兽背包数据（ConfigDataControllerCenter 以 Index 为键）
    /// </summary>
    [Serializable]
    public class SyviTec_BeiBao_Data
    {
        public int Index;
    }

    /// <summary>
    /// 灵兽背包配置文件
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "灵兽背包配置文件", menuName = "数据编辑/灵兽背包配置文件")]
    public class SyviTec_BeiBao_ConfigData : ScriptableObject
    {
        public List<SyviTec_BeiBao_Data> syviTec_BeiBao_DatasList;
    }
}
