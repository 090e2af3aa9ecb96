/*
 * When the formation triggers, each character on the given side gets a copy of this entry. Holders
 * gain 30 critical chance against the lowest-HP character in the list from
 * Attacker.GetCha_Dead_Alive(). Their critical hits then gain a percent bonus of ten times their
 * final BaoJi.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_ZhenFa_6 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhenFa_6;
        public override void TrrigeZhenFa(EntryRecord entryRecord, Character_BattleType character_BattleType)
        {
			base.TrrigeZhenFa(entryRecord, character_BattleType);

			//己方全体 添加五灵同缘
			List<Battle_Character> _List_1 = BattleManagerCenter.Instance.battle_Characters_CurBattle.FindAll(a => a.Cur_BattleType == character_BattleType);
			if (_List_1.Count > 0)
			{

				// CopyNew gives each holder its own record.
				_List_1.ForEach(a => a.battle_Character_Info.AddEntry(entryRecord.CopyNew()));
			}


		}
        public override void When_Cul_BaoJi(BaoJiRecorder baoJiRecorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.When_Cul_BaoJi(baoJiRecorder, Attacker, BeHiter, entryRecord);
			//当前气血最低的目标暴击增加30
			List<Battle_Character> _List = Attacker.GetCha_Dead_Alive();
			// With zero or one character in the list, the else branch grants +30 against any
			// target.
			if(_List.Count > 1)
			{
				// The +30 applies only when BeHiter is the member of the list that GetMin picks by
				// Cur_HP.
				if(ArrayHelper.GetMin<Battle_Character,BigInteger> (_List, a => a.battle_Character_Info.Cur_HP) == BeHiter)
				{
					baoJiRecorder.BaoJi_Addition += 30;
				}
			}
			else
			{
				baoJiRecorder.BaoJi_Addition += 30;
			}
		}

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
			//暴击增伤
			if (damage_Recorder.BaoJi)
			{

				BigInteger _Add = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.BaoJi);
				if (_Add > 0)
				{
					// Example: final BaoJi 25 appends 250 to PercentAddition. Zero or negative
					// values add nothing.
					damage_Recorder.PercentAddition.Add((int)_Add * 10);
				}

			}

		}

    }
}
