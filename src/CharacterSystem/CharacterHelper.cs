/*
 * Static tables and formulas for characters, filled once by the static constructor. Five config
 * text files are parsed into ID-keyed dictionaries, a pool of six property types is set for
 * break-through rolls, and an empty cache is prepared for level-up experience. Lookups scan those
 * dictionaries. Experience is computed by a tiered formula and cached on first request.
 * Character_Boss builds boss enemies either from explicit stat values or by copying another stat
 * manager. It reads its portrait, offset, name, entries and drops from the boss config for its
 * PresetID.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.ChouJiangSystem;
using SyviTec.EquipSystem;
using SyviTec.PropSystem;
using FrameWorkHelper;
using System;


namespace SyviTec.CharacterSystem
{
    public static class CharacterHelper
    {
        /// <summary>
        /// Runs once before any member is first used, so every dictionary below is loaded before
        /// any lookup. Each ToolClass call fills the dictionary passed to it from the named file.
        /// </summary>
        static CharacterHelper()
        {
            List<PropertyTypeEnum> ding1 = new List<PropertyTypeEnum>();
            ding1.Add(PropertyTypeEnum.ATK);
            ding1.Add(PropertyTypeEnum.DEF);
            ding1.Add(PropertyTypeEnum.HP);
            ding1.Add(PropertyTypeEnum.Igonore_DEF);
            ding1.Add(PropertyTypeEnum.Speed);
            ding1.Add(PropertyTypeEnum.Lucky);
            propertyTypeEnums = ding1;
            AdditionPer_100 = 30;

            CharacterHelper.SyviTec_LevelUpRemandEXP = new Dictionary<int, long>();
            JiBanData = new Dictionary<int, ZhenRong_JiBan>();
            ToolClass.LoadConfigerToObjectDic<ZhenRong_JiBan>("JiBan_Data_Json.txt", new Action<string, Dictionary<int, ZhenRong_JiBan>, string>(ToolClass.AnalseToDic<ZhenRong_JiBan>), JiBanData, "SyviTec", 5);
            ShenTongDic = new Dictionary<int, ShenTong>();
            ToolClass.LoadConfigerToObjectDic<ShenTong>("ShenTong_Data_Json.txt", new Action<string, Dictionary<int, ShenTong>, string>(ToolClass.AnalseToDic<ShenTong>), ShenTongDic, "SyviTec", 5);
            ZhenFaDic = new Dictionary<int, ZhenFaData>();
            ToolClass.LoadConfigerToObjectDic<ZhenFaData>("ZhenFa_Data_Json.txt", new Action<string, Dictionary<int, ZhenFaData>, string>(ToolClass.AnalseToDic<ZhenFaData>), ZhenFaDic, "SyviTec", 5);
            ChouJiangDIc = new Dictionary<int, ChouJiangData>();
            ToolClass.LoadConfigerToObjectDic<ChouJiangData>("JiangChi_Data_Json.txt", new Action<string, Dictionary<int, ChouJiangData>, string>(ToolClass.AnalseToDic<ChouJiangData>), ChouJiangDIc, "SyviTec", 5);
            KeJiDic = new Dictionary<int, KeJiData>();
            ToolClass.LoadConfigerToObjectDic<KeJiData>("KeJi_Data_Json.txt", new Action<string, Dictionary<int, KeJiData>, string>(ToolClass.AnalseToDic<KeJiData>), KeJiDic, "SyviTec", 5);
        }

        public static List<PropertyTypeEnum> propertyTypeEnums;

        /// <summary>
        /// Lazily filled cache for GetLevelUpEXP; each level is computed at most once.
        /// </summary>
        public static Dictionary<int, long> SyviTec_LevelUpRemandEXP;

        public static Dictionary<int, ZhenRong_JiBan> JiBanData;
        public static Dictionary<int, ShenTong> ShenTongDic;
        public static Dictionary<int, ZhenFaData> ZhenFaDic;

        public static Dictionary<int, ChouJiangData> ChouJiangDIc;
        /// <summary>
        /// Per-hundred rate read by GetRoundBaseValue; the static constructor sets it to 30.
        /// </summary>
        public static int AdditionPer_100 ;

        public static Dictionary<int, KeJiData> KeJiDic ;

        /// <summary>
        /// Scans JiBanData in order and returns the first record of the given type, or null when
        /// none has it.
        /// </summary>
        public static ZhenRong_JiBan GetJiBan(ZhenRongJiBanTypeEnum zhenRongJiBanTypeEnum )
        {
            foreach (var item in JiBanData.Values)
            {
               if(item.ZhenRongJiBanTypeEnum == zhenRongJiBanTypeEnum)
                {
                    return item;
                }
            }
            return null;
        }



        /// <summary>
        /// Returns the cached value for the level, computing and storing it on the first request.
        /// </summary>
        public static long GetLevelUpEXP(int Level)
        {
            if(SyviTec_LevelUpRemandEXP.ContainsKey(Level) == true)
            {
                return SyviTec_LevelUpRemandEXP[Level];
            }
            SyviTec_LevelUpRemandEXP.Add(Level, CalculateValue(Level));
            return SyviTec_LevelUpRemandEXP[Level];
        }

        /// <summary>
        /// Sums the single-level costs for Level through Level+Length-1; a Length of zero or less
        /// gives 0. Example: Level 99, Length 2 gives 1080 + 1090 = 2170.
        /// </summary>
        public static long GetLevelUpEXP(int Level , int Length)
        {
            long ding = 0;
            for (int i = Level; i < Level + Length; i++)
            {
                ding += GetLevelUpEXP(i );
            }
            return ding;
        }

        /// <summary>
        /// Three tiers. Levels 1–100 grow by 10 per level. Levels 101–1000 start at 1090 and grow
        /// 1.5 times per full hundred. Levels above 1000 start at 41903 and double per full
        /// thousand, with the thousands count capped at 25. Level 0 or below gives 0.
        /// </summary>
        private static long CalculateValue(int input)
        {
            if (input >= 1 && input <= 100)
            {
                // Example: level 50 gives 90 + 500 = 590, and level 100 gives 1090.
                return 90 + input * 10;
            }
            else if (input > 100 && input <= 1000)
            {
                // Within a hundred, each extra level adds M/200. Example: level 150 gives H = 1, M
                // = 1090, Y = 50, so 1090 + 50 × 5.45 = 1362 after truncation. Level 200 gives
                // 1090 × 1.5 = 1635.
                int H = input / 100;
                double M = 1090 * Math.Pow(1.5, H - 1);
                int Y = input % 100;
                if(Y == 0)
                {
                    // Exact hundreds return the tier base. At level 1000 this is 1090 × 1.5^9 ≈
                    // 41903.26, truncated to 41903, which the next tier uses as its base.
                    return (long)M;
                }
                else
                {
                    return (long)(M + Y * (M / 200.0));
                }

            }
            else if (input > 1000)
            {
                // Capping K at 25 holds M at 41903 × 2^24 for levels 26000 and up, while the
                // remainder still adds up to almost one more M.
                int K = input / 1000;
                if(K > 25)
                {
                    K = 25;
                }
                double M = 41903 * Math.Pow(2, K - 1);
                int YU = input % 1000;
                // Example: level 1500 gives K = 1, M = 41903, YU = 500, so 41903 + 20951.5 = 62854
                // after truncation.
                return (long)(M + M * YU / 1000.0);
                
            }
            return 0;
        }

        /// <summary>
        /// Takes the jiangchi index of the current pool and advances it by one, with 5 wrapping to
        /// 1. It then returns the ID of the pool that has that index at the player's current draw
        /// level. Example: current index 4 looks for index 1. If no pool matches, it returns ID 1.
        /// </summary>
        public static int GetChouJiangJianChiIndex(int Cur)
        {
            int Level = OverAllData_Controller.GameRecorder.GetChouJiangLevel();

            var CurKey = OverAllData_Controller.GameRecorder.Cur_JiangChiIndex;

            int KeyLevel = ChouJiangDIc[CurKey].JiangChi_Index + 1;

            if(KeyLevel > 4)
            {
                KeyLevel = 1;
            }

            foreach (var item in ChouJiangDIc.Values)
            {
                if(item.Level == Level && item.JiangChi_Index == KeyLevel)
                {
                    return item.ID;
                }
            }
            return 1;
        }
        /// <summary>
        /// Draws three distinct property types, all at the given level with 0 as the third value. A
        /// repeated draw undoes the step with i-- and draws again, so the pool must hold at least
        /// three types for the loop to end.
        /// </summary>
        public static List<TuPoData> GetTuPoData(int Level)
        {
            List<TuPoData> ding = new List<TuPoData>();
            List<PropertyTypeEnum> propertyTypeEnums1 = new List<PropertyTypeEnum>();
            for (int i = 0; i < 3; i++)
            {
                PropertyTypeEnum AAA = ToolClass.GetRandomObjectInList<PropertyTypeEnum>(propertyTypeEnums);
                if (!propertyTypeEnums1.Contains(AAA))
                {
                    propertyTypeEnums1.Add(AAA);
                    ding.Add(new TuPoData(AAA, Level, 0));
                }
                else
                {
                    i--;
                }
            }

            return ding;
    
        }

        /// <summary>
        /// Example: count 150 gives H = 1, so 2 × 30 × 150 / 2 = 4500 plus 2 × 30 × 50 = 3000, for
        /// 7500. Count 50 gives 750 + 1500 = 2250. The long casts make the products long before
        /// they are multiplied.
        /// </summary>
        public static long GetRoundBaseValue(int count)
        {
            int H = count / 100;
            return (long)(H + 1) * AdditionPer_100 * count / 2 + (long)(H + 1) * AdditionPer_100 * (count % 100);
        }

    }


    /// <summary>
    /// BOss性质不一样，与平常数值不同
    /// </summary>
    [System.Serializable]
    public class Character_Boss : Character_Enemy
    {

        /// <summary>
        /// Converts each BigInteger to double and adds HP, ATK, DEF and Igonore_DEF as base values.
        /// It then sets fixed crit damage and speed, and uses Round for hit, dodge, crit and crit
        /// resist.
        /// </summary>
        public Character_Boss(int _pinzhi, int Round, int PreSetting, int MapID,
            BigInteger HP, BigInteger ATK, BigInteger DEF, BigInteger IGC , int TrueRound) : base(_pinzhi, Round, PreSetting , MapID , TrueRound)
        {
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP,(double)HP, false,true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (double)ATK, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF,(double)DEF, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Igonore_DEF,(double)IGC, false, true);

//基础暴击增益140
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Damage,140, false, true); ;
               ///基础速度为28
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed, 28, false, true); ;
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, Round, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ShanBi, Round, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi, Round, false, true);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.BaoJi_Resist, Round, false, true);


        }

        /// <summary>
        /// Copies Base_Value and PercentAddition of each property in the supplied manager into this
        /// boss's own manager, then adds the given entry at level 1.
        /// </summary>
        public Character_Boss(int _pinzhi, int Round, int PreSetting, int MapID,  int TrueRound , BattleData_Manager battleData_Manager, EntryNameEnum entryRecord) : base(_pinzhi, Round, PreSetting, MapID, TrueRound)
        {
            foreach (var item in battleData_Manager.battleData_Recorders_List)
            {
                this.BattleData_Manager.GetData(item.PropertyTypeEnum).Base_Value = item.Base_Value;
                this.BattleData_Manager.GetData(item.PropertyTypeEnum).PercentAddition = item.PercentAddition;
            }

            this.AddEntry(new EntryRecord(entryRecord,1,0));
            
        }


        /// <summary>
        /// Unlike the base, this also adds the boss config's NuQi and BeiDong entries; AddEntry
        /// merges them into one record if they share a name.
        /// </summary>
        public override void Initail_Data()
        {
            this.BattleData_Manager = new BattleData_Manager();
            this.BattleData_Manager.Initail_NPC();


            this.BattleEntry = new List<EntryRecord>();
            AddEntry(ConfigDataControllerCenter.Instance.GetBOSS(PresetID).NuQi);
            AddEntry(ConfigDataControllerCenter.Instance.GetBOSS(PresetID).BeiDong);
        }
        public override Sprite LiHui => ConfigDataControllerCenter.Instance.GetBOSS(PresetID).LiHui;

        public override float OffsetY => ConfigDataControllerCenter.Instance.GetBOSS(PresetID).offsetY;
        public string NameS
        {
            get
            {
                return ConfigDataControllerCenter.Instance.GetBOSS(PresetID).Name;
            }
        }

        /// <summary>
        /// With int bounds, Random.Range returns 1 to 100. Rolls of 51–100 (half of them) give no
        /// drops, and 1–50 return the configured drop list for PresetID.
        /// </summary>
        public override List<PropRecorder> Only_GetDropProp()
        {
            if (UnityEngine.Random.Range(1, 101) > 50)
            {
                return new List<PropRecorder>();
            }
            return ConfigDataControllerCenter.Instance.GetBOSS( PresetID).Drop;
        }
    }
}
