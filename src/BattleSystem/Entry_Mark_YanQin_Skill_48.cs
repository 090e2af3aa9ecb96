/*
 * Round-limited entry that refills SP by MaxSP when added and again at every round start. On add
 * it also shows floating text and raises BaoJi and XiXie by a fixed 20 each, ignoring the record's
 * Level. Skill_1031 grants it at battle start.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Mark_YanQin_Skill_48 : EntryMotherClass
    {

        public override EntryNameEnum EntryName => EntryNameEnum.Mark_YanQin_Skill_48;
        public override bool RoundLimit => true;

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            battle_Character.battle_Character_Info.Sp_Change(battle_Character.battle_Character_Info.MaxSP, true);
        }
        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            characterInfo.Sp_Change(characterInfo.MaxSP, true);
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("狂暴",0 ,ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, 20, true, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.XiXie, 20, true, true);
        }
        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // Removal takes back the same fixed 20 from both properties, using the last flag false
            // to match the two calls made on add.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, 20, true, false);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.XiXie, 20, true, false);
        }
    }
}
