/*
 * Holds the data for spirit characters and their equipment slots. SyviTec_SettingData is the
 * per-character config entry: it derives text keys, sprite paths and a contract prop ID from
 * Index, picks portraits and skills by ZhiYe, and can add its index to an NPC's lineup.
 * SyviTec_SettingData_Config is the editor asset that groups these entries with level-up tuning
 * values. YuLingEquipManager keeps eight slots keyed by Prop_Type and Index. LoadEqui maps a prop
 * to its slot through GetIndex, clears any occupant with UnloadEqui, records the new ID and
 * applies the prop to the character; the inventory is adjusted through GameRecorder.ChangeProp.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SyviTec.PropSystem;
using static SyviTec.ConfigDataControllerCenter;

namespace SyviTec.CharacterSystem
{
   
 
    /// <summary>
    /// 灵装证物
    /// </summary>
    [Serializable]
    public class SyviTec_Equip_Use
    {
        public Prop_Type Prop_Type;

        /// <summary>
        /// An EquipID of 0 marks an empty slot; GetEquip and UnloadEqui rely on that value.
        /// </summary>
        public int EquipID;
        /// <summary>
        /// 灵装是第几个灵装  灵气是第几个灵气  分别从1开始
        /// </summary>
        public int Index;
        public BaoShiType BaoShiType;
        /// <summary>
        /// BaoShiType defaults to Red, which the LingQi and LingPai slots use.
        /// </summary>
        public SyviTec_Equip_Use(Prop_Type EquipType,int _Index, BaoShiType baoShiType = BaoShiType.Red)
        {
            this.Prop_Type = EquipType;
            this.BaoShiType = baoShiType;
            Index = _Index;
        }
    }

    /// <summary>
    /// 英灵配置数据
    /// </summary>
    [Serializable]
    public class SyviTec_SettingData
    {
        public int Index;
        public String Name { get { return TextHelper.GetTureText(string.Format("SyviTec_Name_{0}", Index)); } }
        public SyviTecTypeEnum SyviTecType;
        /// <summary>
        /// The contract prop ID is Index offset by 600; Index 5 maps to prop 605.
        /// </summary>
        public int ContractPropID
        {
            get
            {
                return Index + 600;
            }
        }


        public List<int> SkillID;
        public List<ZhenRongJiBanTypeEnum> ZhenRongJiBanTypeEnum;

        public int Skill_Mo;
        public int Skill_Shen;

        #region Sprite

        private String GetPic_Mask
        {
            get
            {
                return string.Format("SyviTec_Mask_{0}", Index);
            }
        }
        private String GetPic_Mask_Shen
        {
            get
            {
                return string.Format("SyviTec_Mask_{0}_Shen", Index);
            }
        }
        private String GetPic_Mask_Mo
        {
            get
            {
                return string.Format("SyviTec_Mask_{0}_Mo", Index);
            }
        }

        /// <summary>
        /// Each access calls Resources.Load again under UI/LiHui/SyviTec_Mask/ with the name from
        /// the matching private getter. Resources.Load returns null when no sprite exists at that
        /// path.
        /// </summary>
        public Sprite Pic_Mask
        {
            get { return Resources.Load<Sprite>("UI/LiHui/SyviTec_Mask/" + GetPic_Mask); }
        }
        public Sprite Pic_Mask_Shen
        {
            get { return Resources.Load<Sprite>("UI/LiHui/SyviTec_Mask/" + GetPic_Mask_Shen); }

        }
        public Sprite Pic_Mask_Mo
        {
            get { return Resources.Load<Sprite>("UI/LiHui/SyviTec_Mask/" + GetPic_Mask_Mo); }
        }
        public Sprite Pic_Head_S
        {
            get
            {
                return Resources.Load<Sprite>("UI/LiHui/SyviTec_S/" + GetPic_S);
            }
        }

        public string GetPic_S
        {
            get
            {
                return string.Format("SyviTec_S_{0}", Index);
            }
        }


        public String GetPic_S_BW
        {
            get
            {
                return string.Format("SyviTec_S_{0}_BW", Index);
            }
        }
        /// <summary>
        /// Picks the portrait from the character's current job through GetZhuanZhi().CurZhiYe.
        /// </summary>
        public Sprite GetPic(Character_SyviTec character_SyviTec)
        {
            return GetPic(character_SyviTec.GetZhuanZhi ().CurZhiYe);
        }

        public Sprite GetPic(ZhiYe zhiYe)
        {
            // None uses the plain mask and Shen uses the _Shen variant; Mo and any other value
            // fall through to the _Mo variant.
            switch (zhiYe)
            {
                case ZhiYe.None:
                    return Pic_Mask;
                case ZhiYe.Shen:
                    return Pic_Mask_Shen;
                case ZhiYe.Mo:
                default:
                    return Pic_Mask_Mo;
            }
        }

        #endregion

        /// <summary>
        /// The created Character_SyviTec is not stored here; only the index is added to the
        /// lineup, and only if there is room.
        /// </summary>
        internal void GenerateSyviTec_Cha(Character_NPC character_NPC)
        {
            Character_SyviTec character_SyviTec = new Character_SyviTec(this.Index, character_NPC.ID);
            if (character_NPC.ZhenRongManager.ZhenRong.CanAdd())
            {
                character_NPC.ZhenRongManager.ZhenRong.AddSyviTec(this.Index);
              
            }
        }


        /// <summary>
        /// Shen returns Skill_Shen; every other job, including None, returns Skill_Mo.
        /// </summary>
        public int GetSkill(ZhiYe zhiYe)
        {
            if (zhiYe == ZhiYe.Shen)
            {
                return this.Skill_Shen;
            }
            return this.Skill_Mo;
        }
    }

    /// <summary>
    /// 英灵 升级数据
    /// </summary>
    [Serializable]
    public class SyviTec_SettingData_LevelUp
    {
        public SyviTecTypeEnum SyviTecType;
        /// <summary>
        /// 优势属性
        /// </summary>
        public List<PropertyTypeEnum> YouShiProperty;

        /// <summary>
        /// 每次升级获取的属性，不需要随等级增减
        /// </summary>
        public List<PropertyTypeEnum> LevelUpStarAdditionProperty;

    }

    /// <summary>
    /// 不需读取的部分英灵配置数据
    /// </summary>
    [Serializable]
    [CreateAssetMenu(menuName = "数据编辑/英灵配置文件", fileName = "英灵配置文件")]
    public class SyviTec_SettingData_Config : ScriptableObject
    {
        /// <summary>
        /// 升级增加的属性
        /// </summary>
        public List<PropertyTypeEnum> WhenLevelUpAdditionProperty;
        /// <summary>
        /// 每从0开始升级到100级的时候，每个属性应当增加的比倒么
        /// </summary>
        public int PerPropertyAddition_WhenPer_100_Level;
        /// <summary>
        /// 辅助属性在0-100级阶段增加+1点
        /// </summary>
        public int Per_100_Level_Add_YouShiShuXing;

        /// <summary>
        /// 突破数据几率
        /// </summary>
        public List<SyviTec_SettingData_LevelUp> SyviTec_Type_LevelUp_Property;

        public List<SyviTec_SettingData> syviTec_SettingDatasList;

    }
    /// <summary>
    /// 装备使用
    /// </summary>
    [Serializable]
    public class YuLingEquipManager
    {
        /// <summary>
        /// 按照英灵类型生成合适数量英灵的装备数据
        /// </summary>
        public List<SyviTec_Equip_Use> SyviTec_Equip;

        /// <summary>
        /// 按照英灵类型生成合适数量英灵的装备数据
        /// </summary>
        public YuLingEquipManager()
        {
            // The slots are built in a fixed order: LingQi 1, LingPai 1, then BaoShi 1 to 6 as
            // Red, Orange, Yellow, Purple, Blue and Green. GetIndex uses the same colour-to-index
            // mapping, so the two must change together.
            SyviTec_Equip = new List<SyviTec_Equip_Use>();
            SyviTec_Equip.Add(new SyviTec_Equip_Use( Prop_Type.LingQi,1, BaoShiType.Red));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.LingPai, 1, BaoShiType.Red));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.BaoShi, 1, BaoShiType.Red));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.BaoShi, 2, BaoShiType.Orange));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.BaoShi, 3, BaoShiType.Yellow));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.BaoShi, 4, BaoShiType.Purple));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.BaoShi, 5, BaoShiType.Blue));
            SyviTec_Equip.Add(new SyviTec_Equip_Use(Prop_Type.BaoShi, 6, BaoShiType.Green));

        }

       
        /// <summary>
        /// Returns 0 when no slot matches the type and index, the same value an empty slot holds,
        /// so callers cannot tell the two cases apart.
        /// </summary>
        public int GetEquip(Prop_Type prop_Type,int Index)
        {
            SyviTec_Equip_Use equip = GetEquipData(prop_Type,Index);
            if (equip != null)
            {
                return equip.EquipID;
            }
            return 0;
        }

        
        /// <summary>
        /// Returns the first slot of the given type in list order; for BaoShi that is index 1, the
        /// Red slot. When nothing matches, it logs and returns 0.
        /// </summary>
        public int GetEquip(Prop_Type prop_Type)
        {
           
            foreach (var item in this.SyviTec_Equip)
            {
                if (item.Prop_Type== prop_Type)
                {
                    return item.EquipID;
                }
            }
            Debug.Log("没找到"); return 0;
        }

        /// <summary>
        /// Matches type and gem colour together. LingQi and LingPai slots carry Red, so asking for
        /// those types with Red finds them.
        /// </summary>
        public int GetEquip(Prop_Type prop_Type, BaoShiType baoShiType)
        {

            foreach (var item in this.SyviTec_Equip)
            {
                if (item.Prop_Type == prop_Type&& item.BaoShiType==baoShiType)
                {
                    return item.EquipID;
                }
            }
            Debug.Log("没找到"); return 0;
        }
        public SyviTec_Equip_Use GetEquipData(Prop_Type prop_Type, int Index)
        {
            foreach (SyviTec_Equip_Use item in this.SyviTec_Equip)
            {
                if (item.Prop_Type == prop_Type && item.Index == Index)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps an equipment prop to its slot index. LingQi and LingPai give 1, and gems give their
        /// colour's position from the constructor (Red 1, Orange 2, Yellow 3, Purple 4, Blue 5,
        /// Green 6), with unlisted colours giving 1. Any other type goes through an as-cast to
        /// Prop_YuLing_BaoShi, so it must be a gem prop, or reading BaoShiType throws.
        /// </summary>
        public static int GetIndex(int EquipID)
        {
            Prop_YuLing_Equip prop = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(EquipID);
            if (prop.Prop_Type == Prop_Type.LingQi)
            {
                return 1;
            }
            if (prop.Prop_Type== Prop_Type.LingPai)
            {
                return 1;
            }
            switch ((prop as Prop_YuLing_BaoShi).BaoShiType)
            {
                case BaoShiType.Red:
                    return 1;
                case BaoShiType.Blue:
                    return 5;
                case BaoShiType.Purple:
                    return 4;
                case BaoShiType.Green:
                    return 6;
                case BaoShiType.Orange:
                    return 2;
                case BaoShiType.Yellow:
                    return 3;
                default:
                    return 1;
            }
        }


        /// <summary>
        /// 装备英灵用的装备
        /// </summary>
        /// <param name="Equip"></param>
        /// <param name="character_SyviTec"></param>
        public void LoadEqui(int Equip, Character_SyviTec character_SyviTec)
        {
            // The result of GetEquipData is dereferenced without a null check, so the prop's type
            // and index must name one of the eight slots. Any occupant is unloaded and sent back
            // to storage before the new ID is written, so its effect is removed before the new
            // item's effect is applied.
            int Index = GetIndex(Equip);
            Prop_YuLing_Equip prop = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(Equip);
            if (this.GetEquipData(prop.Prop_Type, Index).EquipID != 0)
            {
                UnloadEqui(prop.Prop_Type, Index, character_SyviTec, true);
            } 
            SyviTec_Equip_Use Use_ = this.GetEquipData(prop.Prop_Type, Index);
            if (Use_ != null)
            {
                Use_.EquipID = Equip;
            }
            // The prop is applied to the character, then its inventory count changes by 1 with
            // false in the third argument. UnloadEqui passes true in that position when returning
            // an item to storage.
            prop.LoadToHumand(character_SyviTec,true);
            OverAllData_Controller.GameRecorder.ChangeProp(Equip, 1, false,true);
        }
        /// <summary>
        /// 卸载使用中的装备
        /// </summary>
        /// <param name="equipType"></param>
        public void UnloadEqui(Prop_Type equipType,int Index, Character_SyviTec character_SyviTec, bool LoadToCangKu=false)
        {
            // Nothing happens for an empty or unknown slot.
            int EquipID =GetEquip(equipType, Index);
            if (EquipID == 0)
            {
                return;
            }
            // The item's effect is removed from the character before the slot is cleared.
            // LoadToCangKu decides whether the item goes back to storage; LoadEqui requests that
            // when it swaps items.
            OverAllData_Controller.GetProp<Prop_YuLing_Equip>(EquipID).LoadToHumand(character_SyviTec, false);
      
            SyviTec_Equip_Use data = this.GetEquipData(equipType,Index);
            if (data != null)
            {
                data.EquipID = 0;
            }
            if (LoadToCangKu)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(EquipID, 1, true,true);
              
            } 
        }
    }
}
