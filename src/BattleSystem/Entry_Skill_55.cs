/*
 * A skill becomes a Gain on the ISEnemy false list, and each recipient gets a shield of 30% of the
 * user's ATK, or 60% with Skill_1036. AnimType stays Skill so WhenGain can tell this gain apart
 * from others.
 */
using UnityEngine;
using System.Numerics;
using FrameWorkHelper;
using FrameWorkHelper.PublicPackHelper;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 给全体队员一个护盾，护盾为攻击力的30%（奠基60%）
    /// </summary>
    public class Entry_Skill_55 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_55; } }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(ISEnemy: false);
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.Skill;
            }
        }
        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.Skill))
            {
                int multiplier = 1;
                if (EntryTrriger.GetEntryLevel(Gainer.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1036) > 0)
                {
                    multiplier = 2;
                }
                // Multiplying before dividing keeps precision in BigInteger math: ATK 1000 gives
                // 1000*3/10 = 300, or 600 with Skill_1036, and ATK 7 gives 2.
                BigInteger shield = Gainer.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK) *3 * multiplier / 10;
                Be_Gainer.battle_Character_Info.HuDun_Add( shield );
            }
        }
    }
}
