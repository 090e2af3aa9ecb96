/*
 * Declares AssetRecorder, a serializable pair of an AssetType and a long value that defaults to
 * zero, and GameDataSetting_Config, an editor-created ScriptableObject holding MakeEquiTime_s and
 * NPC_ChengZhang_Speed (default 0.01).
 */
using System;

using UnityEngine;

using SyviTec.PropSystem;

namespace SyviTec
{
    [Serializable]
    public class AssetRecorder
    {
        public AssetType AssetType;
        public long value;

        public AssetRecorder(AssetType type, long _value = 0)
        {
            AssetType = type;
            value = _value;
        }
    }

    [Serializable]
    [CreateAssetMenu(fileName = "游戏数据设置", menuName = "数据编辑/游戏数据设定")]
    public class GameDataSetting_Config : ScriptableObject
    {
        public int MakeEquiTime_s;
        public float NPC_ChengZhang_Speed = 0.01f;
    }
}
