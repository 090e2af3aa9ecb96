/*
 * Stores one saved lineup as five SyviTec indices, where 0 marks an empty slot, in a serializable
 * form. SaveZhenRong copies the live lineup of the character keyed 1 in
 * OverAllData_Controller.Cha_Dic into this record, and UseZhenRong pushes the record back through
 * that character's SetZhenRong. GetZhanLi adds up, as a BigInteger, the GetZhanLi of each filled
 * slot's SyviTec.
 */
using System;
using System.Numerics;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class Save_ZhenRong_Record
    {
        public int[] ZhenRong;

        public Save_ZhenRong_Record()
        {
            ZhenRong = new int[5];
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                ZhenRong[i] = 0;
            }
        }

        public void ClearZhenRong()
        {
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                ZhenRong[i] = 0;
            }
        }

        public bool CheckZhenRong()
        {
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] != 0)
                {
                    return true;
                }
            }

            return false;
        }

        public BigInteger GetZhanLi()
        {
            BigInteger ans = 0;

            for (int i = 0; i < ZhenRong.Length; i++)
            {
                if (ZhenRong[i] != 0)
                {
                    ans += OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(ZhenRong[i]).GetZhanLi();
                }
            }

            return ans;
        }

        public void UseZhenRong()
        {
            OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.SetZhenRong(ZhenRong);
        }

        /// <summary>
        /// Copies slot by slot, reading the live array at indices 0-4. The reverse, UseZhenRong,
        /// also triggers the battle and JiBan refresh that SetZhenRong runs.
        /// </summary>
        public void SaveZhenRong()
        {
            for (int i = 0; i < ZhenRong.Length; i++)
            {
                ZhenRong[i] = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.ZhenRong[i];
            }
        }
    }
}
