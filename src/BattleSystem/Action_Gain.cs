/*
 * Applies a buff action: every listed target, living or dead, gets the gain hook and a buff
 * animation, with SP granted only when AnimType is CommonAttack.
 */
using FrameWorkHelper;
using System;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Action_Gain : IAction
    {
        public bool CanTrrigerOrNor(ActionData actionData)
        {
            if (actionData.Action_Cha.Cur_State != StateType.Alive)
            {
                return false;
            }
            // Unlike the attack actions, dead targets are not pruned here.
            if (actionData.TargetList.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void Excute(ActionData actionData)
        {
            MonoSingleton<SoundPlayerManager>.Instance.PlayBattlefx("增益");

            // AnimType, not ActionType, decides the SP grant and the animation; a skill-styled
            // buff grants none.
            if (actionData.AnimType==ActionType.CommonAttack)
            {
                actionData.Action_Cha.battle_Character_Info.Sp_Change(15, true);
            }
            foreach (Battle_Character item in actionData.TargetList)
            {
                EntryTrriger.TrrigerWhenGain(actionData.Action_Cha, item);
                item.battle_Character_Anim.BeGain.TriggerAnimationAndFade();
            }
            MonoSingleton<BattleManagerCenter>.Instance.EndAttacking(0.7f);
        }

        public void ExcuteActionAnimation(ActionData actionData)
        {
            // Any AnimType other than Skill, including an unset one, plays the attack animation.
            if (actionData.AnimType== ActionType.Skill)
            {
                actionData.Action_Cha.battle_Character_Anim.SkillAnim();

            }
            else
            {
                actionData.Action_Cha.battle_Character_Anim.AttackAnim();

            }
        }
    }
}
