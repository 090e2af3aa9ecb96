/*
 * Holds the crit inputs for one attacker and target pair. The attacker's crit and the target's
 * crit resistance are read at construction, then crit hooks receive the recorder. Final_BaoJi
 * combines the three values.
 */
using System;
using SyviTec;
using SyviTec.CharacterSystem;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 暴击记录器
    /// </summary>
   public class BaoJiRecorder
    {
        public Battle_Character Attack_Cha;
        public Battle_Character BeHiter_Cha;
        /// <summary>
        /// 基础暴击
        /// </summary>
        public System.Numerics.BigInteger Base_BaoJi;
        /// <summary>
        /// 基础暴抵
        /// </summary>
        public System.Numerics.BigInteger Base_Resist;
        /// <summary>
        /// 暴击加成
        /// </summary>
        public System.Numerics.BigInteger BaoJi_Addition;
        /// <summary>
        /// 计算最终暴击率
        /// </summary>
        public System.Numerics.BigInteger Final_BaoJi
        {
            // E.g. crit 30, resist 10, addition 5 gives 25.
            get { return Base_BaoJi - Base_Resist + BaoJi_Addition; }
        }
        /// <summary>
        /// 判定是否暴击
        /// </summary>
        public bool BaoJi
        {
            // The int overload of Random.Range excludes its upper bound, so the roll is 0 to 100;
            // with Final_BaoJi 25, rolls 0 to 25 crit, 26 chances in 101. A value of 0 still crits
            // on a roll of 0, 100 or more always crits, and each read rolls again.
            get { return UnityEngine.Random.Range(0, 101) <= Final_BaoJi; }
        }
        public BaoJiRecorder(Battle_Character Attacker,Battle_Character Behiter)
        {
            Attack_Cha = Attacker;
            BeHiter_Cha = Behiter;
            Base_BaoJi = Attack_Cha.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.BaoJi);
            Base_Resist = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.BaoJi_Resist);
            CulEntry();
        }
        void CulEntry()
        {
            EntryTrriger.Trriger_CulBaoJi(Attack_Cha, BeHiter_Cha, this);
        }
    }
}
