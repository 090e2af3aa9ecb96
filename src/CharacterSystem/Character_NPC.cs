/*
 * Models player and computer-controlled characters, their owned SyviTec heroes, formations,
 * ZhenFa, TuJian and KeJi records, and NPC growth over time. Both constructors run Initail_Data
 * and register the instance in Cha_Dic under its ID, then generate heroes from config. The second
 * constructor also runs one growth step. AddTimer splits by ID: ID 1 advances its equipment, while
 * other IDs bank time in NPCChengZhang. That method calls NPCBianQiang once per 60 units to spend
 * growth points on hero levels and raise stats. ZhenFa, TuJian and KeJi lookups create missing
 * records on demand.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.TimeSystem;
using Math = System.Math;
using Random = UnityEngine.Random;

namespace SyviTec.CharacterSystem
{
    [System.Serializable]
    public class Character_NPC : Character
    {
        public NPC_EquipManager EquipManager;
        public List<SyviTecRecord> SyviTecID;
        public ZhenRongManager ZhenRongManager;
        public int CurZhenFa;

        public List<ZhenFaRecorder> zhenFaRecorders;
        public List<TuJianData_Record> tuJianData_RecordsList;
        public int Name_Index;//预设名字
        public string Name;
        public List<KeJi_Recorder> keJi_Recorders;
        public int JingJiJiFen;
        public double XuanShang_Damage;
        public double World_Boss_Damage;

        /// <summary>
        /// Time banked toward the next growth step. ChengZhangSudu scales the points each step
        /// earns, and Remand_ChengZhang carries points left over after levelling.
        /// </summary>
        public float ChengZhangCul_Time;
        public long ChengZhangSudu;
        public long Remand_ChengZhang;
        /// <summary>
        /// Step counters that trigger the periodic bonuses in NPCBianQiang.
        /// </summary>
        int ChengZhangCount_1;
        int ChengZhangCount_2;
        int ChengZhangCount_3;
        /// <summary>
        /// Random factor from 2 to 100, picked on first use by GetKeJinDu and kept afterward.
        /// </summary>
        public int KeJinDu;

        public Character_NPC(int _ID, string WanJiaName)
        {
            ID = _ID;

            Initail_Data();
            OverAllData_Controller.Cha_Dic.Add(ID, this);
            List<int> Temp = new List<int>();
            Temp.Add(1);
            Temp.Add(2);
            Temp.Add(6);
            Temp.Add(7);
            Temp.Add(11);
            Temp.Add(12);
            Temp.Add(16);
            Temp.Add(17);
            Temp.Add(21);
            Temp.Add(22);
            // Picks one of the listed YuLingIndex_Dic keys at random as this character's starting
            // hero.
            int Random = Temp.GetRandomObjectInList();
            ConfigDataControllerCenter.Instance.YuLingIndex_Dic[Random].GenerateSyviTec_Cha(this);
            Name= WanJiaName;
        }
        public Character_NPC(int _ID, int YuSheZhenRongID,int YuSheNameID,int StrengthSpeed)
        {
            ID = _ID;
            
            Initail_Data();
            OverAllData_Controller.Cha_Dic.Add(ID, this);
            // Heroes from the preset formation are generated before NPCBianQiang runs, so its
            // levelling loop has targets.
            ChengZhangSudu = StrengthSpeed;
            Name_Index = YuSheNameID;
            ZhenRong_Config_Data Data = ConfigDataControllerCenter.Instance.GetZhenRong(YuSheZhenRongID);
            CurZhenFa = Data.ZhenFaID;
            for (int i = 0; i < Data.ZhenRong_Index.Count; i++)
            {
                ConfigDataControllerCenter.Instance.YuLingIndex_Dic[Data.ZhenRong_Index[i]].GenerateSyviTec_Cha(this);
            }
            NPCBianQiang();
        }
        public string StringName {
            get {
                // A Name_Index of 0 means no preset name, so the stored Name is used instead.
                if (Name_Index != 0)
                    return TextHelper.GetTureText($"Cha_Name_{Name_Index}");
                else
                    return Name;
            }
        }
        public override void Initail_Data()
        {
            base.Initail_Data();
            this.EquipManager = new NPC_EquipManager();
            this.SyviTecID = new List<SyviTecRecord>();
            this.ZhenRongManager = new ZhenRongManager(ID);
            // Recovery, crit damage and speed start with a base of 0 for these characters.
            BattleData_Manager.GetData(PropertyTypeEnum.Recovery).Base_Value = 0;
            BattleData_Manager.GetData(PropertyTypeEnum.BaoJi_Damage).Base_Value = 0;
            BattleData_Manager.GetData(PropertyTypeEnum.Speed).Base_Value = 0;

            this.zhenFaRecorders = new List<ZhenFaRecorder>();
            this.keJi_Recorders= new List<KeJi_Recorder>();
            InitailTuJian();
        }
        /// <summary>
        /// Returns every config hero index this character does not yet own.
        /// </summary>
        public List<int> GetSyviTecUnGet()
        {
            List<int> ToFind = new List<int>(ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Keys);
            foreach (SyviTecRecord item in SyviTecID)
            {
                if (ToFind.Contains(item.GetIndex))
                {
                    ToFind.Remove(item.GetIndex);
                }
            }
            return ToFind;
        }
        /// <summary>
        /// Sums the power of the heroes in the active formation, where a slot value of 0 means an
        /// empty slot.
        /// </summary>
        internal BigInteger GetZhanLi()
        {
            BigInteger Count = 0;
            foreach (var item in ZhenRongManager.ZhenRong.ZhenRong)
            {
                if (item != 0)
                    Count += GetSyviTecByIndex(item).GetZhanLi();
            }
            return Count;
        }
        public override void AddTimer(float Timer)
        {
            base.AddTimer(Timer);
            if (this.ID == 1)
            {
                EquipManager.AddTimer(Timer, this);
            }
            else
            {
                NPCChengZhang(Timer);
            }
        }
        /// <summary>
        /// The next three lookups match by hero index and return false or 0 when the hero is not
        /// owned.
        /// </summary>
        public bool ContainSyviTec(int Index)
        {
            foreach (SyviTecRecord item in SyviTecID)
            {
                if (item.GetIndex == Index)
                    return true;
            }
            return false;
        }
        public int GetSyviTecLevel(int Index)
        {
            foreach (SyviTecRecord item in SyviTecID)
            {
                if (item.GetIndex == Index)
                    return item.GetSyviTec.Cur_Level;
            }
            return 0;
        }
        public int GetSyviTecZhuanShengCount(int Index)
        {
            foreach (SyviTecRecord item in SyviTecID)
            {
                if (item.GetIndex == Index)
                    return item.GetSyviTec.GetZhuanShengManger().Cur_ZhuanShenCount;
            }
            return 0;
        }
        public void AddSyviTec(int SyviTecid)
        {
            // Resolves the hero ID to its index through SyviTec_Dic, so at most one record per
            // index is kept.
            if (!ContainSyviTec(OverAllData_Controller.SyviTec_Dic[SyviTecid].SyviTec_Index))
            {
                SyviTecID.Add(new SyviTecRecord(SyviTecid));
            }
        }
        /// <summary>
        /// Returns 0 when no owned record matches, which GetSyviTecByIndex turns into null.
        /// </summary>
        public int FindSyviTecByIndex(int SyviTecIndex)
        {
            foreach(SyviTecRecord item in SyviTecID)
            {
                if (item.GetIndex == SyviTecIndex)
                {
                    return item.SyviTec_Cha_ID;
                }
            }
            return 0;
        }
        public Character_SyviTec GetSyviTecByIndex(int SyviTec)
        {
            int SyviTecID = FindSyviTecByIndex(SyviTec);
            if (SyviTecID != 0 && OverAllData_Controller.SyviTec_Dic.ContainsKey(SyviTecID))
            {
                return OverAllData_Controller.SyviTec_Dic[SyviTecID];
            }
            return null;
        }
        public List<int> GetAllSyviTec(bool AllTrueOrFalseRecudeChuZhen )
        {
            List<int> ToFind = new List<int>(ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Keys);
            // When the flag is false, heroes already placed in the formation are dropped from the
            // list.
            if (!AllTrueOrFalseRecudeChuZhen)
                ToFind.RemoveAll(a => ZhenRongManager.ContainSyviTec(a));

            // Reorders with OrderByMin, first by level and then by ZhuanSheng count.
            ToFind.OrderByMin(a => GetSyviTecLevel(a));
            ToFind.OrderByMin(a => GetSyviTecZhuanShengCount(a));
            return ToFind;
        }

        /// <summary>
        /// Returns owned hero indices that appear in no map's SaoDangZhenRong list.
        /// </summary>
        public List<int> GetAllSaoDangUnLoad()
        {
            List<int> ToRemove = new List<int>();
            foreach (SyviTecRecord item in SyviTecID)
            {
                ToRemove.Add(item.GetIndex);
            }
            foreach (MapRecorder item in OverAllData_Controller.MapDic.Values)
            {
                foreach (int item2 in item.SaoDangZhenRong)
                {
                    ToRemove.Remove(item2);
                }
            }
            return ToRemove;
        }


        /// <summary>
        /// If the ZhenFa record is missing, this appends it and recurses once, so the second pass
        /// always finds it.
        /// </summary>
        public ZhenFaRecorder GetZhenFa(int Index)
        {
            foreach (ZhenFaRecorder item in zhenFaRecorders)
            {
                if (item.ZhenFaID == Index)
                    return item;
            }
            zhenFaRecorders.Add(new ZhenFaRecorder(Index));
            return GetZhenFa(Index);
        }
        public void LoadZhenFa(int Index)
        {
            // Unloads the current ZhenFa first, so at most one is loaded at a time.
            UnloadZhenFa();
            GetZhenFa(Index).LoadZhenFa();
            CurZhenFa = Index;
        }
        public void UnloadZhenFa()
        {
            // CurZhenFa 0 stands for no loaded ZhenFa.
            if (CurZhenFa != 0)
            {
                GetZhenFa(CurZhenFa).UnloadZhenFa();
            }
            CurZhenFa = 0;
        }
        /// <summary>
        /// Creates one TuJian record per enemy key in config.
        /// </summary>
        void InitailTuJian()
        {
            tuJianData_RecordsList = new List<TuJianData_Record>();
            foreach(var item in ConfigDataControllerCenter.Instance.EnemyDic.Keys)
            {
                tuJianData_RecordsList.Add(new TuJianData_Record(item));
            }
        }
        public TuJianData_Record GetTuJian(int Index)
        {
            foreach (TuJianData_Record item in tuJianData_RecordsList)
            {
                if (item.EnemyIndex == Index)
                    return item;
            }
            tuJianData_RecordsList.Add(new TuJianData_Record(Index));
            return GetTuJian(Index);
        }

        /// <summary>
        /// Unlike GetZhenFa and GetTuJian, this returns the new record directly.
        /// </summary>
        public KeJi_Recorder GetKeJi(int Index)
        {
            foreach (KeJi_Recorder item in keJi_Recorders)
            {
                if (item.KeJi_ID == Index)
                    return item;
            }
            KeJi_Recorder Temp = new KeJi_Recorder(Index);
            keJi_Recorders.Add(Temp);
            return Temp;
        }

        /// <summary>
        /// Raises the level before calling Learn, so Learn sees the new level.
        /// </summary>
        public void LearnKeJi(int Index)
        {
            GetKeJi(Index).KeJi_Level++;
            GetKeJi(Index).KeJiData.Learn();
        }


        /// <summary>
        /// Each full step needs strictly more than 60 banked units. Starting from 0, a Timer of 130
        /// runs two steps and leaves 10; exactly 60 waits for more time.
        /// </summary>
        public void NPCChengZhang(float Timer)
        {
            ChengZhangCul_Time += Timer;
            while (ChengZhangCul_Time > 60)
            {
                ChengZhangCul_Time -= 60;
                NPCBianQiang();
            }
        }
        public int GetKeJinDu()
        {
            if (KeJinDu < 1)
                KeJinDu = Random.Range(2, 101);   
            return KeJinDu;
        }
        /// <summary>
        /// One growth step. Growth points are config speed × ChengZhangSudu × a random 10 to 39,
        /// truncated to int, then raised by KeJinDu percent. With config 1, Sudu 5, roll 20 and
        /// KeJinDu 50, that gives 100 × 150 / 100 = 150 points.
        /// </summary>
        void NPCBianQiang()
        {
            int AddSpeed = (int)(ConfigDataControllerCenter.Instance.GameDataSetting_Config.NPC_ChengZhang_Speed * ChengZhangSudu * Random.Range(10, 40))*(100+ GetKeJinDu())/100;
            Remand_ChengZhang += AddSpeed;
            List<Character_SyviTec> Temp = GetSyviTec();
            if (Temp.Count > 0)
            {
                Temp.OrderByMax(a => a.Cur_Level);
                // Levels the lowest-level hero first, each level costing its current level in
                // points, then re-sorts. Leftover points carry to the next step.
                while (Remand_ChengZhang > Temp[0].Cur_Level)
                {
                    Remand_ChengZhang -= Temp[0].Cur_Level;
                    Temp[0].LevelUp(1);
                    Temp.OrderByMax(a => a.Cur_Level);
                }
            }
            // Adds a random 5 to 24 to ATK, DEF and ignore-DEF, and twice that amount to HP.
            long ATKAdd = Random.Range(5, 25);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, ATKAdd);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF, ATKAdd);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Igonore_DEF, ATKAdd);
            BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP, ATKAdd*2);
            ChengZhangCount_1++;
            ChengZhangCount_2++;
            ChengZhangCount_3++;
            // Counters 1 and 2 fire on every 10th step.
            if(ChengZhangCount_1 >= 10)
            {
                ChengZhangCount_1=0;
                BattleData_Manager.ChangeProprtyValue(RandomBaseProperty.GetRandomObjectInList(), 1,true);
            }
            if (ChengZhangCount_2 >= 10)
            {
               // Only percentage stats still below 500 are eligible. If none remain, no stat is
               // raised, but the growth speed still increases.
               List<PropertyTypeEnum> List= RandomMaxProperty.FindAll(a => BattleData_Manager.GetData(a).PercentAddition < 500);
               
                if (List.Count > 0)
                {
                    BattleData_Manager.ChangeProprtyValue(List.GetRandomObjectInList(), 1, true);
                }
                ChengZhangCount_2 = 0;
                // Raising ChengZhangSudu makes each later step earn more points.
                ChengZhangSudu++;
            }
            // This check uses a strict greater-than, so speed gains 1 only on every 11th step.
            if (ChengZhangCount_3 > 10)
            {
                ChengZhangCount_3 = 0;
                BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Speed,1);
            }

        }
        public List<Character_SyviTec> GetSyviTec()
        {
            List<Character_SyviTec> Temp= new List<Character_SyviTec>();
            foreach (SyviTecRecord item in SyviTecID)
            {
                Temp.Add(item.GetSyviTec);
            }
            return Temp;
        }

        /// <summary>
        /// Damage is a random 40% to 95% of formation power.
        /// </summary>
        public double GetDamage()
        {
            double a = (double)GetZhanLi();
            return UnityEngine.Random.Range(0.4f, 0.95f) * a;
        }
        
        /// <summary>
        /// Maps power to a value in bands. Below 20 million it gives 100. Up to 100 million it
        /// rises linearly from 100 to 500, so 60 million gives 300. Up to 1 billion it rises from
        /// 500 to 1000.
        /// </summary>
        public int GetZhanLi_ZhenYing_HP(BigInteger zhanLi)
        {
            if (zhanLi < 20_000_000)
            {
                return 100;
            }
            else if (zhanLi <= 100_000_000)
            {
                BigInteger a = 20_000_000;
                BigInteger b = 100_000_000;
                double ratio = ((double)zhanLi - (double)a) / ((double)b - (double)a);
                return 100 + (int)(ratio * 400);
            }
            else if (zhanLi <= 1_000_000_000)
            {
                BigInteger c = 100_000_000;
                BigInteger d = 1_000_000_000;
                double ratio = ((double)zhanLi - (double)c) / ((double)d - (double)c);
                return 500 + (int)(ratio * 500);
            }
            else
            {
                // zhanLi > 1e9
                // 阈值1e9, 千线=1000, 百线=500
                BigInteger T = 1_000_000_000;
                int base1000 = 1000;
                int ratio500 = 500;

                // 计算 TT = T * 10^n，使 TT <= zhanLi < TT * 10
                int n = (int)Math.Floor(Math.Log10((double)zhanLi / (double)T));
                BigInteger TT = T * BigInteger.Pow(10, n);
                int a = base1000 + n * ratio500;
                BigInteger b = TT * 10;
                int b2 = a + ratio500;

                double ratio = ((double)zhanLi - (double)TT) / ((double)b - (double)TT);
                int result = a + (int)(ratio * (b2 - a));
                // In this top band, ID 1 gets double the value, then a 5% boost per mark with the
                // count capped at 100, for up to 6×. With 20 marks, 1722 becomes 3444 and then
                // 6888.
                if (ID == 1)
                {
                    result *= 2;
                    int Count =OverAllData_Controller. GameRecorder. Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_3);
                    if (Count > 100)
                        Count = 100;
                    if (Count > 0)
                        result = (int)((long)result * (100 + Count * 5) / 100);
                }
                return result;
            }
            
        }
        void ExampleCs()
        {
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                if (item.ID == 1)
                    continue;
                item.CurZhenFa = 8;
                item.BattleData_Manager.GetData(PropertyTypeEnum.Speed).Base_Value = (double)OverAllData_Controller.Cha_Dic[1].BattleData_Manager.GetFinalValue(PropertyTypeEnum.Speed);
            }
        }
        void ChengZhang()
        {
            NPCBianQiang();
        }

        /// <summary>
        /// Pool for the flat boost given on every 10th growth step.
        /// </summary>
        static List<PropertyTypeEnum> RandomBaseProperty= new List<PropertyTypeEnum>() {
            PropertyTypeEnum.ATK,PropertyTypeEnum.DEF,PropertyTypeEnum.HP,PropertyTypeEnum.Igonore_DEF
        };
        /// <summary>
        /// Pool for the percentage boost on every 10th step, limited to stats whose PercentAddition
        /// is still below 500.
        /// </summary>
        static List<PropertyTypeEnum> RandomMaxProperty = new List<PropertyTypeEnum>() {
             PropertyTypeEnum.MingZhong,PropertyTypeEnum.ShanBi,PropertyTypeEnum.BaoJi
            ,PropertyTypeEnum.BaoJi_Resist,PropertyTypeEnum.BaoJi_Damage,PropertyTypeEnum.LianJi,PropertyTypeEnum.FanJi,
            PropertyTypeEnum.DamageAddition,PropertyTypeEnum.DamageReduce
        };
    }
}
