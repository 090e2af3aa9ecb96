/*
 * Tracks one strengthening level per equipment type and applies its flat HP, ATK and DEF gain to
 * an NPC. Strength charges the cost from GetStrengthRemand, then grants GetNextAddition and raises
 * the level, reading both values before the increment.
 */
using System;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class EquipStrengthRecorder
    {
        public EquipType EquipType;
        public int CurStrength;
        public long AdditionCur;

        public EquipStrengthRecorder(EquipType type)
        {
            EquipType = type;
            CurStrength = 0;
            AdditionCur = 0;
        }
        /// <summary>
        /// 获取下次加成
        /// </summary>
        /// <returns></returns>
        public long GetNextAddition()
        {
            // The gain grows by 2 per level: 5, 7 and 9 for levels 0, 1 and 2. AdditionCur keeps
            // the running total, 5 + 7 = 12 after two calls.
            return 5 + CurStrength * 2;
        }
        /// <summary>
        /// 强化
        /// </summary>
        public void Strength(Character_NPC character_NPC)
        {
            PropRecorder Prop = GetStrengthRemand();
            OverAllData_Controller.GameRecorder.ChangeProp(Prop, false, true);
            // CurStrength is increased on every call, so costs and grants scale with the
            // level.
            long Addition = GetNextAddition();
            CurStrength++;
            AdditionCur += Addition;
            character_NPC.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, Addition, false, true);
            character_NPC.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, Addition, false, true);
            character_NPC.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, Addition, false, true);
        }

        /// <summary>
        /// 获取下次强化要消耗的材料
        /// </summary>
        /// <returns></returns>
        public PropRecorder GetStrengthRemand()
        {
            // The cost grows 3, 5, 7 by level, and no reduction is applied here.
            return new PropRecorder(5, 3 + CurStrength * 2);
        }
    }
}
