/*
 * The common attack is redirected into a Gain on two allies, and each gets a shield equal to the
 * user's ATK, doubled when the user holds the Skill_1026 entry. WhenCulTarget sets the targets and
 * marks AnimType, and WhenGain uses that mark to know the shield applies.
 */
using FrameWorkHelper;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 普攻改为按当前血量排序后对前2名友方施加护盾
    /// 护盾量为攻击力
    /// 正在奠基的基础上-护盾量翻倍
    /// </summary>
    public class Entry_Skill_41 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_41; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var chas = actionData.Action_Cha.GetCha_Dead_Alive(ISEnemy: false);
                // OrderByMax is called with Cur_HP as the key before GetCountByOrder(2) takes the
                // two targets.
                chas.OrderByMax((a) => { return a.battle_Character_Info.Cur_HP; });
                actionData.TargetList = chas.GetCountByOrder(2);
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.CommonAttack;
            }
        }

        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.CommonAttack))
            {
                // This is a System.Numerics BigInteger, matching the ATK value it multiplies.
                BigInteger multiplier = 1;
                if (EntryTrriger.GetEntryLevel(Gainer.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1026) > 0)
                {
                    multiplier = 2;
                }
                // With ATK 1200 each target gets a 1200 shield, or 2400 with Skill_1026.
                Be_Gainer.battle_Character_Info.HuDun_Add(Gainer.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) * multiplier);
            }
        }

    }
}
