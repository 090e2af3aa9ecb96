/*
 * Records the piece worn in one equipment slot and that slot's strengthening level. LoadThis and
 * UnLoadThis attach or detach the piece's stats through Prop_Equipment.LoadToHumand. Strength
 * charges a cost and adds a flat HP, ATK and DEF gain. Unloading leaves CurStrength and
 * AdditionCur unchanged.
 */
using FrameWorkHelper;
using System;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 仅用于当前装备情况记录
    /// </summary>
    [Serializable]
    public class Equip_Using
    {
        public EquipType EquipType;
        /// <summary>
        /// Prop ID of the equipped piece; 0 means the slot is empty.
        /// </summary>
        public int CurrentEquip;
        public int CurStrength;
        public long AdditionCur;
        /// <summary>
        /// 获取下次加成
        /// </summary>
        /// <returns></returns>
        public long GetNextAddition()
        {
            // The gain grows by 10 per level: 10, 20 and 30 for levels 0, 1 and 2.
            return 10 + CurStrength * 10;
        }
        /// <summary>
        /// 强化
        /// </summary>
        public void Strength(Character_NPC character_NPC)
        {
            PropRecorder Prop = GetStrengthRemand();
            OverAllData_Controller.GameRecorder.ChangeProp(Prop, false, true);
            // Addition is read before CurStrength++, so the gain matches the level just charged
            // for.
            long Addition = GetNextAddition();
            AdditionCur += Addition;
            CurStrength++;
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
            // Base cost is 3, 5, 7 by level, then adjusted by the Reduce_QiangHuaStore count
            // through Cul_Percent_ToInt.
            int Nums = 3 + CurStrength * 2;
            int Percent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_QiangHuaStore);
            Nums = (Nums.Cul_Percent_ToInt(Percent));
            return new PropRecorder(5, Nums);
        }

        public bool CheckCanStrength()
        {


            PropRecorder remand = GetStrengthRemand();

            // Uses the same reduced cost that Strength would charge, so a true result means the
            // current stock covers it.
            return OverAllData_Controller.GameRecorder.GetPropNums(remand.PropID) >= remand.Nums;
        }

        public void UnLoadThis(Character_NPC character)
        {
            // An empty slot skips the detach; CurrentEquip is set to 0 either way.
            if (CurrentEquip != 0)
            {
                Prop_Equipment equipment = OverAllData_Controller.GetProp<Prop_Equipment>(CurrentEquip);
                equipment.LoadToHumand(character, false);
            }
            CurrentEquip = 0;
        }


        public void LoadThis(int _CurrentEquip, Character_NPC character_NPC)
        {
            CurrentEquip = _CurrentEquip;
            Prop_Equipment equipment = OverAllData_Controller.GetProp<Prop_Equipment>(CurrentEquip);
            equipment.LoadToHumand(character_NPC, true);
        }
    }
}
