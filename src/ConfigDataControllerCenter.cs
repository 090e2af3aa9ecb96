/*
 * A scene component that, when Unity calls Awake, stores itself in the static Instance and turns
 * the lists held in ScriptableObject config assets into dictionaries keyed by each row's id field.
 * Other code then reads these through the public dictionaries or the Get methods. The boss, lineup
 * and redeem-code tables are not indexed, so their getters scan the list on every call. Reading a
 * dictionary through Instance before this Awake has run finds it null.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.BattleSystem;
using FrameWorkHelper;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;
using SyviTec.JieSuanSystem;
using SyviTec.YouJianSystem;

namespace SyviTec
{
    public class ConfigDataControllerCenter : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake. If several of these components exist, the one whose Awake runs last is the
        /// one held here.
        /// </summary>
        public static ConfigDataControllerCenter Instance;
        [SerializeField]
        PropertySettingData_Configh PropertySettingData_Configh;
        /// <summary>
        /// Filled only by Initail_PropertySettingData_ToDic, with one entry per PropertyType.
        /// </summary>
        [SerializeField]
        Dictionary<PropertyTypeEnum, PropertySettingData>
            PropertySettingData_Configh_Dic;

        //装备：品质装备_百分比_数据
        [SerializeField]
        EquipPercent_Setting_Data_Config EquipPercent_Setting_Data_Config;
        /// <summary>
        /// Keyed by each row's PinZhi. GetEquip_SetttingData reads it.
        /// </summary>
        [SerializeField]
        public Dictionary<int, EquipPercent_Setting_Data> EquipPercent_Setting_Data_Config_Dic;
        //游戏数据设置
        public GameDataSetting_Config GameDataSetting_Config;
        public YuLing_Equi_LingQi_Data_Config YuLing_Equi_LingQi_Data_Config;
        /// <summary>
        /// Keyed by each lingQi detail row's ID.
        /// </summary>
        public Dictionary<int, LingQi_Data_DetailSetting> YuLing_Equi_LingQi_Data_Dic;
        //灵兽设置
        public SyviTec_SettingData_Config SyviTec_SettingData;
        /// <summary>
        /// Keyed by each row's Index. GetSyviTecByIndex reads it.
        /// </summary>
        public Dictionary<int, SyviTec_SettingData> YuLingIndex_Dic;
        /// <summary>
        /// Holds one level-up entry per SyviTecType, taken from the same asset as YuLingIndex_Dic.
        /// </summary>
        public Dictionary<SyviTecTypeEnum, SyviTec_SettingData_LevelUp> YuLing_ZhiYeDic;
        //地图设置数据
        public MapSettingData_Config MapSettingData_Config;
        /// <summary>
        /// Keyed by MapID.
        /// </summary>
        public Dictionary<int, Map_Data> MapDic;
        //预设怪物
        public PresetEnemy_Config PresetEnemy_Config;
        /// <summary>
        /// Keyed by each preset enemy's Index.
        /// </summary>
        public Dictionary<int, PresetEnemy> EnemyDic;
        /// <summary>
        /// Not indexed. GetDuiHuanMa scans duiHuanMa_Datas on each call.
        /// </summary>
        public DuiHuanConfingData DuiHuanMaFile;

        /// <summary>
        /// Read by GetRandomZhenRong and GetZhenRong through its YuSheZhenRong list.
        /// </summary>
        public ZhenRongConfig ZhenRongConfig;
        //必获奖励配置
        public DefaultYouJian_Config DefaultYouJian_Config;
        //预设BOSS配置
        public PresetBoss_Config PresetBoss_Config;


        //地块大全
        public DiKuaiConfigData diKuaiConfigData;
        //根据ID查找地块详情
        public Dictionary<int, DiKuaiSettingData> diKuaiConfigData_Dic;

        //寻宝奖池Data
        public XunBao_JiangChi_ConfingData XunBao_JiangChi_ConfingData;
        //根据ID查找对应的奖池数据
        public Dictionary<int, XunBao_JiangChiData> XunBao_JiangChiData_Dic;

        //灵兽背包数据
        public SyviTec_BeiBao_ConfigData SyviTec_BeiBao_ConfigData;
        public Dictionary<int, SyviTec_BeiBao_Data> SyviTec_BeiBao_Data;

        //名商数据
        public MingShang_Config_Data_File MingShang_Config_Data_File;
        public Dictionary<int, MingShang_SellData> MingShang_Sell_Dic;//根据Index获取出售物品数据
        public Dictionary<int, MingShang_ShouGouData> MingShang_ShouGou_Dic;//根据Index获取收购物品数据


        //翅膀数据
        [SerializeField]
        Wing_Config_Data Wing_Config_Data;
        /// <summary>
        /// Keyed by each wing row's Index.
        /// </summary>
        public Dictionary<int, Wing_Setting_Data> WingSettingDic;
        //终局数据
        [SerializeField]
        ZhongJu_Config_Data zhongJu_Config_Data;
        /// <summary>
        /// Keyed by TiaoZhanID rather than by an Index field.
        /// </summary>
        public Dictionary<int, ZhongJuSetttingData> ZhongJu_Data_Dic;


        private void Awake()
        {
            // Instance is assigned before any table is built. If a builder throws, for example on
            // a duplicate key, Instance stays set but the dictionaries after that builder remain
            // null.
            Instance = this;
            // The builders do not depend on each other. Their order matters only because an
            // exception in one stops every builder after it.
            Initail_PropertySettingData_ToDic();
            Initail_EquipPercent_Setting_ToDic();
            Initail_GenerateYuLingData_ToDic();
            Initail_Map_ToDic();
            SetDiKuaiConfigData_Dic();
            SetXunBaoJiangChi();
            SetLingQiDic();
            SetMingShangDic();
            SetWing();
            SetZhongJu();
        }
        /// <summary>
        /// 初始化终局数据
        /// </summary>
        private void SetZhongJu()
        {
            ZhongJu_Data_Dic = new Dictionary<int, ZhongJuSetttingData>();
            foreach (var item in zhongJu_Config_Data.zhongJuSetttingDatas)
            {
                // Dictionary.Add throws ArgumentException when two rows share a TiaoZhanID, and
                // that exception stops Awake. The other builders behave the same way on duplicate
                // ids.
                ZhongJu_Data_Dic.Add(item.TiaoZhanID, item);
            }
        }
        /// <summary>
        /// 初始化翅膀数据
        /// </summary>
        private void SetWing()
        {
            WingSettingDic = new Dictionary<int, Wing_Setting_Data>();
            foreach (var item in Wing_Config_Data.WingSettingList)
            {
                WingSettingDic.Add(item.Index, item);
            }
        }
        /// <summary>
        /// 初始化灵器词条数据
        /// </summary>
        private void SetLingQiDic()
        {
            YuLing_Equi_LingQi_Data_Dic = new Dictionary<int, LingQi_Data_DetailSetting>();
            foreach (var item in YuLing_Equi_LingQi_Data_Config.lingQi_Data_DetailSettings)
            {
                YuLing_Equi_LingQi_Data_Dic.Add(item.ID, item);
            }
        }
        /// <summary>
        /// 初始化寻宝奖池
        /// </summary>
        private void SetXunBaoJiangChi()
        {
            XunBao_JiangChiData_Dic = new Dictionary<int, XunBao_JiangChiData>();
            foreach (var item in XunBao_JiangChi_ConfingData.keJin_JiangChiDatasList)
            {
                XunBao_JiangChiData_Dic.Add(item.Index, item);
            }
        }
        /// <summary>
        /// 初始化地块数据
        /// </summary>
        private void SetDiKuaiConfigData_Dic()
        {
            diKuaiConfigData_Dic = new Dictionary<int, DiKuaiSettingData>();
            foreach (var item in diKuaiConfigData.diKuaiSettingDatasList)
            {
                diKuaiConfigData_Dic.Add(item.Index, item);
            }
        }
        /// <summary>
        /// 初始化名商数据
        /// </summary>
        private void SetMingShangDic()
        {
            MingShang_Sell_Dic = new Dictionary<int, MingShang_SellData>();
            foreach (var item in MingShang_Config_Data_File.MingShang_Sell_Data)
            {
                // Sell and buy rows go into separate maps. The same Sell_Index may therefore
                // appear once in each table, but not twice within one table.
                MingShang_Sell_Dic.Add(item.Sell_Index, item);
            }
            MingShang_ShouGou_Dic = new Dictionary<int, MingShang_ShouGouData>();
            foreach (var item in MingShang_Config_Data_File.mingShang_ShouGouData)
            {
                // The buy table is also keyed by its Sell_Index field.
                MingShang_ShouGou_Dic.Add(item.Sell_Index, item);
            }
        }
        /// <summary>
        /// 根据BossID获取Boss数据
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public PresetBoss GetBOSS(int Index)
        {

            // Linear scan that returns the first boss with a matching Index, so a later boss with
            // the same Index is never returned.
            foreach (var item in PresetBoss_Config.presetBossesList)
            {
                if (item.Index == Index)
                {
                    return item;
                }
            }
            Debug.Log("未找到预设Boss");
            return PresetBoss_Config.presetBossesList[1];
        }
        /// <summary>
        /// 获取随机预设阵容
        /// </summary>
        /// <returns></returns>
        public ZhenRong_Config_Data GetRandomZhenRong()
        {
            // Hands the pick from the whole preset lineup list to ToolClass.GetRandomObjectInList.
            return ToolClass.GetRandomObjectInList(ZhenRongConfig.YuSheZhenRong);
        }
        /// <summary>
        /// 从配置表里获取阵容数据
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public ZhenRong_Config_Data GetZhenRong(int Index)
        {
            // Returns the first lineup whose Index matches.
            foreach (var item in ZhenRongConfig.YuSheZhenRong)
            {
                if (item.Index == Index)
                {
                    return item;
                }
            }
            Debug.Log(string.Format("获取阵容{0}出错，不存在这个阵容", Index));
            // After logging, this returns the first lineup in the list instead of null. If the
            // list is empty, the List indexer throws ArgumentOutOfRangeException.
            return ZhenRongConfig.YuSheZhenRong[0];
        }
        /// <summary>
        /// 根据灵兽索引获取灵兽数据
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public SyviTec_SettingData GetSyviTecByIndex(int Index)
        {
            // Checks ContainsKey before reading, so an unknown Index gives null here.
            // GetPropertySetting and GetEquip_SetttingData throw instead.
            if (YuLingIndex_Dic.ContainsKey(Index))
            {
                return YuLingIndex_Dic[Index];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 数据初始化，初始化属性设定表
        /// </summary>
        void Initail_PropertySettingData_ToDic()
        {
            PropertySettingData_Configh_Dic = new Dictionary<PropertyTypeEnum, PropertySettingData>();

            foreach (var item in PropertySettingData_Configh.PropertySettingList)
            {
                // Two rows with the same PropertyType make Add throw, which stops Awake at this
                // first builder.
                PropertySettingData_Configh_Dic.Add(item.PropertyType, item);
            }
        }
        /// <summary>
        /// 根据类型获取属性设定数据
        /// </summary>
        /// <param name="propertyTypeEnum"></param>
        /// <returns></returns>
        public PropertySettingData GetPropertySetting(PropertyTypeEnum propertyTypeEnum)
        {
            // The dictionary indexer throws KeyNotFoundException for a type that has no row in the
            // asset.
            return PropertySettingData_Configh_Dic[propertyTypeEnum];
        }
        /// <summary>
        /// 数据初始化，初始化装备等级设定表
        /// </summary>
        void Initail_EquipPercent_Setting_ToDic()
        {
            EquipPercent_Setting_Data_Config_Dic = new Dictionary<int, EquipPercent_Setting_Data>();
            foreach (var item in EquipPercent_Setting_Data_Config.equipPercent_Setting_Datas_List)
            {
                EquipPercent_Setting_Data_Config_Dic.Add(item.PinZhi, item);
            }
        }
        /// <summary>
        /// 获取装备设定数据
        /// </summary>
        /// <param name="PinZhi"></param>
        /// <returns></returns>
        public EquipPercent_Setting_Data GetEquip_SetttingData(int PinZhi)
        {
            // Throws KeyNotFoundException when no row has this PinZhi. For example, a call with 5
            // fails if the configured rows only have PinZhi 1 to 4.
            return EquipPercent_Setting_Data_Config_Dic[PinZhi];
        }

        /// <summary>
        /// Builds two maps from one asset: settings rows by Index, and level-up rows by
        /// SyviTecType.
        /// </summary>
        void Initail_GenerateYuLingData_ToDic()
        {
            YuLingIndex_Dic = new Dictionary<int, SyviTec_SettingData>();
            foreach (var item in SyviTec_SettingData.syviTec_SettingDatasList)
            {
                YuLingIndex_Dic.Add(item.Index, item);
            }
            YuLing_ZhiYeDic = new Dictionary<SyviTecTypeEnum, SyviTec_SettingData_LevelUp>();
            foreach (var item in SyviTec_SettingData.SyviTec_Type_LevelUp_Property)
            {
                YuLing_ZhiYeDic.Add(item.SyviTecType, item);
            }
        }
        /// <summary>
        /// 地图和敌人数据初始化
        /// </summary>
        void Initail_Map_ToDic()
        {
            MapDic = new Dictionary<int, Map_Data>();
            foreach (var item in MapSettingData_Config.map_Datas)
            {
                MapDic.Add(item.MapID, item);
            }
            EnemyDic = new Dictionary<int, PresetEnemy>();
            foreach (var item in PresetEnemy_Config.presetEnemiesList)
            {
                // Enemies are built in the same method as maps, so a duplicate MapID leaves
                // EnemyDic null as well.
                EnemyDic.Add(item.Index, item);
            }
        }

        /// <summary>
        /// 根据兑换码获取兑换码数据
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public DuiHuanMa_Data GetDuiHuanMa(string target)
        {
            foreach (var item in DuiHuanMaFile.duiHuanMa_Datas)
            {
                // Both the stored code and the input pass through TrimAndLowerABC before
                // comparing, so the codes match on their normalized forms. The input is normalized
                // again on every iteration.
                if (item.DuiHuanMa.TrimAndLowerABC() == target.TrimAndLowerABC())
                {
                    return item;
                }
            }
            // Returns null when no code matches, and also when the list is empty.
            return null;
        }

        [Header("品质颜色设定")]
        public List<Color> PinZhiColor;
        //通关奖励设定
        public TongGuanReward_Data_Config TongGuanReward_Data_Config;
    }
}
