/*
 * Builds and edits the game's item data. Prop is the base item record: its name, icon and
 * description come from numeric IDs, and subclasses override its virtual members. PropHelper's
 * static constructor fills the shared tables in a fixed order: equipment property pools, level
 * percent tables, props loaded from JSON, generated LingQi items, then store lists built from that
 * data. Its extension methods edit lists of PropRecorder (ID and count pairs) in place. Other
 * methods roll randomized equipment and work out costs, experience and prices from config values
 * and mark counts kept in OverAllData_Controller.
 */
using FrameWorkHelper;
using System.Runtime;
using System.Collections.Generic;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using System;
using UI.FrameWork;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace SyviTec.PropSystem
{
  /// <summary>
  /// Serializable base item record. Subclasses override Prop_Type, ShowLv, PropLevel, CanLevelUp,
  /// ValueCost and UseInDaily to change how the item is shown and used.
  /// </summary>
  [Serializable]
  public class Prop : IIndexID
  {
    /// <summary>
    /// Backing field for ID, which implements IIndexID.
    /// </summary>
    public int _propID;

    /// <summary>
    /// Becomes the suffix of the text key, so Name_ID 5 looks up "Prop_Name_5".
    /// </summary>
    public int Name_ID;

    public int Icon_ID;

    /// <summary>
    /// Read as the default PropLevel. Equipment generation also uses it for stat scaling and for
    /// how many extra properties an item gets.
    /// </summary>
    public int PinZhi_Level;

    public int Des_ID;
    /// <summary>
    /// Base price. The store helpers adjust it by the Store_Sell_Price mark percent before using
    /// it.
    /// </summary>
    public int _valueCost;
    public int ID
    {
      get { return _propID; }
      set { _propID = value; }
    }

    public virtual string PropName
    {
      get
      {
        return TextHelper.GetTureText($"Prop_Name_{Name_ID}");
      }
    }

    public virtual string IconName
    {
      get
      {
        return $"Icon_{Icon_ID}";
      }
    }

    public virtual string Description
    {
      get
      {
        return TextHelper.GetTureText($"Prop_Des_{Des_ID}");
      }
    }

    /// <summary>
    /// The base getter has no initializer, so it returns the enum's default value unless a subclass
    /// overrides it.
    /// </summary>
    public virtual Prop_Type Prop_Type { get; }

    public virtual bool ShowLv { get { return false; } }

    public virtual int PropLevel { get { return PinZhi_Level; } }

    public string PropName_Lv { get { return LvName(); } }

    public virtual bool CanLevelUp { get { return false; } }

    public virtual int ValueCost { get => _valueCost; set => _valueCost = value; }

    /// <summary>
    /// Adds "Lv{PropLevel}" with no separator, only when ShowLv is true. For example, a name
    /// "Sword" at level 3 gives "SwordLv3". The base ShowLv is false, so a plain Prop returns only
    /// PropName.
    /// </summary>
    private string LvName() { string result = PropName; if (ShowLv) { string Lv = $"Lv{PropLevel}"; result += Lv; } return result; }
    /// <summary>
    /// The base item cannot be used in daily actions. Overrides return true when they act on the
    /// NPC.
    /// </summary>
    public virtual bool UseInDaily(SyviTec.CharacterSystem.Character_NPC character_NPC)
    {
      return false;
    }

    /// <summary>
    /// Empty hook for subclasses that need cleanup.
    /// </summary>
    public virtual void Destory()
    {
    }
  }
  public static class PropHelper
  {
    public static Dictionary<int, EquipLevel_PercentTable> equipLevel_PercentTables_dic;
    /// <summary>
    /// The order matters. SettingProp_DIC must hold the JSON props before GerateFaBao checks for ID
    /// collisions, and before GenrateStore scans for LingQi entries, which then include the
    /// generated ones.
    /// </summary>
    static PropHelper()
    {
      GenerateEquipMayProperty();
      equipLevel_PercentTables_dic = new Dictionary<int, EquipLevel_PercentTable>();
      // Fills keys 1 through 3998. GetEquipLevel_PercentTable falls back to key 3500 for any other
      // index.
      for (int i = 1; i < 3999; i++)
      {
        equipLevel_PercentTables_dic.Add(i, new EquipLevel_PercentTable(i));
      }

      SettingProp_DIC = new Dictionary<int, Prop>();

      ToolClass.LoadConfigerToObjectDic<Prop>("Prop_Data_Json.txt", ToolClass.AnalseToDic<Prop>, SettingProp_DIC);


      GerateFaBao();
      GenrateStore();
    }

    /// <summary>
    /// Builds the store lists for each prop type, then adds an All entry that joins every
    /// category's ID list. Dictionary.Add throws on a duplicate key, so each Prop_Type may be added
    /// only once.
    /// </summary>
    private static void GenrateStore()
    {
      StoreProp = new Dictionary<Prop_Type, StoreData>();
      StoreData StoreProp_BaoShi = new StoreData(Prop_Type.BaoShi, 200, 300, 400, 500, 700, 800, 30, 100);
      StoreData StoreProp_Hantie = new StoreData(Prop_Type.Mat, 1, 2, 3, 5, 6, 7, 8, 9);

      StoreData StoreProp_Baoxiang = new StoreData(Prop_Type.BaoXiang, 18, 19, 11, 12, 13, 14, 15, 16);
      StoreData LingQi = new StoreData(Prop_Type.LingQi, 50);
      StoreData Special = new StoreData(Prop_Type.Special, 81, 82, 83, 84,85,86, 92, 89, 90,91);
      // Adds every loaded LingQi prop at PinZhi_Level 1 to the LingQi store, after the IDs given
      // to its constructor.
      foreach (Prop prop in SettingProp_DIC.Values)
      {
        if (prop.Prop_Type == Prop_Type.LingQi && prop.PinZhi_Level == 1)
        {
          LingQi.PropId.Add(prop.ID);
        }
      }
      StoreProp.Add(StoreProp_BaoShi.Prop_Type, StoreProp_BaoShi);
      StoreProp.Add(StoreProp_Hantie.Prop_Type, StoreProp_Hantie);
      StoreProp.Add(StoreProp_Baoxiang.Prop_Type, StoreProp_Baoxiang);
      StoreProp.Add(LingQi.Prop_Type, LingQi);
      StoreProp.Add(Special.Prop_Type, Special);
      // Store_All gets a fresh list and is added only after the loop, so it never copies its own
      // IDs.
      StoreData Store_All = new StoreData(Prop_Type.All);

      Store_All.PropId = new List<int>();
      foreach (StoreData Prop_Datas in StoreProp.Values)
      {
        Store_All.PropId.AddRange(Prop_Datas.PropId);
      }
      StoreProp.Add(Store_All.Prop_Type, Store_All);
    }
    /// <summary>
    /// Makes one LingQi item for each pair of detail setting i and level setting j, with ID 10000 +
    /// i*100 + j. For example, i=2 and j=3 give 10203. If there are 100 or more level settings, IDs
    /// run into the next i's range and are skipped by the collision check.
    /// </summary>
    private static void GerateFaBao()
    {
      for (int i = 0; i < ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQi_Data_DetailSettings.Count; i++)
      {
        int index = 10000 + (i) * 100;
        for (int j = 0; j < ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQiDataSettings.Count; j++)
        {
          Prop_YuLing_LingQi fabao = new Prop_YuLing_LingQi();
          fabao.ID = index + j;
          // Name, icon and description all share the detail setting's Icon_DES_NameID.
          fabao.Des_ID = fabao.Name_ID = fabao.Icon_ID = ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQi_Data_DetailSettings[i].Icon_DES_NameID;
          fabao.PinZhi_Level = j + 1;
          // Every level except the last can level up into the next ID. The cost is
          // LevelUpRemandCount copies of the item's own ID. The last level gets neither field.
          if (j != ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQiDataSettings.Count - 1)
          {
            fabao.TarGetLevelUpPropID = fabao.ID + 1;
            fabao.LevelUpRemandProp = new List<PropRecorder>() { new PropRecorder(fabao.ID, ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.LevelUpRemandCount) };
          }

          // Each level gets three battle stat values from level setting j, plus the detail
          // setting's entry effect at level j+1 lasting StayRound.
          fabao.Property = new List<EffectRecoder>()
          {
            new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 2, ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQiDataSettings[j].HP_Value, 0, false),
            new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 0, ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQiDataSettings[j].Atk_Value, 0, false),
            new EffectRecoder(EffectNameEnum.ChangeBattleProperty, 1, ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQiDataSettings[j].DEF_Value, 0, false),
            new EffectRecoder(EffectNameEnum.EntryEffect, (int)ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQi_Data_DetailSettings[i].EntryName,j +1,ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQi_Data_DetailSettings[i].StayRound,false),
          };
          // If the ID was already loaded from JSON, that entry is kept and the generated item is
          // dropped. Only its name is logged.
          if (SettingProp_DIC.ContainsKey(fabao.ID))
          {
            UnityEngine.Debug.Log(SettingProp_DIC[fabao.ID].PropName);
          }
          else
          {
            SettingProp_DIC.Add(fabao.ID, fabao);
          }

        }
      }
    }
    /// <summary>
    /// Adds Propnums to the first entry with a matching PropID. PropRecorder is a struct, so the
    /// element is replaced rather than changed in place. A positive change returns at once. A zero
    /// or negative change removes the entry once it reaches 0 or below: (7, 5) with -5 is removed.
    /// A missing ID is appended only for a positive change. Negative changes to absent IDs do
    /// nothing.
    /// </summary>
    public static void ChangePropInPropList(this List<PropRecorder> propRecodersList, int PropID, long Propnums)
    {
      for (int i = 0; i < propRecodersList.Count; i++)
      {
        if (propRecodersList[i].PropID == PropID)
        {
          if (Propnums > 0)
          {
            propRecodersList[i] = new PropRecorder() { PropID = propRecodersList[i].PropID, Nums = propRecodersList[i].Nums + Propnums };
            return;
          }
          propRecodersList[i] = new PropRecorder() { PropID = propRecodersList[i].PropID, Nums = propRecodersList[i].Nums + Propnums };
          if (propRecodersList[i].Nums <= 0)
          {
            // List.Remove uses the struct's field-by-field equality and removes the first element
            // equal in both PropID and Nums.
            propRecodersList.Remove(propRecodersList[i]);
            return;
          }
        }
      }
      if (Propnums > 0)
      {
        propRecodersList.Add(new PropRecorder() { PropID = PropID, Nums = Propnums });
      }
    }
    /// <summary>
    /// Multiplies every count by Plus in place and removes nothing. Zero or negative factors leave
    /// entries with counts of 0 or below.
    /// </summary>
    public static void ChangePropInPropList(this List<PropRecorder> propRecodersList, int Plus)
    {
      for (int i = 0; i < propRecodersList.Count; i++)
      {
        propRecodersList[i]
        = new PropRecorder() { PropID = propRecodersList[i].PropID, Nums = propRecodersList[i].Nums * Plus };
      }
    }
    public static void ChangePropInPropList(this List<PropRecorder> propRecodersList, long Plus)
    {
      for (int i = 0; i < propRecodersList.Count; i++)
      {
        propRecodersList[i]
        = new PropRecorder() { PropID = propRecodersList[i].PropID, Nums = propRecodersList[i].Nums * Plus };
      }
    }
    /// <summary>
    /// Sets the matching entry's count to FixNums, or removes it when FixNums is 0 or less. If the
    /// ID is absent, it is appended when FixNums is nonzero.
    /// </summary>
    public static void ChangePropNumsToFixNums(this List<PropRecorder> propRecoders, int PropID, int FixNums)
    {
      for (int i = 0; i < propRecoders.Count; i++)
      {
        if (propRecoders[i].PropID == PropID)
        {
          if (FixNums > 0)
          {
            propRecoders[i] = new PropRecorder() { PropID = propRecoders[i].PropID, Nums = FixNums };
            return;
          }
          propRecoders.Remove(propRecoders[i]);
          return;
        }
      }
      if (FixNums != 0)
      {
        propRecoders.Add(new PropRecorder() { PropID = PropID, Nums = FixNums });
        return;
      }
    }
    /// <summary>
    /// Changes the caller's list: IDs the player owns fewer than one of are dropped first.
    /// GetRongLianEnding runs before RemoveProp, so it still sees the equipment. Each remaining ID
    /// adds one to the task mark and is removed from Prop_Dic, and then the result is granted and
    /// returned.
    /// </summary>
    internal static PropRecorder RongLianEuip(List<int> EquipList)
    {
      EquipList.RemoveAll(a => OverAllData_Controller.GameRecorder.GetPropNums(a) < 1);
      PropRecorder PropRecoder = OverAllData_Controller.GameRecorder.GetRongLianEnding(EquipList);
      OverAllData_Controller.GameRecorder.RemoveProp(EquipList);
      foreach (int Prop in EquipList)
      {
        OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_RongLian_Equip_Count, 1);
        OverAllData_Controller.Prop_Dic.Remove(Prop);
      }
      OverAllData_Controller.GameRecorder.ChangeProp(PropRecoder);
      return PropRecoder;
    }
    /// <summary>
    /// Applies each source entry to TargetList through ChangePropInPropList, adding or subtracting
    /// by IsAdd. When subtracting, entries that reach 0 or below are removed. A null source does
    /// nothing.
    /// </summary>
    public static void ChanPropListInPropList(List<PropRecorder> TargetList, List<PropRecorder> propRecoders1, bool IsAdd)
    {
      if (propRecoders1 == null)
      {
        return;
      }
      if (IsAdd)
      {
        foreach (var item in propRecoders1)
        {
          TargetList.ChangePropInPropList(item.PropID, item.Nums);
        }
      }
      else
      {
        foreach (var item in propRecoders1)
        {
          TargetList.ChangePropInPropList(item.PropID, -item.Nums);
        }
      }

    }

    /// <summary>
    /// Returns a new list with each count multiplied by Plus (default 2) and leaves Target
    /// unchanged.
    /// </summary>
    public static List<PropRecorder> GetPlusList(this List<PropRecorder> Target, int Plus = 2)
    {
      List<PropRecorder> result = new List<PropRecorder>();
      foreach (var item in Target)
      {
        result.Add(item.GetPlusRecorder(Plus));
      }
      return result;
    }
    public static bool CheckContain(this List<PropRecorder> propRecorders, int PropID)
    {
      foreach (var item in propRecorders)
      {
        if (item.PropID == PropID)
        {

          return true;
        }
      }
      return false;
    }




    /// <summary>
    /// Picks a random equipment type, takes the level from LianQiLevel and rolls the PinZhi from
    /// the percent table for QiLu_Level.
    /// </summary>
    public static int GenrateRandomEquip(this Character_NPC character_NPC)
    {
      EquipType equipType = ToolClass.GetRandomEnumValue<EquipType>();
      int Level = character_NPC.EquipManager.LianQiLevel;
      int PinZhi = GetEquipPinZhiTable(character_NPC.EquipManager.QiLu_Level).GetPinZhi();
      return GenerateEquip(equipType, Level, PinZhi);
    }
    public static int GenerateEquip(EquipType equipType, int Level, int PinZhi)
    {
      // Integer Random.Range excludes its maximum, so this passes 1, 2 or 3.
      Prop_Equipment prop_Equipment = new Prop_Equipment(UnityEngine.Random.Range(1, 4));
      prop_Equipment.ID = OverAllData_Controller.GameRecorder.GetEquipID();
      prop_Equipment.PinZhi_Level = PinZhi;
      prop_Equipment.EquipType = equipType;
      prop_Equipment.Level = Level;
      // Turns the percent bonus into a factor, so a bonus of 20 gives 1.2.
      var AdditionEffect1 = (GetEqui_PropertyAddition() * 1f + 100f) / 100f;

      // Worked example with Level 10, PinZhi 2, random roll 1 and no bonus: attack
      // (30+250+120)*1.8 = 720, defense (15+100+120)*1.4 = 329, HP (10+400+300)*1.6 = 1136. The
      // float Random.Range adds up to 10%.
      long Gongji = (long)((1f * (30 + 1f * Level * 25f + 1f * PinZhi * Level * 6f) * (PinZhi * 0.4 + 1) * UnityEngine.Random.Range(1f, 1.1f)) * AdditionEffect1);
      long Fangyu = (long)((1f * (15 + 1f * Level * 10f + 1f * PinZhi * Level * 6f) * (PinZhi * 0.2 + 1) * UnityEngine.Random.Range(1f, 1.1f)) * AdditionEffect1);
      long HP = (long)((1f * (10 + 1f * Level * 40f + 1f * PinZhi * Level * 15f) * (PinZhi * 0.3 + 1) * UnityEngine.Random.Range(1f, 1.1f)) * AdditionEffect1);

      Gongji = Gongji.ToMax_1();
      Fangyu = Fangyu.ToMax_1();
      HP = HP.ToMax_1();

      prop_Equipment.SpecialProperty = new List<EffectRecoder>();

      prop_Equipment.SpecialProperty.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (int)PropertyTypeEnum.HP, HP));
      prop_Equipment.SpecialProperty.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (int)PropertyTypeEnum.ATK, Gongji));
      prop_Equipment.SpecialProperty.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (int)PropertyTypeEnum.DEF, Fangyu));

      // Picks Ci_Counts distinct properties from the type's pool, and j-- retries any repeat. Each
      // pool has five entries and GetCiTiaoCount returns at most five, so enough distinct picks
      // always exist.
      List<PropertyTypeEnum> Rands = new List<PropertyTypeEnum>();
      int Ci_Counts = GetCiTiaoCount(PinZhi);
      for (int j = 0; j < Ci_Counts; j++)
      {
        PropertyTypeEnum Rand = ToolClass.GetRandomObjectInList(MayEquipPropertyDic[equipType]);
        if (Rands.Contains(Rand))
        {
          j--;
        }
        else
        {
          Rands.Add(Rand);
          // Each extra property stores the PinZhi itself as its value, with the final flag set to
          // true.
          int propertyValue = PinZhi;
          bool IsExcel = true;
          prop_Equipment.SpecialProperty.Add(new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (int)Rand, propertyValue, 0, IsExcel));
        }
      }
      // Registers the equipment before returning its ID, which came from GetEquipID.
      OverAllData_Controller.AddProp(prop_Equipment);
      return prop_Equipment.ID;
    }

    /// <summary>
    /// Sums the Add_Equip_Property mark count. It adds character 1's QiLu_Level and LianQiLevel
    /// when their marks are set.
    /// </summary>
    private static int GetEqui_PropertyAddition()
    {
      int result = 0;
      int m1 = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_Equip_Property);
      result += m1;
      if (OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_EquipProperty_QiDingLevel) > 0)
      {
        result += OverAllData_Controller.Cha_Dic[1].EquipManager.QiLu_Level;
      }

      if (OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_EquipProperty_LianQiLevel) > 0)
      {
        result += OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel;
      }
      return result;
    }

    /// <summary>
    /// Gives a base count by PinZhi: 0 for PinZhi 1 or less, 1 for 2–3, 2 for 4–6, 3 for 7–9 and 4
    /// for 10 and up. Random.Range(1,101) yields 1–100, so a mark count m above 1 adds one more
    /// with chance (m-1)%. For example, 30 gives 29%.
    /// </summary>
    private static int GetCiTiaoCount(int PinZhi)
    {

      int result = 0;
      if (PinZhi > 1)
      {
        result++;
      }
      if (PinZhi > 3)
      {
        result++;
      }
      if (PinZhi > 6)
      {
        result++;
      }
      if (PinZhi > 9)
      {
        result++;
      }
      int m1 = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Equip_FuShuEntry);
      if (m1 > 1)
      {
        if (UnityEngine.Random.Range(1, 101) < m1)
        {
          result++;
        }
      }
      return result;
    }

    /// <summary>
    /// Candidate extra properties for each equipment type, filled by GenerateEquipMayProperty.
    /// </summary>
    public static Dictionary<EquipType, List<PropertyTypeEnum>> MayEquipPropertyDic;
    public static Dictionary<int, Prop> SettingProp_DIC;
    public static Dictionary<Prop_Type, StoreData> StoreProp;

    private static void GenerateEquipMayProperty()
    {
      MayEquipPropertyDic = new Dictionary<EquipType, List<PropertyTypeEnum>>();
      MayEquipPropertyDic.Add(EquipType.Weapon, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.BaoJi, PropertyTypeEnum.BaoJi_Damage, PropertyTypeEnum.DamageAddition, PropertyTypeEnum.Igonore_DEF });
      MayEquipPropertyDic.Add(EquipType.Cape, new List<PropertyTypeEnum>() { PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.ShanBi, PropertyTypeEnum.BaoJi_Resist, PropertyTypeEnum.RetrunDamage });
      MayEquipPropertyDic.Add(EquipType.Cloth, new List<PropertyTypeEnum>() { PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.ShanBi, PropertyTypeEnum.DamageReduce, PropertyTypeEnum.Lucky });
      MayEquipPropertyDic.Add(EquipType.HuWan, new List<PropertyTypeEnum>() { PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.MingZhong, PropertyTypeEnum.BaoJi_Resist, PropertyTypeEnum.Recovery });
      MayEquipPropertyDic.Add(EquipType.XieZi, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.BaoJi_Damage, PropertyTypeEnum.LianJi, PropertyTypeEnum.DamageAddition });
      MayEquipPropertyDic.Add(EquipType.JieZhi, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.MingZhong, PropertyTypeEnum.FanJi });
      MayEquipPropertyDic.Add(EquipType.XiangLian, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.MingZhong, PropertyTypeEnum.Lucky });
      MayEquipPropertyDic.Add(EquipType.GuaZhui, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.HP, PropertyTypeEnum.XiXie, PropertyTypeEnum.Igonore_DEF, PropertyTypeEnum.Lucky });
      MayEquipPropertyDic.Add(EquipType.Belt, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.Speed, PropertyTypeEnum.Igonore_DEF });
      MayEquipPropertyDic.Add(EquipType.HuFu, new List<PropertyTypeEnum>() { PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.HP, PropertyTypeEnum.BaoJi, PropertyTypeEnum.DamageReduce });
    }

    /// <summary>
    /// Keys outside 1–3998 (zero, negative or larger) fall back to the table at 3500.
    /// </summary>
    public static EquipLevel_PercentTable GetEquipLevel_PercentTable(int Index)
    {
      if (equipLevel_PercentTables_dic.ContainsKey(Index))
        return equipLevel_PercentTables_dic[Index];
      else return equipLevel_PercentTables_dic[3500];
    }

    /// <summary>
    /// Piecewise experience curve: Level 10 needs 200, 11 needs 250, 25 needs 1200, and 40 needs
    /// 3700. The cap of 7000000 gives 3700 + 300*6999960 = 2099991700, which still fits in an int.
    /// </summary>
    public static int GetLianQiLevelUpExp(int Level)
    {
      if (Level > 7000000)
        Level = 7000000;
      int result = 1;
      if (Level <= 10)
      {
        result = Level * 20;
      }
      else if (Level < 20)
      {
        result = (200 + (50 * (Level - 10)));
      }
      else if (Level < 30)
      {
        result = (700 + (100 * (Level - 20)));
      }
      else if (Level < 40)
      {
        result = (1700 + (200 * (Level - 30)));
      }
      else
      {
        result = (3700 + (300 * (Level - 40)));
      }
      result = result.ToMax();

      return result;
    }

    /// <summary>
    /// The clamp keeps 2 + LianQiLevel from overflowing an int.
    /// </summary>
    public static int CulExp_Single(int LianQiLevel)
    {
      if (LianQiLevel > int.MaxValue - 10)
        LianQiLevel = int.MaxValue - 10;
      return 2 + LianQiLevel;
    }

    /// <summary>
    /// Material cost is prop ID 1, with a count of LianQiLevel adjusted by the Reduce_HanTie mark
    /// percent through Cul_Percent_ToInt. The count is raised to 1 if it falls below 1.
    /// </summary>
    public static PropRecorder GetRemandMat(int LianQiLevel)
    {
      int PropID = 1;
      int Value = LianQiLevel;
      int Reduce = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_HanTie);
      Value = ToolClass.Cul_Percent_ToInt(Value, Reduce, true);
      if (Value < 1)
      {
        Value = 1;
      }
      return new PropRecorder(PropID, Value);
    }

    /// <summary>
    /// Config base seconds plus 0.2 per equipment level, capped at 30. For example, a base of 5 at
    /// level 50 gives 15.
    /// </summary>
    public static float GetMakeEquipRemandJinDu(int EquipLevel)
    {
      float defaultValue = ConfigDataControllerCenter.Instance.GameDataSetting_Config.MakeEquiTime_s + (0.2f * EquipLevel);
      if (defaultValue > 30)
        defaultValue = 30;
      return defaultValue;
    }
    public static SyviTec.CharacterSystem.EquipLevel_PercentTable GetEquipPinZhiTable(int QiLuLevel)
    {
      return GetEquipLevel_PercentTable(QiLuLevel);


    }

    /// <summary>
    /// Prop 80, or too little money for one unit, shows the not-enough tip and an error sound.
    /// Otherwise the buy panel opens for the prop.
    /// </summary>
    public static void CheckPropAndBuy(int PropID)
    {

      long Needvalue = GetPropValue(PropID, 1);
      if (PropID == 80 || OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money) < Needvalue)
      {
        FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, string.Format(TextHelper.GetTureText("Tips_43"), OverAllData_Controller.GetProp(PropID).PropName));
        MonoSingleton<FrameWorkHelper.SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
        return;
      }
      else
        FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<SyviTec.UI.UIPanel_BuyProp>().EnterThisPanel(PropID);
    }
    /// <summary>
    /// One unit goes through GetSingleValue, which has a floor of 1. Larger counts multiply the
    /// cost in long first, then apply the Store_Sell_Price percent with no floor.
    /// </summary>
    internal static long GetPropValue(int propID, int Nums = 1)
    {
      if (Nums == 1)

        return GetSingleValue(propID);
      long value = (long)OverAllData_Controller.GetProp(propID).ValueCost * Nums;
      int Percent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Store_Sell_Price);
      return ToolClass.Cul_Percent_ToInt(value, Percent, true);
    }
    /// <summary>
    /// Divides gold by the price after the percent cut and truncates, capped at 99999999. For
    /// example, 1000 gold, cost 30 and a 20% cut give 1000/24 = 41.
    /// </summary>
    public static int GetCanBuyCount(int Prop)
    {
      int Value = OverAllData_Controller.GetProp(Prop).ValueCost;
      int Percent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Store_Sell_Price);
      long Gold = (long)OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money);
      double Ok = ((100 - Percent) * 1D) / 100D;
      long ResultValue = (long)(Gold / (Value * Ok));
      if (ResultValue > 99999999)
      {
        ResultValue = 99999999;
      }
      return (int)ResultValue;
    }
    public static int GetSingleValue(int propID)
    {
      int value = OverAllData_Controller.GetProp(propID).ValueCost;
      int Percent = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Store_Sell_Price);
      value = ToolClass.Cul_Percent_ToInt(value, Percent, true);
      if (value < 1)
      {
        value = 1;
      }
      return value;
    }
  }

  /// <summary>
  /// Value type, so list elements must be replaced by a new PropRecorder to change a count.
  /// </summary>
  [Serializable]
  public struct PropRecorder
  {
    public PropRecorder(int _PropID, long _Nums = 1)
    {
      PropID = _PropID;
      Nums = _Nums;
    }

    public int PropID;
    public long Nums;


    /// <summary>
    /// Props missing from Prop_Dic sort by their own ID.
    /// </summary>
    public int GetOrderID()
    {
      if (OverAllData_Controller.Prop_Dic.ContainsKey(PropID))
      {
        var prop = OverAllData_Controller.GetProp(PropID);
        if (prop.Prop_Type == Prop_Type.Equi)
        {
          // Equipment sorts by descending quality after other props, which sort by ID. This
          // holds only while the other props' IDs stay below 1000000 minus the quality.
          return 1000000 - prop.PinZhi_Level;
        }
        else
        {
          return PropID;
        }
      }
      else
        return PropID;
    }

    public PropRecorder GetPlusRecorder(int Plus)
    {
      return new PropRecorder(PropID, Nums * Plus);
    }
  }





  /// <summary>
  /// A material that reports itself as an Asset and holds which asset type it grants.
  /// </summary>
  [Serializable]
  public class Prop_YuLi : Prop_Mat
  {
    public Prop_YuLi(int _id, int _pinzhi, AssetType assetType, int _value) : base(_id, _pinzhi, _value)
    {
      AssetType = assetType;
    }
    public AssetType AssetType;

    public override Prop_Type Prop_Type
    {
      get
      {
        return Prop_Type.Asset;
      }
    }

    /// <summary>
    /// Adds the recorder's count to this item's asset and ignores the recorder's PropID.
    /// </summary>
    public void Use(PropRecorder prop)
    {
      OverAllData_Controller.GameRecorder.ChangeAssset(this.AssetType, prop.Nums);
    }
  }

  /// <summary>
  /// One entry per LingQi level. GerateFaBao reads entry j for level j+1's stats.
  /// </summary>
  [Serializable]
  public class LingQiDataSetting
  {
    public int PinZhi;
    public int HP_Value;
    public int Atk_Value;
    public int DEF_Value;
  }
  /// <summary>
  /// One entry per LingQi kind. GerateFaBao reads entry i for the shared text and icon ID and for
  /// the entry effect.
  /// </summary>
  [Serializable]
  public class LingQi_Data_DetailSetting
  {
    public int ID;
    public int Icon_DES_NameID;
    public EntryNameEnum EntryName;
    public int StayRound;
    public PropertyTypeEnum Fire_Lian;
    public PropertyTypeEnum Water_Lian;
    /// <summary>
    /// Returns the last-level item ID for this kind, using the same formula as GerateFaBao. ID 3
    /// with five levels gives 10000+200+4 = 10204. It matches the generated ID only when ID equals
    /// the setting's list index plus 1.
    /// </summary>
    public int GetShenBingRemandPropID()
    {
      return 10000 + (ID - 1) * 100 + ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Config.lingQiDataSettings.Count - 1;
    }
  }
  /// <summary>
  /// Equipment subclass that reports BaoShi as its type and carries a BaoShiType.
  /// </summary>
  [Serializable]
  public class Prop_YuLing_BaoShi : Prop_YuLing_Equip
  {
    public override Prop_Type Prop_Type
    {
      get
      {
        return Prop_Type.BaoShi;
      }
    }

    public SyviTec.PropSystem.BaoShiType BaoShiType;
  }
}
