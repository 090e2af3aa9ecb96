/*
 * Represents an equipment item whose stats are a list of EffectRecoder entries, each read as a
 * property type in Params_1, an amount in Params_2 and a percent flag. LoadToHumand runs every
 * entry's handler forward or in reverse on a character. GetEquipPinFen scores an item by swapping
 * it onto the character under key 1 in place of what fills the same slot, reading GetZhanLi, and
 * then restoring the old equipment. The forward and reverse triggers must cancel exactly, or each
 * score changes the character for good.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.CharacterSystem;

namespace SyviTec.PropSystem
{
    /// <summary>
    /// 装备
    /// </summary>
    [Serializable]
    public class Prop_Equipment : Prop
    {
        // 装备类型
        public EquipType EquipType;

        // 等级
        public int Level;

        // 特殊效果
        public List<EffectRecoder> SpecialProperty;

        // 构造
        public Prop_Equipment(int IconId)
        {
            Icon_ID = IconId;
        }

        public override Prop_Type Prop_Type => Prop_Type.Equi;


        public override string PropName
        {
            get
            {
                return FrameWorkHelper.TextHelper.GetTureText(EquipType.ToString());
            }
        }

        public override string IconName
        {
            get
            {
                // Example: EquipType X with Icon_ID 3 gives Icon_Equip_X_3.
                return string.Format("Icon_Equip_{0}_{1}", EquipType, Icon_ID);
            }
        }

        public override bool ShowLv => true;

        public override int PropLevel => Level;

        // 获取装备属性
        public Property_Recorder[] GetEquiPropertyRecorderList()
        {
            // SpecialProperty must be set here. One Property_Recorder is made per entry, in list
            // order; it counts as a percent when the entry's flag is set or the property's config
            // marks it as a percent.
            Property_Recorder[] reports = new Property_Recorder[SpecialProperty.Count];
            for (int i = 0; i < SpecialProperty.Count; i++)
            {
                reports[i] = new Property_Recorder((PropertyTypeEnum)(int)SpecialProperty[i].Params_1,SpecialProperty[i].Params_2,
                    SpecialProperty[i].Bool_Value || ConfigDataControllerCenter.Instance.GetPropertySetting((PropertyTypeEnum)(int)SpecialProperty[i].Params_1).Percent);
            }
            return reports;
        }

        public void LoadToHumand(SyviTec.CharacterSystem.Character_NPC character_NPC,bool UpTrueFalseDown)
        {
            // Entries run in list order in both directions.
            foreach (EffectRecoder recoder in SpecialProperty) {
                if (UpTrueFalseDown)
                {
                    recoder.GetReflectionClass().TrrigerDaily(character_NPC,recoder);
                }
                else { 
                    recoder.GetReflectionClass().ReverseTrriger(character_NPC,recoder);
                }
            }
        }

        // 获取装备和当前装备的评判
        public BigInteger GetEquipPinFen()
        {
            int EquipedPropID = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquip(EquipType);
            // An item already in its slot needs no swap, so the current power is returned as is.
            if (EquipedPropID == _propID)
            {
                return OverAllData_Controller.Cha_Dic[1].GetZhanLi();
            }
            Prop_Equipment propEqui_Eq = null;
            // A slot id of 0 is treated as empty, so nothing is unloaded first.
            if (EquipedPropID != 0)
            {
                propEqui_Eq = OverAllData_Controller.GetProp<Prop_Equipment>(EquipedPropID);
                propEqui_Eq.LoadToHumand(OverAllData_Controller.Cha_Dic[1], false);
            }

            // With the old item removed, this item is applied, the power read, this item undone,
            // and the old item applied again; the steps must run in this order to leave the
            // character as it was.
            this.LoadToHumand(OverAllData_Controller.Cha_Dic[1], true);
            // 获得战力
            BigInteger Pin_Fen = OverAllData_Controller.Cha_Dic[1].GetZhanLi();
            // 切换回
            this.LoadToHumand(OverAllData_Controller.Cha_Dic[1], false);
            if (EquipedPropID != 0 && propEqui_Eq != null)
            {
                // 切换回
                propEqui_Eq.LoadToHumand(OverAllData_Controller.Cha_Dic[1], true);
            }

            return Pin_Fen;
        }

        /// <summary>
        /// 比较当前和输入装备战力
        /// </summary>
        public bool ConPareEqui(Prop_Equipment targetequip)
        {
            // True when targetequip scores at least as high as this item, so a tie also counts as
            // true.
            return targetequip.GetEquipPinFen() >= this.GetEquipPinFen();
        }
    }
}
