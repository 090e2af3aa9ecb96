/*
 * Skill entries that override EntryMotherClass hooks to change stats, SP or damage records, or to
 * hand out further entries. Skill_1025, Skill_1029 and Skill_1047 give a companion entry to each
 * character in a list at battle start, and any effect sits in that companion. MeiHuo links several
 * of them: Skill_1027 and Skill_1029_1 add it, and Skill_1024 reads its level on a kill. Some
 * grant entries defined elsewhere in this set, such as Add_Damage, Add_ShanBi and
 * Mark_YanQin_Skill_48. Many classes only name their entry.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Entry_Skill_1024 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1024;

        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            // When Behiter dies carrying MeiHuo, the attacker gets Add_Damage with ten times that
            // level and 3 as the third argument. MeiHuo level 2 yields a record of 20, which
            // Entry_Add_Damage applies to DamageAddition.
            int level = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.MeiHuo);
            if (level > 0)
            {
                Attaker.battle_Character_Info.AddEntry(EntryNameEnum.Add_Damage, level * 10,3);
            }
        }
    }
    public class Entry_Skill_1025 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1025;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Each character in the fetched list gets Skill_1025_1 at level 1. A null list is
            // skipped, and an empty one adds nothing.
            List<Battle_Character> Targets =User.GetCha_Dead_Alive(false, true, false);
            if(Targets!=null)
            {
                foreach (var item in Targets)
                {
                    item.battle_Character_Info.AddEntry( EntryNameEnum.Skill_1025_1,1); 
                }
            }
        }
    }
    public class Entry_Skill_1025_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1025_1;
        public override void WhenAttack_MingZhong_1(MingZhong_Recorder mingZhong_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.WhenAttack_MingZhong_1(mingZhong_Recorder, Attacker, BeHiter, entryRecord);
            // If Final_MZ is under 65, the gap to 65 is added to MZ_Addition. A Final_MZ of 40
            // adds 25, and 65 or more adds nothing.
            var temp = mingZhong_Recorder.Final_MZ;
            if(temp<65){
                var x = 65 - temp;
                mingZhong_Recorder.MZ_Addition += (long)x;
            }
        }
    }

    /// <summary>
    /// Declares only its EntryName, so every hook keeps the EntryMotherClass behaviour. The same
    /// holds for the other classes here that override nothing else.
    /// </summary>
    public class Entry_Skill_1026 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1026;
    }

    public class Entry_Skill_1027 : EntryMotherClass
    {
        public override EntryNameEnum EntryName =>EntryNameEnum.Skill_1027;

        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            // At each round end, every character in the list fetched with (true, true, false)
            // gains MeiHuo at level 1, which Skill_1024 reads when one of them is killed.
            List<Battle_Character> AliveEnmey = battle_Character.GetCha_Dead_Alive(true, true, false);
            if (AliveEnmey != null && AliveEnmey.Count > 0)
            {
                for (int i = 0; i < AliveEnmey.Count; i++)
                {
                    AliveEnmey[i].battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo,1);
                }
            }
        }
    }
    public class Entry_Skill_1028 : EntryMotherClass
    {
        public override EntryNameEnum EntryName =>EntryNameEnum.Skill_1028;
    }
    public class Entry_Skill_1029 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1029;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Follows the same battle-start pattern as Skill_1025, handing out Skill_1029_1 at
            // level 1.
            List<Battle_Character> Targets =User.GetCha_Dead_Alive(false, true, false);
            if(Targets!=null)
            {
                foreach (var item in Targets)
                {
                    item.battle_Character_Info.AddEntry( EntryNameEnum.Skill_1029_1,1); 
                }
            }
        }
    }
    public class Entry_Skill_1029_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1029_1;
        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);
            // Random.Range with int bounds excludes the upper one and returns 1 to 100. Values up
            // to 50 therefore give a 50% chance per call to put MeiHuo level 1 on the attacker.
            if(Random.Range(1, 101) <= 50)
            {
                Attacker.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1);
            }
        }
    }

    public class Entry_Skill_1030 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1030;

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // Adds 15 SP at every round start. Skill_1046 and Skill_1051 make the same call with
            // 50 and 25.
            battle_Character.battle_Character_Info.Sp_Change(15, true);
        }


    }

    public class Entry_Skill_1031 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1031;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Grants Mark_YanQin_Skill_48 at level 1 with 5 as the third argument. On add, that
            // entry refills SP and raises BaoJi and XiXie by 20.
            User.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_48, 1, 5);
        }
    }

    public class Entry_Skill_1032 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1032;
        public override int Base => 20;
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // The bonus scales with the Behiter's LiuXie level. Level 3 appends 3 × 20 = 60 to
            // PercentAddition, and level 0 appends nothing.
            var temp = (EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.LiuXie));
            int x = temp * Base;
            if (x > 0) damage_Recorder.PercentAddition.Add(x);
        }
    }
    public class Entry_Skill_1033 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1033;
    }
    public class Entry_Skill_1034 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1034;
    }
    public class Entry_Skill_1035 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1035;
    }

    public class Entry_Skill_1036 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1036;
    }

    public class Entry_Skill_1037 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1037;
    }
    public class Entry_Skill_1038 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1038;
    }
    public class Entry_Skill_1039 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1039;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Adds 20 to RetrunDamage once at battle start, and no call here removes it.
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.RetrunDamage, 20,true, true);

        }

        public override void WhenBeDamage(EntryRecord entryRecord, Battle_Character Target, ref BigInteger Damage, Damage_Recorder damage_Recorder = null)
        {
            base.WhenBeDamage(entryRecord, Target, ref Damage,null);
            // Caps each hit at 60% of the Target's final HP value, using integer division. HP 1000
            // gives a cap of 600, so a 900 hit becomes 600 and the recorder's FinalDamage is set
            // to match when a recorder is given. Smaller hits pass unchanged.
            var temp = Target.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * 60 / 100;
            if (temp < Damage)
            {
                Damage = temp;
                if (damage_Recorder != null)
                {
                    damage_Recorder.FinalDamage = temp;
                }
            }
        }
    }
    public class Entry_Skill_1040 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1040;
    }

    public class Entry_Skill_1041 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1041;
        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
                // Runs on every call with no condition: the attacker receives Reduce_MingZhong 15
                // with 5 as the third argument.
                Attaker.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_MingZhong,15,5);
        }
    }

    public class Entry_Skill_1042 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1042;
        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            var AliveAlly = battle_Character.GetCha_Dead_Alive(false, true, false);
            if (AliveAlly != null && AliveAlly.Count > 0)
            {
                for (int i = 0; i < AliveAlly.Count; i++)
                {
                    int Level = 1;
                    // battle_Character itself, when present in the list, gets level 2 and so
                    // Add_ShanBi of 20, while the others get 10. Each record is passed 3 as the
                    // third argument.
                    if (battle_Character == AliveAlly[i]) Level = 2;
                    AliveAlly[i].battle_Character_Info.AddEntry(EntryNameEnum.Add_ShanBi, 10* Level,3);
                }
            }
        }
    }
    public class Entry_Skill_1043 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1043;

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Calls ChangeProprtyValue on MingZhong with 10 and the same flags the Add_ entries
            // use on removal. No call here reverses it, so each attack applies it again.
            Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, 10, true, false);
        }
    }
    public class Entry_Skill_1044 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1044;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // MaxSP is raised before the refill so that Sp_Change uses the new maximum, 500
            // higher. Swapping the two lines would refill against the old one.
            User.battle_Character_Info.MaxSP += 500;
            User.battle_Character_Info.Sp_Change(User.battle_Character_Info.MaxSP, true);
        }
    }
    public class Entry_Skill_1045 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1045;

    }
    public class Entry_Skill_1046 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1046;


        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            battle_Character.battle_Character_Info.Sp_Change(50, true);
        }
    }
    public class Entry_Skill_1047 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1047;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            List<Battle_Character> Targets = User.GetCha_Dead_Alive(false, true, false);
            if (Targets != null)
            {
                foreach (var item in Targets)
                {
                    item.battle_Character_Info.AddEntry(EntryNameEnum.Skill_1047_1, 1);
                }
            }
        }
    }
    /// <summary>
    /// Has no hooks of its own; it is the marker that Skill_1047 hands to each listed character at
    /// battle start.
    /// </summary>
    public class Entry_Skill_1047_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1047_1;

    }
    public class Entry_Skill_1048 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1048;
    }
    public class Entry_Skill_1049 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1049;
    }

    public class Entry_Skill_1050 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1050;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Fills SP by MaxSP once, at battle start.
            User.battle_Character_Info.Sp_Change(User.battle_Character_Info.MaxSP, true);
        }
    }

    public class Entry_Skill_1051 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1051;

        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            battle_Character.battle_Character_Info.Sp_Change(25, true);

        }
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);

            // Lucky is read from the entry keyed 1 in OverAllData_Controller.Cha_Dic, not from
            // User.
            var temp = OverAllData_Controller.Cha_Dic[1].BattleData_Manager.GetFinalValue(PropertyTypeEnum.Lucky);
            if (temp > 100)
            {
                // Integer division drops the remainder. Lucky 250 gives 250 / 100 × 5 = 10
                // MingZhong, 199 gives 5, and 100 or less adds nothing.
                var x = temp / 100 * 5;
                User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, (double)x, true, true);

            }


        }

    }
    public class Entry_Skill_1052 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1052;
    }


    public class Entry_Skill_1053 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1053;
        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // Unlike the other SP entries here, this one passes false as the second argument to
            // Sp_Change with 50.
            battle_Character.battle_Character_Info.Sp_Change(50, false);
        }
    }


    public class Entry_Skill_1054 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1054;
    }
    public class Entry_Skill_1055 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1055;
    }

    public class Entry_Skill_1056 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1056;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var AliveAlly = User.GetCha_Dead_Alive(false, true, false);
            if (AliveAlly != null)
            {
                foreach (var item in AliveAlly)
                {
                    // Every listed character other than User gets Skill_87 at level 1.
                    if(item!=User) item.battle_Character_Info.AddEntry(EntryNameEnum.Skill_87, 1);
                }
            }
        }
    }
    public class Entry_Skill_1057 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_1057;

    }
  
}
