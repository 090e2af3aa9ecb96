/*
 * Once per mark, at round start, picks a random character from the holder's
 * GetCha_Dead_Alive(false, false, false) list. It then applies BeSave, a heal, Sp and Add_Damage
 * to that character.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_YangZhiYuJingPing : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.YangZhiYuJingPing; }
        public override int Base => 6;
        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // The mark count gates the effect. The mark is added only once a target exists, so an
            // empty list lets it try again next round.
            if (battle_Character.battle_Character_Info.GetMarkCount(this.EntryName) < 1)
            {
                List<Battle_Character> targets = battle_Character.GetCha_Dead_Alive(false,false,false);
                if (targets.Count > 0)
                {
                    
                    Battle_Character inTarget = FrameWorkHelper.ToolClass.GetRandomObjectInList(targets);
                    // Setting the mark here closes the gate for later rounds for as long as the
                    // mark stays.
                    battle_Character.battle_Character_Info.AddMark(EntryName, 1);
                    inTarget.BeSave();
                    inTarget.battle_Character_Anim.BeRecovery.TriggerAnimationAndFade();
                    inTarget.Battle_InfoShow_UI.ShowString("羊脂玉净瓶", 0, ShowStringType.normal);
                    // The heal uses the holder's HP, not the target's, so holder HP 8000 at level
                    // 2 gives 8000*6*2/100 = 960.
                    System.Numerics.BigInteger hp = battle_Character.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * Base * entryRecord.Level / 100;
                    inTarget.battle_Character_Info.RecoveryHP(hp);
                    // Sp rises by 6*Level, which is 12 at level 2. The next line's Add_Damage is
                    // 10*Level with this record's stay length.
                    inTarget.battle_Character_Info.Sp_Change(Base * entryRecord.Level, true);
                    inTarget.battle_Character_Info.AddEntry(EntryNameEnum.Add_Damage, entryRecord.Level* 10, entryRecord.StayRound);
                }
            }
        }
    }
}
