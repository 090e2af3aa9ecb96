/*
 * Defines serializable boss rows and the ScriptableObject asset that lists them, created from the
 * editor menu. Name is built on each read from "Enemy_Boss_" plus Index, so Index 3 gives
 * "Enemy_Boss_3" before TextHelper resolves it. GetBOSS finds a boss by Index.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;
namespace SyviTec
{
   [System.Serializable]
    public class PresetBoss
    {
        // 唯一Index
        public int Index;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get => TextHelper.GetTureText(string.Format("Enemy_Boss_{0}",Index)); }
        public Sprite LiHui;
        public EntryRecord NuQi;
        public EntryRecord BeiDong;
        public float offsetY;
        public List<PropRecorder> Drop;

    }

    [CreateAssetMenu(fileName ="预设BOSS文件" ,menuName ="数据编辑/预设Boss文件")]
    public class PresetBoss_Config : ScriptableObject
    {
        public List<PresetBoss> presetBossesList;
    }

}
