/*
 * Bad status that costs one round of actions. At round start it shows floating text and sets
 * ActionCount to 0. It then strips every MaBi record from the state list directly, so it acts only
 * once whatever its level.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_MaBi : EntryMotherClass
    {
        public override string IconName => "Icon_ShenTong_4";
        public override bool Can_Collapse => true;
        public override EntryNameEnum EntryName => EntryNameEnum.MaBi;
        public override EntryGoodBad EntryGoodBad => EntryGoodBad.Bad;
        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            battle_Character.Battle_InfoShow_UI.ShowString("麻痹",0,ShowStringType.normal);
            battle_Character.ActionCount = 0;
            //麻痹失效
            battle_Character.battle_Character_Info._StateEntryList.RemoveAll(a => a.EntryNameEnum == EntryNameEnum.MaBi);
        }
    }
}
