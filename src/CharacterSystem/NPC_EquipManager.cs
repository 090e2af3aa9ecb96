/*
 * Tracks two timed processes for a character, plus its equipment slots. OpenDoing spends the cost
 * from GetLianQiRemandProp and sets Doing; OpenLevelUpQiLu spends GetLevelUpRemandProp and sets
 * LevelUp. AddTimer, fed each tick's elapsed time, then advances JinDu toward MaxJinDu and
 * Time_Cost toward LevelUpRemandTime. Finishing either process clears its flag, raises LianQiLevel
 * through experience or raises QiLu_Level directly, and may restart the process when the matching
 * player setting is on. equip_List holds one Equip_Using per EquipType, kept complete by Check,
 * and a slot value of 0 means empty.
 */
using System;
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    /// <summary>
    /// 炼器装备的管理
    /// </summary>
    public class NPC_EquipManager : IcheckData
    {
        /// <summary>
        /// 炼器等级
        /// </summary>
        public int LianQiLevel;
        /// <summary>
        /// 经验
        /// </summary>
        public float LianQiExp;
        /// <summary>
        /// 琦鼎等级
        /// </summary>
        public int QiLu_Level;

        /// <summary>
        /// 当前装备
        /// </summary>
        public List<Equip_Using> equip_List;

        /// <summary>
        /// 是否正在炼制
        /// </summary>
        public bool Doing;

        /// <summary>
        /// 炼制进度
        /// </summary>
        public float JinDu;

        /// <summary>
        /// 是否正在升级
        /// </summary>
        public bool LevelUp;
        /// <summary>
        /// 所花费时间
        /// </summary>
        public double Time_Cost;

        /// <summary>
        /// Check runs here, so a new manager already has one slot per EquipType.
        /// </summary>
        public NPC_EquipManager()
        {
            LianQiLevel = 1;
            QiLu_Level = 1;
            Check();
        }

        public float LianQiExp_LevelUp_Remand
        {
            get { return PropHelper.GetLianQiLevelUpExp(LianQiLevel); }
        }

        public float MaxJinDu
        {
            get { return PropHelper.GetMakeEquipRemandJinDu(LianQiLevel); }
        }

        /// <summary>
        /// 开始炼制
        /// </summary>
        public void OpenDoing()
        {
            OverAllData_Controller.GameRecorder.ChangeProp(GetLianQiRemandProp(), false, true);
            Doing = true;
        }

        /// <summary>
        /// The two processes are independent and can both advance in the same tick.
        /// </summary>
        public void AddTimer(float UnScaleDealtaTime, Character_NPC character_NPC)
        {
            if (Doing)
            {
                AddJinDu(UnScaleDealtaTime, character_NPC);
            }

            if (LevelUp)
            {
                AddLvTime(UnScaleDealtaTime);
            }
        }


        public void AddLvTime(float Addtime)
        {
            Time_Cost += Addtime;
            // Time_Cost is compared against LevelUpRemandTime times 60. With AutoSanWeiZhenHuo on
            // and prop 85 owned, items are spent to skip time, each one worth 600 of Time_Cost.
            if (OverAllData_Controller.PlayerSetting_OnGame.AutoSanWeiZhenHuo && Time_Cost < LevelUpRemandTime * 60 &&
                OverAllData_Controller.GameRecorder.GetPropNums(85) > 0)
            {
                int count = 1;
                // Buys just enough items to pass the target strictly. With a target of 1800 and
                // Time_Cost 0, 1800/600 = 3 plus 1 gives 4 items, adding 2400. The count is then
                // capped at what is owned.
                count = (int) ((LevelUpRemandTime * 60 - Time_Cost) / (60 * 10)) + 1;
                if (count >= OverAllData_Controller.GameRecorder.GetPropNums(85))
                {
                    count = (int) OverAllData_Controller.GameRecorder.GetPropNums(85);
                }

                Time_Cost += count * 10 * 60;
                OverAllData_Controller.GameRecorder.ChangeProp(85, count, false, true);
            }

            // The check is strictly greater, which is why the item count above adds one.
            // Completion resets the timer, raises QiLu_Level by one and lets CheckAutoLv start the
            // next level at once.
            if (Time_Cost > LevelUpRemandTime * 60)
            {
                Time_Cost = 0;
                LevelUp = false;
                QiLu_Level++;
                CheckAutoLv();
            }
        }

        /// <summary>
        /// With AutoLV_Qd on, starts the next level only when the owned amount covers the cost for
        /// the new QiLu_Level.
        /// </summary>
        void CheckAutoLv()
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.AutoLV_Qd)
            {
                PropRecorder propRecorder = GetLevelUpRemandProp();
                if (OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums)
                {
                    OpenLevelUpQiLu();
                }
            }
        }


        /// <summary>
        /// 玩家增加
        /// </summary>
        public void AddJinDu(float timer, Character_NPC character_NPC)
        {
            int mark = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_Equip_Speed);
            mark += OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.VIP_EquipSpeed);
            // Elapsed time is scaled by the sum of both speed marks, taken as a percent. With
            // marks totalling 50, one unit of time adds 1.5 progress.
            float cul = timer * (100 + mark) / 100f;
            JinDu += cul;
            // Finishing needs progress strictly above MaxJinDu. FinishLianQi resets JinDu to 0, so
            // any excess is dropped.
            if (JinDu > MaxJinDu)
            {
                FinishLianQi(character_NPC);
            }
        }

        /// <summary>
        /// 炼制结束
        /// </summary>
        public void FinishLianQi(Character_NPC character_NPC)
        {
            JinDu = 0;
            var temp = PropHelper.GenrateRandomEquip(character_NPC);
            // Experience is granted at the current LianQiLevel, before AddLianQiExp may raise it.
            AddLianQiExp(PropHelper.CulExp_Single(LianQiLevel));


            var temp_nums = NumsHelper.ToMax(
                OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_2));
            // With a nonzero Wing_CB_2 count, HP, ATK, DEF and Igonore_DEF on the character under
            // key 1 each gain a flat base of 75 plus 25 per count, through NumsHelper.ToMax. This
            // happens whichever character was passed in.
            if (temp_nums > 0)
            {
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.HP,
                    NumsHelper.ToMax(75 + temp_nums * 25), false, true);
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK,
                    NumsHelper.ToMax(75 + temp_nums * 25), false, true);
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.DEF,
                    NumsHelper.ToMax(75 + temp_nums * 25), false, true);
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.Igonore_DEF,
                    NumsHelper.ToMax(75 + temp_nums * 25), false, true);
            }

            OverAllData_Controller.GameRecorder.ChangeProp(temp, 1, true, true);
            // Doing is cleared before CheckAutoOpen, so OpenDoing can set it again for the next
            // run.
            Doing = false;
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_Make_Equip_Count, 1);
            CheckAutoOpen();
        }

        void CheckAutoOpen()
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.AutoMake)
            {
                if (OverAllData_Controller.GameRecorder.CheckPropEnough(GetLianQiRemandProp()))
                {
                    OpenDoing();
                }
            }
        }

        /// <summary>
        /// 增加经验
        /// </summary>
        public void AddLianQiExp(float EXP)
        {
            int mark = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Add_Equip_EXP);
            // The Add_Equip_EXP bonus is a percent. A nonzero Wing_CB_2 count replaces it, rather
            // than adding to it, with a percent of NumsHelper.ToMax of three per count.
            float cul = EXP * (mark + 100) / 100f;
            var temp_nums = NumsHelper.ToMax(
                OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_2));
            if (temp_nums > 0)
            {
                cul = EXP * (NumsHelper.ToMax(temp_nums * 3) + 100) / 100f;
            }

            LianQiExp += cul;
            // Negative EXP can lower progress, but never below 0, and it never lowers the level.
            if (LianQiExp < 0) LianQiExp = 0;
            // The requirement is re-read after each level because it depends on LianQiLevel, so
            // one large gain can cross several levels. Near int.MaxValue the level stops rising
            // while experience is still consumed.
            while (LianQiExp >= LianQiExp_LevelUp_Remand)
            {
                LianQiExp -= LianQiExp_LevelUp_Remand;
                if (LianQiLevel < int.MaxValue - 2)
                {
                    LianQiLevel++;
                }
            }
        }

        /// <summary>
        /// 获取炼器所需的数据
        /// </summary>
        public PropRecorder GetLianQiRemandProp()
        {
            return PropHelper.GetRemandMat(LianQiLevel);
        }

        /// <summary>
        /// 获取装备
        /// </summary>
        public int GetEquip(EquipType equipType)
        {
            // Relies on Check having added a slot for every EquipType. A result of 0 means the
            // slot is empty.
            return equip_List.Find((a) => { return a.EquipType == equipType; }).CurrentEquip;
        }

        /// <summary>
        /// Returns one PropRecorder with count 1 per filled slot, after calling OrderByMax on
        /// equip_List by EquipType.
        /// </summary>
        internal List<PropRecorder> GetAllEqui()
        {
            List<PropRecorder> temp = new List<PropRecorder>();

            equip_List.OrderByMax((a) => (int) a.EquipType);
            foreach (var item in equip_List)
            {
                if (item.CurrentEquip == 0) continue;
                else
                {
                    temp.Add(new PropRecorder(item.CurrentEquip, 1));
                }
            }

            return temp;
        }

        public Equip_Using GetEquipUse(EquipType equipType)
        {
            return equip_List.Find((a) => { return a.EquipType == equipType; });
        }

        /// <summary>
        /// 装备装备
        /// </summary>
        public void LoadEqui(int Equip, Character_NPC character_NPC)
        {
            // An occupied slot is emptied first through UnloadEqui, which returns the old item to
            // inventory only for character ID 1. The new item is then taken out of inventory and
            // combat power is refreshed.
            Prop_Equipment temp = OverAllData_Controller.GetProp<Prop_Equipment>(Equip);
            //如果装备位上已有装备,将其卸载
            if (GetEquip(temp.EquipType) != 0)
            {
                UnloadEqui(temp.EquipType, character_NPC);
            }

            equip_List.Find((a) => { return a.EquipType == temp.EquipType; }).LoadThis(Equip, character_NPC);
            OverAllData_Controller.GameRecorder.ChangeProp(Equip, 1, false, true);
            OverAllData_Controller.CheckZhanLi();
        }

        /// <summary>
        /// 卸载装备
        /// </summary>
        public void UnloadEqui(EquipType equipType, Character_NPC character_NPC)
        {
            int equip_id = GetEquip(equipType);
            // Empty slots are left alone; the block below runs only when an item is present.
            if (equip_id == 0) return;
            {
                equip_List.Find((a) => { return a.EquipType == equipType; }).UnLoadThis(character_NPC);
                //如果是主角,才会将其放到包裹里
            }

            // Items removed from any other character are not returned to the inventory.
            if (character_NPC.ID == 1)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(equip_id, 1, true, true);
            }
        }


        /// <summary>
        /// 检查是否完整
        /// </summary>
        public void Check()
        {
            if (equip_List == null)
            {
                equip_List = new List<Equip_Using>();
            }

            // Adds a slot only for types that have none, so repeated calls change nothing once
            // each type is present. Extra duplicate slots are left in place.
            foreach (EquipType item in Enum.GetValues(typeof(EquipType)))
            {
                var temp = equip_List.FindAll((a) => { return a.EquipType == item; });
                if (temp == null || temp.Count < 1)
                {
                    equip_List.Add(new Equip_Using() {EquipType = item});
                }
            }
        }

        /// <summary>
        /// 玩家炼器升级所需时间
        /// </summary>
        public float LevelUpRemandTime
        {
            get { return CulLevelTime(QiLu_Level); }
        }

        /// <summary>
        /// 计算炼器升级所需时间
        /// </summary>
        float CulLevelTime(int level)
        {
            float LevelUp_Flod = 0;
            // The pieces join at their boundaries: level 10 gives 10, 20 gives 40, 30 gives 80 and
            // 35 gives 105. The Add_QiDing_LevelUp_Speed mark then cuts the result by that
            // percent, so level 15 (25) with a mark of 20 gives 20.
            if (level <= 10)
            {
                LevelUp_Flod = level;
            }
            else if (level <= 20)
            {
                LevelUp_Flod = 10 + (level - 10) * 3;
            }
            else if (level <= 30)
            {
                LevelUp_Flod = 40 + (level - 20) * 4;
            }
            else
            {
                LevelUp_Flod = 80 + (level - 30) * 5;
            }

            int Mark_ReduceTime = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum
                .Add_QiDing_LevelUp_Speed);
            LevelUp_Flod = LevelUp_Flod * (100 - Mark_ReduceTime) / 100f;

            return LevelUp_Flod;
        }

        /// <summary>
        /// 获取等级提升消耗道具
        /// </summary>
        public PropRecorder GetLevelUpRemandProp()
        {
            // The base cost rises by 10 every five levels: levels 1 to 5 need 10, 6 to 10 need 20
            // and 11 needs 30. The Reduce_WuCaiShenShi reduction is applied after that, and the
            // cost is always prop 2.
            int Remand = ((QiLu_Level - 1) / 5 + 1) * 10;
            int Mark = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Reduce_WuCaiShenShi);

            Remand = ToolClass.Cul_Percent_ToInt(Remand, Mark, true);
            return new PropRecorder(2, Remand);
        }

        /// <summary>
        /// 开始炼器升级
        /// </summary>
        internal void OpenLevelUpQiLu()
        {
            // The cost is spent at the start, so AddTimer only counts time afterwards.
            OverAllData_Controller.GameRecorder.ChangeProp(GetLevelUpRemandProp(), false, true);
            LevelUp = true;
        }

        /// <summary>
        /// 检查是否可以强化
        /// </summary>
        public bool CheckCanStrength()
        {
            var temp = equip_List.FindAll((a) => a.CurrentEquip != 0);
            if (temp == null || temp.Count < 1) return false;
            // Only the first entry after OrderByMax on CurStrength decides the answer. No filled
            // slot means false.
            temp.OrderByMax((a) => { return a.CurStrength; });
            return temp[0].CheckCanStrength();
        }

        /// <summary>
        /// 自动强化
        /// </summary>
        public void AutoStrength(Character_NPC character_NPC)
        {
            var temp = equip_List.FindAll((a) => a.CurrentEquip != 0);
            if (temp == null || temp.Count < 1) return;

            //将装备按照强化值进行排序
            temp.OrderByMax((a) => { return a.CurStrength; });

            // Re-sorting after every step lets the next pick reflect the new strength values. The
            // loop ends when the first entry after sorting cannot be strengthened.
            while (temp[0].CheckCanStrength())
            {
                temp[0].Strength(character_NPC);
                temp.OrderByMax((a) => { return a.CurStrength; });
            }
        }
    }
}
