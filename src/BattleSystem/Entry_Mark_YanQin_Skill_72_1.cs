/*
 * On add, this round-limited buff refills the holder's SP to MaxSP and shows a floating label. It
 * then raises BaoJi, ShanBi and BaoJi_Damage by a flat 20 each. DamageAddition also rises by 20
 * when the holder has Skill_1047_1. Removal reverses the same calls with the last argument false.
 * None of the amounts scale with the entry's level.
 */
using FrameWorkHelper;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Mark_YanQin_Skill_72_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Mark_YanQin_Skill_72_1;

        public override bool RoundLimit => true;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // MaxSP is passed with true, and this runs before the base hook and the stat changes.
            characterInfo.Sp_Change(characterInfo.MaxSP,true);
            characterInfo.Battle_Character.Battle_InfoShow_UI.ShowString("哀歌", 0, ShowStringType.normal);
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, 20, true, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, 20, true, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, 20, true, true);
            // The DamageAddition bonus depends on Skill_1047_1 at add time. Removal checks again,
            // so the two calls pair up only if Skill_1047_1 is neither gained nor lost while this
            // buff is active.
            if (EntryTrriger.GetEntryLevel(characterInfo._StateEntryList, EntryNameEnum.Skill_1047_1) > 0)
            {
                characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DamageAddition, 20, true, true);
            }


        }

        public override void WhenRemoveEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            // These mirror the add-time changes with the last argument false, using the same fixed
            // 20s.
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, 20, true, false);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, 20, true, false);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage, 20, true, false);
            if (EntryTrriger.GetEntryLevel(characterInfo._StateEntryList, EntryNameEnum.Skill_1047_1) > 0)
            {
                characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DamageAddition, 20, true, false);
            }
        }





    }
}
