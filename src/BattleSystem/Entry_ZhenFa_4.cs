/*
 * When the formation triggers, each character on the given side gets a copy of this entry. While
 * held, the holder's attack damage gains percent additions scaled by stats. During a LianJi action
 * the gain is ten times the attacker's final LianJi, and during a FanJi action it is ten times
 * final FanJi. Other action types get nothing. The action type comes from BattleManagerCenter's
 * CurrentAction, so that must be set before damage is calculated.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_4 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_4;

        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
            base.TrrigeZhenFa(entryRecord, character_BattleType);

            //己方全体 添加五灵同缘  附加联击或反击伤害增加
            List<Battle_Character> _List_1 = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
            if (_List_1.Count > 0)
            {

                // Each holder gets an independent copy through CopyNew.
                _List_1.ForEach(a => a.battle_Character_Info.AddEntry(entryRecord.CopyNew()));
            }

          


        }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // A null CurrentAction fails both branches, so no bonus applies.
            if(BattleManagerCenter.Instance.CurrentAction != null &&BattleManagerCenter.Instance.CurrentAction.ActionType == ActionType.LianJi)
            {
                BigInteger _Add = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.LianJi);
                if(_Add > 0)
                {
                    // Example: LianJi 4 appends 40. Zero or negative stat values add nothing.
                    damage_Recorder.PercentAddition.Add((int)_Add * 10);
                }
            }
            else if (BattleManagerCenter.Instance.CurrentAction != null && BattleManagerCenter.Instance.CurrentAction.ActionType == ActionType.FanJi)
            {
                BigInteger _Add = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.FanJi);
                if (_Add > 0)
                {
                    // This branch is the same as the LianJi one but reads the FanJi stat.
                    damage_Recorder.PercentAddition.Add((int)_Add * 10);
                }
            }


        }
    }
}
