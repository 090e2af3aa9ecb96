/*
 * ScriptableObject asset holding the preset enemy list. ConfigDataControllerCenter indexes it into
 * EnemyDic by each entry's Index.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec
{
    [CreateAssetMenu(fileName ="敌人配置文件",menuName ="数据编辑/敌人配置文件")]
    [System.Serializable]
    public class PresetEnemy_Config : ScriptableObject
    {
        public List<PresetEnemy> presetEnemiesList;
    }
}
