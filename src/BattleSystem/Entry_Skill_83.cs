/*
 * Turns LiuXie on a target into Reduce_ShanBi, and with Skill_1055 also into Reduce_MingZhong.
 * Each entry is added at the target's LiuXie level with a third argument of 2. Without Skill_1055
 * on the attacker, only common attacks trigger and only Reduce_ShanBi is added. With Skill_1055,
 * common attacks, FanJi and LianJi all trigger both entries. The same selection runs in
 * AfterAttakEnemy and in WhenAttackMiss.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_83:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_83;
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy( entryRecord, Attaker, Behiter, damage_Recorder );
            // A Skill_1055 level below 1 means the attacker does not carry that entry.
            if( EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1055)<1)
            {
                if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack ))
                {
                    Trriger( Behiter );
                }
            }else
            {
                // Trriger runs before Trriger_1, and both read the same LiuXie level. Neither
                // helper changes LiuXie, so both entries get the same level.
                if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack )||
                    EntryTrriger.CheckCurActionType( ActionType.FanJi )||
                    EntryTrriger.CheckCurActionType( ActionType.LianJi) )
                {
                    Trriger( Behiter);
                    Trriger_1( Behiter );
                }
            }
        }
        public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker,
            Battle_Character Behiter)
        {
            base.WhenBehitShanBi( entryRecord,damage_Recorder,Attacker,Behiter );
            // This is the same branching as AfterAttakEnemy, so a miss applies exactly what a
            // completed attack would.
            if(EntryTrriger.GetEntryLevel( Attacker.battle_Character_Info._StateEntryList,EntryNameEnum.Skill_1055 )<1)
            {
                if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack ))
                {
                    Trriger( Behiter );
                }
            }
            else
            {
                if(EntryTrriger.CheckCurActionType( ActionType.CommonAttack )||
                    EntryTrriger.CheckCurActionType( ActionType.FanJi )||
                    EntryTrriger.CheckCurActionType( ActionType.LianJi ) )
                {
                    Trriger( Behiter );
                    Trriger_1( Behiter );
                }
            }
        }

        /// <summary>
        /// Reads the target's LiuXie level. A target without LiuXie gets nothing; otherwise it gets
        /// Reduce_ShanBi at that same level. Example: LiuXie 6 gives Reduce_ShanBi 6.
        /// </summary>
        private void Trriger(Battle_Character Behiter)
        {
            int entryLevel = EntryTrriger.GetEntryLevel( Behiter.battle_Character_Info._StateEntryList,EntryNameEnum.LiuXie );
            if(entryLevel>0 )
            {

                Behiter.battle_Character_Info.AddEntry( EntryNameEnum.Reduce_ShanBi,  entryLevel ,2);
            }
        }

        /// <summary>
        /// This helper does the same lookup as Trriger but grants Reduce_MingZhong. It is only
        /// reached on the Skill_1055 branch.
        /// </summary>
        private void Trriger_1(Battle_Character Behiter)
        {
            int entryLevel = EntryTrriger.GetEntryLevel( Behiter.battle_Character_Info._StateEntryList,EntryNameEnum.LiuXie );
            if(entryLevel>0 )
            {

                Behiter.battle_Character_Info.AddEntry( EntryNameEnum.Reduce_MingZhong,  entryLevel ,2);
            }
        }
    }
}
