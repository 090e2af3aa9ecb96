/*
 * During attack calculation, appends 100 to PercentAddition when the current action is FanJi. Any
 * other action type adds nothing.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1014:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1014;
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            // The current action comes from the BattleManagerCenter singleton rather than from the
            // parameters, so it is null-checked before its ActionType is read.
            if( BattleManagerCenter.Instance.CurrentAction!= null )
            {
                if(BattleManagerCenter.Instance.CurrentAction.ActionType == ActionType.FanJi )
                {
                    damage_Recorder.PercentAddition.Add( 100);

                }
            }
 
        }
    }
}
