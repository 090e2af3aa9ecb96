/*
 * After each attack, raises RetrunDamage on the target, not the attacker, with the flags true and
 * false. Without Skill_1057 on the attacker, only common attacks count and each adds 6. With
 * Skill_1057, common attacks, FanJi and LianJi all count and each adds 10.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_86:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_86;
            }
        }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );
            // A Skill_1057 level below 1 means the attacker does not carry that entry.
            if(EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1057)<1 )
            {
                if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack ))
                {
                    Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue( PropertyTypeEnum.RetrunDamage,6, true,false );
                }
            }else
            {
                // Any other action type leaves RetrunDamage unchanged on both branches.
                if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack )||
                    EntryTrriger.CheckCurActionType( ActionType.FanJi ) ||
                    EntryTrriger.CheckCurActionType( ActionType.LianJi) 
                    )
                {
                    Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue( PropertyTypeEnum.RetrunDamage,10, true,false );
                }
            }

        
        }
    }
}
