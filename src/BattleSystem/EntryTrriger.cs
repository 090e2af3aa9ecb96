/*
 * Dispatches battle events to the entry behaviours attached to characters. Each trigger takes a
 * character's _StateEntryList and walks it from the last index to the first, checking ContainIndex
 * before every access. For each record it calls GetReflection and invokes the matching
 * EntryMotherClass hook. Walking backwards means that removing the current record, or one after
 * it, keeps unvisited records at their indices; the ContainIndex check guards any index the list
 * no longer has. The class also provides list helpers and checks against the action
 * BattleManagerCenter is currently running.
 */
using System.Collections.Generic;
using System.Numerics;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public static class EntryTrriger
    {
        public static List<EntryNameEnum> entryNameEnums = new List<EntryNameEnum>()
        {
            EntryNameEnum.LiuXie,
            EntryNameEnum.MeiHuo,
            EntryNameEnum.ZhenShe,
            EntryNameEnum.QieNuo
        };

        /// <summary>
        /// Resolves every record to its behaviour and keeps those whose EntryGoodBad equals the
        /// argument. An empty input gives an empty list.
        /// </summary>
        public static List<EntryRecord> FindAllGoodOrBad(this List<EntryRecord> entryRecords, EntryGoodBad entryGoodBad)
        {
            List<EntryRecord> good = entryRecords.FindAll(a => a.GetReflection().EntryGoodBad == entryGoodBad);

            if (good == null)
            {
                good = new List<EntryRecord>();
            }

            return good;
        }

        /// <summary>
        /// Sums the levels of all records with the given name, so duplicates stack. For example,
        /// records at levels 2 and 3 give 5, and no match gives 0.
        /// </summary>
        public static int GetEntryLevel(this List<EntryRecord> entryRecords,EntryNameEnum entryNameEnum)
        {
            int value = 0;

            foreach (var item in entryRecords)
            {
                if (item.EntryNameEnum == entryNameEnum)
                {
                    value += item.Level;
                }
            }

            return value;
        }

        /// <summary>
        /// Returns false when there is no current action. Otherwise it compares that action's
        /// ActionType.
        /// </summary>
        public static bool CheckCurActionType(this ActionType actionType)
        {
            return FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null && FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == actionType;
        }

        /// <summary>
        /// Compares the current action's AnimType, rather than its ActionType, against the given
        /// value.
        /// </summary>
        public static bool CheckCurActionType_Anim(this ActionType actionType)
        {
            return FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null && FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.AnimType == actionType;
        }

        /// <summary>
        /// Checks the supplied action instead of the battle manager's current one. A null action
        /// gives false.
        /// </summary>
        public static bool CheckCurActionType(this ActionType actionTyp,ActionData actionData)
        {
            return actionData != null && actionData.ActionType == actionTyp;
        }

        /// <summary>
        /// Visits every character in the current battle in list order, running each character's
        /// records from last to first.
        /// </summary>
        public static void TrrigerWhenBattleStart()
        {
            foreach (var character in FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle)
            {
                List<EntryRecord> entryRecords = character.battle_Character_Info._StateEntryList;

                for (int i = entryRecords.Count - 1; i >= 0; i--)
                {
                    if (entryRecords.ContainIndex(i))
                    {
                        entryRecords[i].GetReflection().WhenBattleStart(entryRecords[i], character);
                    }
                }
            }
        }

        /// <summary>
        /// Only the acting character's records take part in target selection.
        /// </summary>
        public static void TrrigerWhenCulTarget(ActionData actionData)
        {
            List<EntryRecord> entryRecords = actionData.Action_Cha.battle_Character_Info._StateEntryList;

            for (int i = entryRecords.Count - 1; i >= 0; i--)
            {
                if (entryRecords.ContainIndex(i))
                {
                    entryRecords[i].GetReflection().WhenCulTarget(entryRecords[i], actionData);
                }
            }
        }

        /// <summary>
        /// Invokes only the add or remove hook. The list itself is changed by the caller.
        /// </summary>
        public static void TrrigerWhenAddOrRemove(EntryRecord entryRecord, Battle_Character_Info battle_Character_Info, bool Add_True_And_Remove_False)
        {
            if (Add_True_And_Remove_False)
            {
                entryRecord.GetReflection().WhenAddEntry(entryRecord, battle_Character_Info);
            }
            else
            {
                entryRecord.GetReflection().WhenRemoveEntry(entryRecord, battle_Character_Info);
            }
        }

        private static void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            entryRecord.GetReflection().WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
        }

        /// <summary>
        /// Only the attacker's records are consulted. Trriger_WhenBe_Attack_Cul_1 below covers the
        /// target's side.
        /// </summary>
        public static void Trriger_WhenAttack_Cul_1(Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    WhenAttack_Cul_1(TriggerListA[i], Attacker, Behiter, damage_Recorder);
                }
            }
        }

        public static void Trriger_WhenBe_Attack_Cul_1(Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            List<EntryRecord> TriggerListB = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表
            for (int i = TriggerListB.Count - 1; i >= 0; i--)
            {
                if (TriggerListB.ContainIndex(i))
                {
                    TriggerListB[i].GetReflection().WhenBeAttack_Cul_1(TriggerListB[i], Attacker, Behiter, damage_Recorder);
                }
            }
        }

        /// <summary>
        /// After the hooks run, RefreshEntry redraws the entry display so it shows any changes the
        /// hooks made.
        /// </summary>
        public static void Trriger_WhenRoundStart(Battle_Character Cha)
        {
            List<EntryRecord> TriggerListA = Cha.battle_Character_Info._StateEntryList;

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenRoundStart(TriggerListA[i], Cha);
                }
            }

            Cha.Battle_InfoShow_UI.RefreshEntry();
        }

        /// <summary>
        /// Runs three passes in a fixed order: every WhenRoundEnd hook, then level reduction, then
        /// round countdown. Each pass rereads the list, so it sees changes made by the earlier
        /// passes.
        /// </summary>
        public static void Trriger_WhenRoundEnd(Battle_Character Cha)
        {
            List<EntryRecord> TriggerListA = Cha.battle_Character_Info._StateEntryList;

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenRoundEnd(TriggerListA[i], Cha);
                }
            }

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    if (TriggerListA[i].GetReflection().RoundReuceLevel)
                    {
                        // A new record with level 1 is passed, not the stored record, so
                        // RemoveEntry receives a one-level amount for this name.
                        Cha.battle_Character_Info.RemoveEntry(new EntryRecord(TriggerListA[i].EntryNameEnum, 1, 0));
                    }
                }
            }

            // For a RoundLimit record, StayRound 1 drops to 0 and the record is removed. StayRound
            // 3 drops to 2 and the record stays.
            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    if (TriggerListA[i].GetReflection().RoundLimit)
                    {
                        TriggerListA[i].StayRound -= 1;
                        if (TriggerListA[i].StayRound < 1)
                        {
                            // Unlike the level pass, this hands over the stored record itself.
                            Cha.battle_Character_Info.RemoveEntry(TriggerListA[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the attacker's records are used. Trriger_After_BE_Attack runs the target's records
        /// separately.
        /// </summary>
        public static void Trriger_AfterAttack(Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().AfterAttakEnemy(TriggerListA[i], Attacker, Behiter, damage_Recorder);
                }
            }
        }

        public static void Trriger_After_BE_Attack(Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            List<EntryRecord> TriggerListB = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表
            for (int i = TriggerListB.Count - 1; i >= 0; i--)
            {
                if (TriggerListB.ContainIndex(i))
                {
                    TriggerListB[i].GetReflection().AfterBeAttack(TriggerListB[i], Attacker, Behiter, damage_Recorder);
                }
            }
        }

        /// <summary>
        /// Runs three passes that share one recorder: attacker hooks, target hooks, then a second
        /// set of attacker hooks. The final attacker pass therefore sees whatever the target's
        /// records wrote.
        /// </summary>
        public static void Trriger_CulMingZhong(Battle_Character Attacker, Battle_Character Behiter, MingZhong_Recorder mingZhong_Recorder)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenAttack_MingZhong(mingZhong_Recorder, Attacker, Behiter, TriggerListA[i]);
                }
            }

            List<EntryRecord> TriggerListC = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表

            for (int i = TriggerListC.Count - 1; i >= 0; i--)
            {
                if (TriggerListC.ContainIndex(i))
                {
                    TriggerListC[i].GetReflection().WhenBE_Attack_MingZhong(mingZhong_Recorder, Attacker, Behiter, TriggerListC[i]);
                }
            }

            // TriggerListA and TriggerListB are both taken from the attacker's _StateEntryList, so
            // they are the same list.
            List<EntryRecord> TriggerListB = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListB.Count - 1; i >= 0; i--)
            {
                if (TriggerListB.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenAttack_MingZhong_1(mingZhong_Recorder, Attacker, Behiter, TriggerListB[i]);
                }
            }
        }

        /// <summary>
        /// Runs the attacker's records first, then the target's, on the same FanJi_Recorder.
        /// </summary>
        public static void Trriger_CulFanJi(Battle_Character Attacker, Battle_Character Behiter, FanJi_Recorder fanJi)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表
            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenAttackCul_EnemyFanJi(fanJi, Attacker, Behiter, TriggerListA[i]);
                }
            }

            List<EntryRecord> TriggerListB = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表

            for (int i = TriggerListB.Count - 1; i >= 0; i--)
            {
                if (TriggerListB.ContainIndex(i))
                {
                    TriggerListB[i].GetReflection().WhenBe_AttackCul_FanJi(fanJi, Attacker, Behiter, TriggerListB[i]);
                }
            }
        }

        /// <summary>
        /// Only the attacker's records take part.
        /// </summary>
        public static void Trriger_CulBaoJi(Battle_Character Attacker, Battle_Character Behiter, BaoJiRecorder baoJiRecorder)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().When_Cul_BaoJi(baoJiRecorder, Attacker, Behiter, TriggerListA[i]);
                }
            }
        }

        /// <summary>
        /// Either side may be null, and that side is then skipped. The attacker is still passed to
        /// the target's WhenBeKilled hooks even when it is null.
        /// </summary>
        public static void Trriger_WhenKill(Battle_Character Attacker, Battle_Character Behiter)
        {
            if (Attacker != null)
            {
                List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

                for (int i = TriggerListA.Count - 1; i >= 0; i--)
                {
                    if (TriggerListA.ContainIndex(i))
                    {
                        TriggerListA[i].GetReflection().WhenKilled(TriggerListA[i], Attacker, Behiter);
                    }
                }
            }
                    
            if (Behiter != null)
            {
                List<EntryRecord> TriggerListB = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表

                for (int i = TriggerListB.Count - 1; i >= 0; i--)
                {
                    if (TriggerListB.ContainIndex(i))
                    {
                        TriggerListB[i].GetReflection().WhenBeKilled(TriggerListB[i], Attacker, Behiter);
                    }
                }    
            }
        }

        /// <summary>
        /// Only the target's records take part, and nothing runs when Behiter is null. Two full
        /// passes ensure every WhenCul_FanShang_1 finishes before any WhenCul_FanShang_2 starts.
        /// </summary>
        public static void Trriger_WhenCulFanShang(Battle_Character Attacker, Battle_Character Behiter, FanShang_Recorder fanShang_Recorder)
        {
            if (Behiter != null)
            {
                List<EntryRecord> TriggerListB = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表

                for (int i = TriggerListB.Count - 1; i >= 0; i--)
                {
                    if (TriggerListB.ContainIndex(i))
                    {
                        TriggerListB[i].GetReflection().WhenCul_FanShang_1(fanShang_Recorder, Attacker, Behiter, TriggerListB[i]);
                    }
                }

                for (int i = TriggerListB.Count - 1; i >= 0; i--)
                {
                    if (TriggerListB.ContainIndex(i))
                    {
                        TriggerListB[i].GetReflection().WhenCul_FanShang_2(fanShang_Recorder, Attacker, Behiter, TriggerListB[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Skipped when the action has no acting character. Trriger_WhenCulFore_Fanji below follows
        /// the same rule.
        /// </summary>
        public static void Trriger_WhenCulFore_LianJi(ActionData actionData)
        {
            if (actionData.Action_Cha != null)
            {
                List<EntryRecord> TriggerListA = actionData.Action_Cha.battle_Character_Info._StateEntryList;//攻击者的词条列表

                for (int i = TriggerListA.Count - 1; i >= 0; i--)
                {
                    if (TriggerListA.ContainIndex(i))
                    {
                        TriggerListA[i].GetReflection().WhenCul_Fore_LianJi(actionData, TriggerListA[i]);
                    }
                }
            }
        }

        public static void Trriger_WhenCulFore_Fanji(ActionData actionData)
        {
            if (actionData.Action_Cha != null)
            {
                List<EntryRecord> TriggerListA = actionData.Action_Cha.battle_Character_Info._StateEntryList;//攻击者的词条列表

                for (int i = TriggerListA.Count - 1; i >= 0; i--)
                {
                    if (TriggerListA.ContainIndex(i))
                    {
                        TriggerListA[i].GetReflection().WhenCul_Fore_FanJi(actionData, TriggerListA[i]);
                    }
                }
            }
        }

        /// <summary>
        /// The attacker's WhenAttackMiss hooks run before the target's WhenBehitShanBi hooks,
        /// sharing one Damage_Recorder.
        /// </summary>
        public static void TrrigerWhenShanBi(Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenAttackMiss(TriggerListA[i], damage_Recorder, Attacker, Behiter);
                }
            }

            List<EntryRecord> TriggerListB = Behiter.battle_Character_Info._StateEntryList;//承受者的词条列表

            for (int i = TriggerListB.Count - 1; i >= 0; i--)
            {
                if (TriggerListB.ContainIndex(i))
                {
                    TriggerListB[i].GetReflection().WhenBehitShanBi(TriggerListB[i], damage_Recorder, Attacker, Behiter);
                }
            }
        }

        /// <summary>
        /// Only the first character's records are consulted. The second character is passed through
        /// as Be_Gainer.
        /// </summary>
        public static void TrrigerWhenGain(Battle_Character Attacker, Battle_Character Behiter)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenGain(TriggerListA[i], Attacker, Behiter);
                }
            }
        }

        /// <summary>
        /// Uses the healer's records. TrrigerWhenRecoveryHP_Self below uses the recovering
        /// character's records.
        /// </summary>
        public static void TrrigerWhenRecovery(Battle_Character Attacker, Battle_Character Behiter,Recovery_Recorder recovery_Recorder)
        {
            List<EntryRecord> TriggerListA = Attacker.battle_Character_Info._StateEntryList;//攻击者的词条列表

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenRecovery(TriggerListA[i], Attacker, Behiter,recovery_Recorder);
                }
            }
        }

        public static void TrrigerWhenRecoveryHP_Self(Battle_Character Target,BigInteger FinalHuiFu)
        {
            List<EntryRecord> TriggerListA = Target.battle_Character_Info._StateEntryList;

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().TrrigerWhenRecovery(TriggerListA[i], Target, FinalHuiFu);
                }
            }
        }

        /// <summary>
        /// The same ref variable flows through every hook. For example, 100 damage halved by the
        /// last record reaches earlier records as 50, and the caller sees the final value.
        /// </summary>
        public static void TrrigerWhenBedamage(Battle_Character Target, ref BigInteger damage, Damage_Recorder damage_Recorder)
        {
            List<EntryRecord> TriggerListA = Target.battle_Character_Info._StateEntryList;

            for (int i = TriggerListA.Count - 1; i >= 0; i--)
            {
                if (TriggerListA.ContainIndex(i))
                {
                    TriggerListA[i].GetReflection().WhenBeDamage(TriggerListA[i], Target, ref damage, damage_Recorder);
                }
            }
        }
    }
}
