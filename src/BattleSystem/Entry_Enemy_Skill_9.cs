/*
 * Gives its holder three effects. Ordinary attacks are retargeted to two random picks, and a fixed
 * property is raised at battle start. Each hit adds LiuXie to the target, and while the holder's
 * HP is under half, all LiuXie is then stripped from the target to heal the holder by its level.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Enemy_Skill_9 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.Enemy_Skill_9; }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // Only common attacks are retargeted. The whole target list is replaced with two
                // random characters picked from the attacker's GetCha_Dead_Alive(true, true,
                // false) list.
                actionData.TargetList = FrameWorkHelper.ToolClass.GetRandomObjectInList(actionData.Action_Cha.GetCha_Dead_Alive(true,true,false), 2);
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Adds 20 to RetrunDamage once, when the battle begins, with the flag set to false.
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.RetrunDamage, 20, false);
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 2, 0);

            if (Attaker.battle_Character_Info.GetHP_Percent < 0.5f)
            {
                // count is the LiuXie level that GetEntryLevel reports. It must be read before
                // RemoveAll clears those entries.
                int count = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.LiuXie);
                Behiter.battle_Character_Info._StateEntryList.RemoveAll(a => a.EntryNameEnum == EntryNameEnum.LiuXie);
                // The list is edited directly just above, so the entry display is refreshed right
                // after.
                Behiter.Battle_InfoShow_UI.RefreshEntry();
                // Multiplying before the BigInteger division truncates only once: a final HP value
                // of 10000 with count 4 gives 10000*5*4/100 = 2000 healed.
                System.Numerics.BigInteger recoveryValue = Attaker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * 5 * count / 100;
                Attaker.battle_Character_Info.RecoveryHP(recoveryValue);
            }
        }

    } }
