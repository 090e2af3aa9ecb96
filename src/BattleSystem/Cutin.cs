/*
 * Enumerations for battle action kinds, battle target kinds, a character's side, damage kinds and
 * a good or bad tag. Default is the first member of EntryGoodBad, so an unset value reads as
 * Default.
 */
using UI.FrameWork;

using UnityEngine;
using UnityEngine.UI;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 攻击类型
    /// </summary>
    public enum ActionType
    {
        CommonAttack,
        Skill,
        Recovery,
        Gain,
        FanJi, LianJi
    }
    public enum BattleTargetType
    {
        Map, JingJi, XuanShang, WorldBoss, ShiLian, Ending
    }
    public enum Character_BattleType
    {
        Player, Enemy
    }
    public enum DamageType
    {
        Attack, Recorvery, Gain, ReLife
    }
    [System.Serializable]
    public enum EntryGoodBad
    {
        Default,
        Good,
        Bad,
    }
}
