/*
 * Runs a simulated market for prop 94 in which NPC characters and the player list stacks at a
 * price. The constructor and Refresh keep NPC-held stock at 50 units or more through AutoGet.
 * Before that, AutoSell has NPCs buy cheap listings while stock is above 20. GetMaxCount removes
 * emptied listings before counting, so every count also cleans the list. Seller ID 1 marks the
 * player's own listings. These are left out of the stock count and the price cut, and their sales
 * pay the player by mail through DianKaSell_Record.Sell.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem.Refine;

namespace SyviTec.KeJinSystem
{
    [System.Serializable]
    public class DianKaSellManager
    {
        public List<DianKaSell_Record> dianKaSell_Records;
        /// <summary>
        /// Reference price of one unit. Generated listings fall within ±10% of it, and AutoSell
        /// drops NPC listings above 120% of it.
        /// </summary>
        public static long Price_True = 1000000;
        public long Price;

        public DianKaSellManager()
        {
            dianKaSell_Records = new List<DianKaSell_Record>();

            Price = 1000000;
            // A new market starts with at least 50 NPC-held units.
            AutoGet();
        }

        private void Initail()
        {
            //开局随机初始化典卡
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                // ID 1 is the seller ID the player's listings use, so it gets no random starting
                // stock.
                if (item.ID == 1)
                {
                    continue;
                }
                // Range(1, 101) yields 1–100, so each other character lists with a 32% chance.
                if (UnityEngine.Random.Range(1, 101) < 33)
                {
                    dianKaSell_Records.Add(new DianKaSell_Record(94, GetRandomCount(), GetDefaultPrice(), item.ID));
                }
            }
        }

        /// <summary>
        /// 获取随机出售数量
        /// </summary>
        /// <returns></returns>
        public long GetRandomCount()
        {
            // The int overload excludes the upper bound, giving 1 to 10 units.
            return UnityEngine.Random.Range(1, 11);
        }

        /// <summary>
        /// 获取默认价格
        /// </summary>
        /// <returns></returns>
        public long GetDefaultPrice()
        {
            // Scales the reference by 0.9–1.1, then integer-divides by 10000 and multiplies back,
            // which truncates to a multiple of 10000. A factor of 1.0537 gives 1053700, then
            // 1050000.
            return (long)((double)Price_True * UnityEngine.Random.Range(0.9f, 1.1f)) / 10000 * 10000;
        }

        public void Refresh()
        {
            AutoSell();
            //每刷新一次就周转一下，让系统内典卡木串
            AutoGet();
        }//每次刷新典卡购买界面的时候自动刷新
        private void AutoSell()
        {
            //先踢掉那些超过价格20%的典卡
            dianKaSell_Records.RemoveAll(a => a.Sell_ChaID != 1 && (a.Price > Price_True * 1.2));

            var temp = GetMaxCount();
            //按价格排序
            dianKaSell_Records.OrderByMax(a => a.Price);
            // Each pass re-counts through GetMaxCount, which also removes a listing that Sell just
            // emptied, so index 0 moves on to the next listing.
            for (var MaxCount = GetMaxCount(); MaxCount > 20; MaxCount = GetMaxCount())
            {
                if (dianKaSell_Records.Count <= 0)
                {
                    break;
                }
                // Stops once the first listing costs 1,150,000 or more, so listings between 115%
                // and 120% stay in stock.
                if (dianKaSell_Records[0].Price >= Price_True * 1.15)
                {
                    break;
                }
                //角色购买第一个，并且第一个数量减少一个
                dianKaSell_Records[0].Sell(0);
            }
        }//尽可能购买便宜的典卡，为了防止价格吃满的典卡缺货，所以保留价格峰值在15%以下，防止市场缺货
        private void AutoGet()
        {
            long MaxCount = GetMaxCount();

            var temp = new List<Character_NPC>(OverAllData_Controller.Cha_Dic.Values);
            temp.RemoveAll(a => a.ID == 1);

            if (temp.Count>0)
            {
                // Each added listing has 1–10 units, so the total can end anywhere from 50 to 59.
                // At 44, for example, a listing of 8 stops the loop at 52.
                for (; MaxCount < 50; MaxCount = GetMaxCount())
                {
                    //随机角色上架典卡
                    dianKaSell_Records.Add(new DianKaSell_Record(94, GetRandomCount(), GetDefaultPrice(), FrameWorkHelper.ToolClass.GetRandomObjectInList(temp).ID));
                }
            }
            else
            {
                while (MaxCount < 50)
                {
                    // With no NPC besides ID 1, each listing gets a random seller ID from 2 to 28,
                    // which need not exist in Cha_Dic.
                    dianKaSell_Records.Add(new DianKaSell_Record(94, GetRandomCount(), GetDefaultPrice(), UnityEngine.Random.Range(2, 29)));
                    MaxCount = GetMaxCount();
                }
            }
        }//向市场添加典卡
        private long GetMaxCount()//获取市场典卡数量
        {
            long count = 0;
            Refre();
            foreach (var item in dianKaSell_Records)
            {
                if (item.Sell_ChaID != 1)
                {
                    count += item.Nums;
                }
            }
            return count;
        }
        private void Refre()
        {
            dianKaSell_Records.RemoveAll(a => a.Nums <= 0);
        }
        /// <summary>
        /// Takes SellCount units of prop 94 from the player and lists them under seller 1 at
        /// SellPrice.
        /// </summary>
        public void AddPlayerSell(Int64 SellPrice, Int64 SellCount)//玩家添加典卡
        {
            //玩家减少典卡
            OverAllData_Controller.GameRecorder.ChangeProp(94, SellCount, false);
            //市场添加典卡
            dianKaSell_Records.Add(new DianKaSell_Record(94, SellCount, SellPrice, 1));
        }
        public List<DianKaSell_Record> GetRecord()
        {
            Refre();
            dianKaSell_Records.OrderByMax(a => a.Price);
            // Returns the manager's own list, not a copy, so changes by the caller alter the
            // market.
            return dianKaSell_Records;
        }
    }


    [Serializable]
    public class DianKaSell_Record
    {
        public int PropID;
        public Int64 Nums;
        public Int64 Price;
        public int Sell_ChaID;

        public DianKaSell_Record()
        {

        }

        public DianKaSell_Record(int DK_ID, Int64 DK_Num, Int64 DK_Price, int Cha_ID)
        {
            PropID = DK_ID;
            Nums = DK_Num;
            Price = DK_Price;
            Sell_ChaID = Cha_ID;
        }

        /// <summary>
        /// 大家购买典卡
        /// </summary>
        /// <param name="BuyerID">0是角色，1是玩家</param>
        public void Sell(int BuyerID)
        {
            Nums -= 1;
            // A player buyer pays Price in prop 80 and receives one prop 94. An NPC buyer pays
            // nothing here but raises the seller's ChengZhangSudu by 250 when that seller exists
            // in Cha_Dic.
            if (BuyerID == 1)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(80, Price, false);//玩家扣金钱
                OverAllData_Controller.GameRecorder.ChangeProp(94, 1, true);//玩家加典卡
            }
            else
            {
                if (OverAllData_Controller.Cha_Dic.ContainsKey(Sell_ChaID))
                {
                    OverAllData_Controller.Cha_Dic[Sell_ChaID].ChengZhangSudu += 250;//典卡出售成长速度增加
                }
            }

            if (Sell_ChaID == 1)
            {
                // The player seller is paid 97% by mail, multiplying before dividing to keep
                // precision: 1,050,000 yields 1,018,500.
                Int64 realmoney = Price * 97 / 100;

                OverAllData_Controller.GameRecorder.YouJianManager.AddJingJiBattleRecord(new YouJianSystem.YouJianData_Record(6, 9, 0, new PropRecorder(80, realmoney)));
            }
        }

        /// <summary>
        /// 典卡被玩家购买时
        /// </summary>
        public void GetBack()
        {
            // Takes one unit off the listing and gives it to the player with no money charged.
            Nums -= 1;
            OverAllData_Controller.GameRecorder.ChangeProp(94, 1, true);
        }
    }
}
