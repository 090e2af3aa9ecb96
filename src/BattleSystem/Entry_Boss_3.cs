/*
 * Boss skill modifier: Skill actions strike the whole candidate list, gain a +80 damage entry and
 * leave a Reduce_DEF entry on every target.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss3 粉碎防守
    /// 技能作用目标 改为全体
    /// 技能增伤80%
    /// 每次技能攻击，附加减防35%【3回合】
    /// </summary>
    public class Entry_Boss_3 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_3; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // Nothing is picked at random here: the full GetCha_Dead_Alive(true, true) list
                // becomes the target list.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true,true);
            }
        }


        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(80);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // There is no MZ check, so Reduce_DEF (35, 3) is applied after every Skill attack,
            // whether it hit or missed.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_DEF, 35,3);
            }
        }


    }
}
