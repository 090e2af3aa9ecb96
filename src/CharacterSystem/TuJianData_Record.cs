/*
 * Tracks a level and experience for one enemy entry, along with the flat and percentage stat
 * bonuses that entry gives to character 1 in OverAllData_Controller.Cha_Dic. AddExp adds
 * experience and LevelUp spends it; the cost per level comes from a formula cached in the static
 * LevelUpExp_Dic. Because the bonuses live in the character's battle data, each change runs in the
 * same order: Unload the current totals, change the recorders, then Load the new totals.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class TuJianData_Record
    {
        public int EnemyIndex;
        public int Level;

        /// <summary>
        /// 属性记录器
        /// </summary>
        public List<BattleData_Recorder> property_RecordersList;

        /// <summary>
        /// Static and shared by every record, and filled lazily, one level at a time, by
        /// GetLevelUpEXPDic; the values depend only on the level.
        /// </summary>
        public static Dictionary<int, int> LevelUpExp_Dic;
        public long LevelExp_Remand
        {
            get
            {
                return GetLevlUPRemand();
            }
        }
        public float CurEXp;

        public TuJianData_Record(int ID)
        {
            this.EnemyIndex = ID;
            this.Level = 0;
            InitalBaseProperty();
        }
        private int GetLevelUpEXPDic(int Level)
        {
            if (TuJianData_Record.LevelUpExp_Dic == null)
            {
                TuJianData_Record.LevelUpExp_Dic = new Dictionary<int, int>();
            }
            if (!TuJianData_Record.LevelUpExp_Dic.ContainsKey(Level))
            {
                // The cost starts at 10, and each level i below the target adds ((i/10)+1)*10 with
                // integer division, so levels 0 to 9 add 10 each and 10 to 19 add 20 each. Level 3
                // costs 10+30=40, and level 12 costs 10+100+40=150.
                int LevlUpExp = 10;
                for (int i = 0; i < Level; i++)
                {
                    LevlUpExp += ((i / 10) + 1) * 10;
                }
                TuJianData_Record.LevelUpExp_Dic.Add(Level, LevlUpExp);
            }

            return LevelUpExp_Dic[Level];
        }

        public int GetLevlUPRemand()
        {
            return GetLevelUpEXPDic(Level);
        }

        public void AddExp(long Value)
        {
            long ReduceValue = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.AddTuJianExp);
            // The AddTuJianExp mark count acts as a percentage bonus: a Value of 1000 with a count
            // of 20 adds 1000*120/100 = 1200.
            float LastValue = 1f * Value * (ReduceValue + 100) / 100f;
            this.CurEXp += LastValue;
        }

        /// <summary>
        /// Callers must check CurEXp against LevelExp_Remand first, because the cost is subtracted
        /// here without any check.
        /// </summary>
        public void LevelUp()
        {
            // Unload takes the current totals off character 1 before the base values change, and
            // Load puts the new totals on. Skipping either step would leave the character holding
            // stale amounts.
            Unload();
            LevelUp_AddProperty();
            Load();
        }
        private void LevelUp_AddProperty()
        {
            // The cost is taken at the current level before Level increments. Each recorder then
            // gains 50+15*Level in base: +50 at level 0 and +110 at level 4.
            CurEXp -= GetLevelUpEXPDic(Level);
            int AddValue = 50 + (15 * Level);
            foreach (var item in property_RecordersList)
            {
                item.Base_Value += AddValue;
            }
            Level += 1;
        }

        public void AddPropertyPercent(PropertyTypeEnum propertyTypeEnum, int Value)
        {
            Unload();
            // Only the first recorder of the matching type changes. A type not in the list changes
            // nothing, though Unload and Load still run.
            foreach (var item in property_RecordersList)
            {
                if (item.PropertyTypeEnum == propertyTypeEnum)
                {
                    item.PercentAddition += Value;
                    break;
                }
            }
            Load();
        }

        private void InitalBaseProperty()
        {

            // Creates four recorders starting at zero: HP, ATK, DEF and Igonore_DEF. Only these
            // types can receive AddPropertyPercent bonuses.
            property_RecordersList = new List<BattleData_Recorder>();
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.HP, 0));
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.ATK, 0));
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.DEF, 0));
            property_RecordersList.Add(new BattleData_Recorder(PropertyTypeEnum.Igonore_DEF, 0));

        }



        public void Load()
        {

            foreach (var item in this.property_RecordersList)
            {
                // Load and Unload differ only in the final argument, and both read GetFinal with a
                // zero base. They pass the same amounts only if the recorders are unchanged
                // between the two calls.
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(item.PropertyTypeEnum, (double)item.GetFinal(new BigInteger(0)), false,true);

            }
        }
        public void Unload()
        {
            foreach (var item in this.property_RecordersList)
            {
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(item.PropertyTypeEnum, (double)item.GetFinal(new BigInteger(0)), false, false);
            }
        }

        /// <summary>
        /// Returns 0 for a type with no recorder.
        /// </summary>
        public BigInteger GetPropertyValue(PropertyTypeEnum propertyTypeEnum)
        {
            foreach (var item in property_RecordersList)
            {
                if (item.PropertyTypeEnum == propertyTypeEnum)
                {
                    return item.GetFinal(new BigInteger());
                }
            }
            return 0;
        }
    }
}
