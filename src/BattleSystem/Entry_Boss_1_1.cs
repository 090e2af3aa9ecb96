/*
 * Mark on the damage-taken side that halves landed hits until its stack passes 20, and after that
 * makes each further hit deal more damage.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 3号 BOSS1标记
    /// 受到命中的攻击时，标记不超过20层则减少50%伤害并增加一层标记，否则改为增加30%伤害
    /// </summary>
    public class Entry_Boss_1_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_1_1; }
        }

        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (damage_Recorder.MZ)
            {
                // The check runs before the stack grows: counts 0 through 20 each get -50 and one
                // more mark, so 21 hits are reduced; from count 21 on, every hit gets +30 and the
                // stack stops growing.
                if (Behiter.battle_Character_Info.GetMarkCount(EntryName) <= 20)
                {
                    damage_Recorder.PercentAddition.Add(-50);
                    //增加一层标记
                    Behiter.battle_Character_Info.AddMark(EntryName, 1);
                }
                else
                {
                    damage_Recorder.PercentAddition.Add(30);
                }
            }
        }
    }
}
