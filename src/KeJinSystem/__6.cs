/*
 * Keeps a six-slot shop and a ten-slot buy-back board, whose entries point into configuration
 * dictionaries by key. AddTime drives both. Every 2700 accumulated units an NPC takes one open
 * buy-back entry, and the board is redrawn once all ten are taken. The shop is redrawn once its
 * timer exceeds 36000. GetSellList and GetShouGouList pad the lists to full size on demand and
 * redraw them, so slots should be read through these getters. Shop slots can be locked to survive
 * a redraw; purchases are paid in prop 95, and buy-backs pay it out.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem.Refine;
using SyviTec.UI;

namespace SyviTec.KeJinSystem
{
    /// <summary>
    /// Editor-created asset holding the shop rows and the buy-back rows as lists.
    /// </summary>
    [CreateAssetMenu(fileName = "冥商配置文件", menuName = "数据编辑/冥商配置文件")]
    [System.Serializable]
    public class MingShang_Config_Data_File : ScriptableObject
    {
        public List<MingShang_SellData> MingShang_Sell_Data;
        public List<MingShang_ShouGouData> mingShang_ShouGouData;
    }

    [System.Serializable]
    public class MingShang_Manager
    {
        public List<MingShang_Sell_Record> SellList;//出售本
        public List<MingShang_ShouGouRecord> ShouGouList;//收购本
        public float NPCShouGouTime;
        public float Timer_Refre_Cul;

        public const int RefreTime = 600; // 600 10分钟

        /// <summary>
        /// Created lazily by GetAutoBuy, because the constructor leaves it null.
        /// </summary>
        public List<int> AutoBuy;//自动购买

        public MingShang_Manager()
        {
            SellList = new List<MingShang_Sell_Record>();
            ShouGouList = new List<MingShang_ShouGouRecord>();
        }
        //获取所有可能的物品ID
        public List<int> GetAllPropID()
        {
            // Collects the distinct item IDs from the shop configuration in enumeration order; a
            // linear Contains check keeps each ID once.
            var PropIDList = new List<int>();
            foreach (var item in ConfigDataControllerCenter.Instance.MingShang_Sell_Dic.Values)
            {
                if (!PropIDList.Contains(item.Prop_ID))
                {
                    PropIDList.Add(item.Prop_ID);
                }
            }
            return PropIDList;
        }

        public List<int> GetAutoBuy()
        {
            if (AutoBuy ==null)
            {
                AutoBuy = new List<int>();
            }
            return AutoBuy;
        }
        public void AddTime(float timer)
        {
            NPCShouGouTime += timer;
            //npc自动收购
            if (NPCShouGouTime >=45*60)
            {
                CheckNPCAutoShouGou();
                // Resetting to zero discards any time past 2700.
                NPCShouGouTime = 0;
                // The board is redrawn only when no entry is still open, including the one the NPC
                // just took.
                if (CheckShouGouRefre())
                {
                    RefreShouGou();
                }
            }
            // Fires only once the sum exceeds 36000; an exact 36000 waits for the next call.
            Timer_Refre_Cul += timer;
            //600分钟自动刷新
            if (Timer_Refre_Cul > 600 * 60)
            {
                Timer_Refre_Cul = 0;
                RefreSell();
            }
        }
        private void CheckNPCAutoShouGou()
        {
            // Only entries not yet taken are candidates; with none open, nothing happens.
            var temp = GetShouGouList().FindAll(a => a.Have_Out == false);
            if (temp.Count>0)
            {
                temp.GetRandomObjectInList().RecycleForNPC();
            }
        }
        public bool CheckShouGouRefre()
        {
            // Returns true only when all ten entries are taken. Reading through GetShouGouList
            // first fills any missing slots.
            foreach (var item in GetShouGouList())
            {
                if (!item.Have_Out)
                {
                    return false;
                }
            }

            return true;
        }
        public bool CheckSellRefre()
        {
            foreach (var item in GetSellList())
            {
                if (!item.Sell_Out)
                {
                    return false;
                }
            }

            return true;
        }

        public List<MingShang_Sell_Record> GetSellList()
        {
            // Slots must be added before RefreSell runs, because RefreSell reads through
            // GetSellList. With six slots present, that call returns without recursing.
            if (SellList.Count <6)
            {
                while (SellList.Count < 6)
                {
                    SellList.Add(new MingShang_Sell_Record());
            }

                RefreSell();
            }

            return SellList;
        }
        public List<MingShang_ShouGouRecord> GetShouGouList()
        {
            if (ShouGouList.Count < 10)
            {
                while (ShouGouList.Count < 10)
                {
                    ShouGouList.Add(new MingShang_ShouGouRecord());
                }

                RefreShouGou();
            }

            return ShouGouList;
        }

        public void RefreSell()
        {
            //检测锁住的道具
            List<int> LockIndex = new List<int>();
            // Locked slots that are still unsold keep their item, so their keys leave the draw
            // pool and the same entry is not shown twice.
            foreach (var item in GetSellList())
            {
                if (item.Lock && !item.Sell_Out)
                {
                    LockIndex.Add(item.Sell_Index);
                }
            }
            //开始刷新道具,需要不能跟锁住的太过重复
            var newIndex = new List<int> (ConfigDataControllerCenter.Instance.MingShang_Sell_Dic.Keys);
            foreach (var item in LockIndex)
            {
                newIndex.Remove(item);
            }
            // Six keys are drawn and assigned by slot position, so the pool must yield at least
            // six. Locked slots ignore the key they are handed.
            var finallynewindex = newIndex.GetRandomObjectInList(6);



            for (int i = 0; i < GetSellList().Count; i++)
            {
                GetSellList()[i].RefreThis(finallynewindex[i]);
            }

        }
        public void RefreShouGou()
        {
            // All ten slots take a new key; the buy-back board has no locks.
            var newIndex = new List<int>(ConfigDataControllerCenter.Instance.MingShang_ShouGou_Dic.Keys).GetRandomObjectInList(10);



            // Orders the keys by each one's configured Prop_Price through OrderByMax before
            // assignment, so slot order follows price.
            newIndex.OrderByMax(a => ConfigDataControllerCenter.Instance.MingShang_ShouGou_Dic[a].Prop_Price);



            for (int i = 0; i < GetShouGouList().Count; i++)
            {
                GetShouGouList()[i].RefreThis(newIndex[i]);
            }
        }
    }
    [System.Serializable]
    public class MingShang_SellData
    {
        public int Sell_Index;
        public int Prop_ID;
        public int Prop_Price;
        /// <summary>
        /// Quantity per slot; newly created rows start at one.
        /// </summary>
        public int Prop_Nums = 1;
    }
    [System.Serializable]
    public class MingShang_Sell_Record
    {
        public int Sell_Index;
        public bool Sell_Out;
        public bool Lock;
        public MingShang_SellData GetData
        {
            get
            {
                // Looks the row up by Sell_Index, so a slot must have been given a key by
                // RefreThis before this is read.
                return ConfigDataControllerCenter.Instance.MingShang_Sell_Dic[Sell_Index];
            }
        }

        public void LockThis()
        {
            Lock = true;
        }
        public void Buy()
        {
            // Grants the configured quantity and deducts Prop_Price of prop 95; the slot is
            // unlocked after the sale.
            OverAllData_Controller.GameRecorder.ChangeProp(GetData.Prop_ID, GetData.Prop_Nums, true);
            OverAllData_Controller.GameRecorder.ChangeProp(95, GetData.Prop_Price, false);
            Sell_Out = true;
            Lock = false;
        }
        public void RefreThis(int ID)
        {
            // A locked, unsold slot keeps its item. Any other slot takes the new key and clears
            // both flags.
            if (Lock&&!Sell_Out)
            {
                return;
            }
            Sell_Index = ID; Lock = false; Sell_Out = false;
        }
    }

    [System.Serializable]
    public class MingShang_ShouGouData
    {
        public int Sell_Index;
        public int Prop_ID;
        public int Prop_Price;
        public int Prop_Nums = 1;
    }
    [System.Serializable]
    public class MingShang_ShouGouRecord
    {
        public int ShouGou_Index;
        public bool Have_Out;
        public MingShang_ShouGouData GetData
        {
            get
            {
                return ConfigDataControllerCenter.Instance.MingShang_ShouGou_Dic[ShouGou_Index];
            }
        }

        public bool Enough()
        {
            if (Have_Out)
            {
                return false;
            }
            // A taken entry never counts as enough. Otherwise the player must hold at least
            // Prop_Nums of the item.
            return OverAllData_Controller.GameRecorder.GetPropNums(GetData.Prop_ID) >= GetData.Prop_Nums;
        }
        public PropRecorder Recycle()
        {
            // Takes the items and pays Prop_Price of prop 95, then returns the payment so the
            // caller can display it.
            Have_Out = true;
            OverAllData_Controller.GameRecorder.ChangeProp(GetData.Prop_ID, GetData.Prop_Nums, false);
            OverAllData_Controller.GameRecorder.ChangeProp(95, GetData.Prop_Price, true);

            return new PropRecorder(95, GetData.Prop_Price);
        }
        public void RecycleForNPC()
        {
            Have_Out = true;
            // Picks a random character other than ID 1 and raises its ChengZhangSudu by 300; the
            // player receives nothing.
            var index = new List<int> (OverAllData_Controller.Cha_Dic.Keys);
            index.Remove(1);
            OverAllData_Controller.Cha_Dic[index.GetRandomObjectInList()].ChengZhangSudu += 300;
        }
        public void RefreThis(int Index)
        {
            ShouGou_Index = Index; Have_Out = false;
        }

    }
}
