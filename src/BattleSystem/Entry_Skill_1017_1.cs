/*
 * During each attack calculation against an enemy-type character that has a drop list, there is a
 * 14 percent chance of dropping one random prop from that list. The drop goes through the
 * UIPanel_DropProp window at the target's position. Damage is left unchanged, and every hit rolls
 * independently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1017_1:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1017_1;
            }
        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1( entryRecord, Attacker, Behiter, damage_Recorder );
            // The hook ends without a roll in four cases: a null target, a non-enemy target, a
            // missing Cur_Character or an empty drop list.
            if(Behiter == null )
            {
                return;
            }
            if(Behiter.Cur_BattleType == Character_BattleType.Enemy )
            {
                if(Behiter.Cur_Character == null )
                {
                    return;
                }
                List<PropRecorder> Drops =Behiter.Cur_Character.Only_GetDropProp();
                if(Drops == null || Drops.Count < 1 )
                {
                    return;
                }

                // Range(1,101) yields 1 to 100, and the test is strictly less than 15, so 14 of
                // 100 values succeed.
                if(UnityEngine.Random.Range(1,101) <15 )
                {
                    UIPanel_DropProp UI_DropProp = UIManager.Instance.GetUIWindows<UIPanel_DropProp>();
                    List<PropRecorder> list = new List<PropRecorder>();
                    // Only one randomly picked item goes into the list, even when the enemy has
                    // several drops.
                    list.Add( ToolClass.GetRandomObjectInList<PropRecorder>(Drops));
                    UI_DropProp.Dropprop(list,Behiter.transform.position );

                }
    

            }


        }
    }
}
