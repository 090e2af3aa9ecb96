// Store, lottery, tasks, mail, codes, card market, VIP, treasure hunt and merchant,
// played from the host on the shipped data.
using System.Linq;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.YouJianSystem;
using FrameWorkHelper;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Unlike the challenge tests, each test starts its own game through NewGame, so it can change
    /// player settings before the game begins. The helpers re-read the recorder on each access and
    /// return counts as long, so the asserts compare like types.
    /// </summary>
    public class EconomyTests : Play
    {
        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static long Has(int id) => (long)GR.GetPropNums(id);
        static long Money => (long)GR.GetAssetValue(AssetType.Money);
        /// <summary>
        /// Reads the label text without checking that the tips panel is shown, unlike Tipped in the
        /// challenge tests.
        /// </summary>
        static string Tip => Find("UIOverAllTipsPanel/Content").GetComponent<UILabel>().text;

        /// <summary>
        /// Same start as the challenge tests' constructor (slot 0, name "Hero", 3 seconds), then
        /// the given steps.
        /// </summary>
        void NewGame(params string[] then)
        {
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput Hero", "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 3");
            Run(then);
        }

        /// <summary>
        /// Changes money by its difference from the current value: holding 5000, SetMoney(0)
        /// changes it by -5000; from 0, SetMoney(1999) by +1999.
        /// </summary>
        static void SetMoney(long v) => GR.ChangeAssset(AssetType.Money, v - Money);

        [Fact]
        public void StoreSellsACountForItsPriceAndADiscountOfferOnce()
        {
            // Tab 5 of the store, then the buy button of the row named UIFrame_BuyProp(Clone),
            // which opens the count dialog for prop 81 at 500 each.
            NewGame("key D", "click UIPanel_MainFunction/ShangDian", "click UIPanel_Store/PropTypeChooses_MTF/5",
                "click UIPanel_Store/BuyProp_MTF/UIFrame_BuyProp(Clone)/BuyButton");
            long money = Money;
            // Three at 500 takes 1500 off the money, and the Task_Cost_MoneyCount mark reads the
            // same 1500.
            Run("type UIPanel_BuyProp/UIBlock_ChooseNums/UIInput 3", "click UIPanel_BuyProp/SureButton");
            Assert.Equal(3, Has(81));
            Assert.Equal(money - 3 * 500, Money);
            Assert.Equal(1500, GR.Mark_Manger.GetMakeCount(Mark_Enum.Task_Cost_MoneyCount));

            var offer = GR.store_ZheKou_RecordsList[0];
            long had = Has(offer.PropRecorder.PropID);
            money = Money;
            // The offer sells once: it is marked sold, charges its Value, adds at least its count
            // of the prop and hides its button.
            Run("click UIPanel_Store/ZheKou_MTF/0/SureButton");
            Assert.True(offer.Sell);
            Assert.Equal(money - offer.Value, Money);
            Assert.True(Has(offer.PropRecorder.PropID) >= had + offer.PropRecorder.Nums);
            Assert.False(Shown("UIPanel_Store/ZheKou_MTF/0/SureButton"));

            // A shorter tab hides the rows the longer one left; the longer one shows them again.
            int Rows() => Find("UIPanel_Store/BuyProp_MTF").transform.Cast<UnityEngine.Transform>().Count(t => t.gameObject.activeSelf);
            // Rows counts only active rows, and each count must equal the length of that tab's
            // StoreProp id list.
            Run("click UIPanel_Store/PropTypeChooses_MTF/0");
            Assert.Equal(PropHelper.StoreProp[Prop_Type.All].PropId.Count, Rows());
            Run("click UIPanel_Store/PropTypeChooses_MTF/1");
            Assert.Equal(PropHelper.StoreProp[Prop_Type.Mat].PropId.Count, Rows());
            Run("click UIPanel_Store/PropTypeChooses_MTF/0");
            Assert.Equal(PropHelper.StoreProp[Prop_Type.All].PropId.Count, Rows());
        }

        [Fact]
        public void StoreRefusesWhatMoneyCannotPayAndCapsTheCountAtWhatItCan()
        {
            NewGame("click UIPanel_MainFunction/ShangDian", "click UIPanel_Store/PropTypeChooses_MTF/5");
            // With no money the dialog never opens, the tip is Tips_20 and the discount offer
            // stays unsold.
            SetMoney(0);
            Run("click UIPanel_Store/BuyProp_MTF/UIFrame_BuyProp(Clone)/BuyButton");
            Assert.False(Shown("UIPanel_BuyProp"));
            Assert.Equal(TextHelper.GetTureText("Tips_20"), Tip);
            Run("click UIPanel_Store/ZheKou_MTF/0/SureButton");
            Assert.False(GR.store_ZheKou_RecordsList[0].Sell);

            // "Not enough" elsewhere in the game goes through CheckPropAndBuy: a tip without money, the buy dialog with it.
            PropHelper.CheckPropAndBuy(81);
            Assert.False(Shown("UIPanel_BuyProp"));
            Assert.Equal(string.Format(TextHelper.GetTureText("Tips_43"), OverAllData_Controller.GetProp(81).PropName), Tip);
            // Trace: 10 are asked for at 500 each, but 1999 pays for 3 (1500) and not 4 (2000), so
            // 3 are bought and 499 is left.
            SetMoney(1999);
            PropHelper.CheckPropAndBuy(81);
            Run("type UIPanel_BuyProp/UIBlock_ChooseNums/UIInput 10", "click UIPanel_BuyProp/SureButton");
            Assert.Equal(3, Has(81));
            Assert.Equal(499, Money);
        }

        [Fact]
        public void LotteryDrawsSpendTicketsAndGrantPrizesWithOrWithoutTheWheel()
        {
            NewGame();
            // Sixteen tickets (prop 10) cover the single draw and the ten-draw; the skip toggle is
            // off in a new game.
            GR.ChangeProp(10, 16);
            Assert.False(OverAllData_Controller.PlayerSetting_OnGame.TiaoGuoChouJiangAnim);
            long tickets = Has(10);
            var pool = CharacterHelper.ChouJiangDIc[GR.Cur_JiangChiIndex].JiangChi;
            var before = pool.Select(d => Has(d.Prop_ID)).ToArray();
            // A prize is counted as each pool entry's gain divided by its Prop_Nums, summed over
            // the pool, so pool props arriving any other way would be counted too.
            long Prizes() => pool.Select((d, i) => (Has(d.Prop_ID) - before[i]) / d.Prop_Nums).Sum();

            // The single draw takes its ticket at once, but the prize panel shows only after the
            // wheel, which the 14-second wait covers.
            Run("click UIPanel_MainFunction/ChouJiang", "click UIPanel_ChouJiang/One_Draw");
            Assert.Equal(tickets - 1, Has(10));
            Assert.False(Shown("UIPanel_ShowGetProp"));
            Run("wait 14");
            Assert.True(Shown("UIPanel_ShowGetProp"));
            Assert.Equal(1, Prizes());

            // With the skip toggle on, the ten-draw takes 10 tickets and grants its prizes at
            // once, making 11 in all.
            Run("click UIPanel_ChouJiang/TiaoGuoDongHua", "click UIPanel_ChouJiang/Ten_Draw");
            Assert.True(OverAllData_Controller.PlayerSetting_OnGame.TiaoGuoChouJiangAnim);
            Assert.Equal(tickets - 11, Has(10));
            Assert.Equal(11, Prizes());
            Assert.Equal(11, GR.ChouJiangCount);
        }

        [Fact]
        public void LotteryRefusesTooFewTicketsDrawsTheLargestTierHeldAndRefreshesItsPoolForOneCloud()
        {
            NewGame("click UIPanel_MainFunction/ChouJiang");
            // After this call, with the held count and false, the draw is refused with Tips_21 and
            // nothing is counted.
            GR.ChangeProp(10, Has(10), false);
            Run("click UIPanel_ChouJiang/One_Draw");
            Assert.Equal(TextHelper.GetTureText("Tips_21"), Tip);
            Assert.Equal(0, GR.ChouJiangCount);

            // Trace: with 150 tickets the ten-draw button draws the largest tier held, 100,
            // leaving 50.
            GR.ChangeProp(10, 150);
            Run("click UIPanel_ChouJiang/TiaoGuoDongHua", "wait 0.2", "click UIPanel_ChouJiang/Ten_Draw");
            Assert.Equal(50, Has(10));
            Assert.Equal(100, GR.ChouJiangCount);

            int pool = GR.Cur_JiangChiIndex;
            GR.ChangeProp(157, 2);
            // One of the two prop 157 swaps the pool for another; the percent view then lists one
            // row per entry of the new pool.
            Run("wait 0.1", "click UIPanel_ChouJiang/YunCaiButton");
            Assert.Equal(1, Has(157));
            Assert.NotEqual(pool, GR.Cur_JiangChiIndex);
            Run("click UIPanel_ChouJiang/SeePercent_Button");
            Assert.Equal(CharacterHelper.ChouJiangDIc[GR.Cur_JiangChiIndex].JiangChi.Count, Find("UIBlock_ShowPropPercent/DropPercent_MTF").transform.childCount);
        }

        [Fact]
        public void TasksClaimOneThenItsNextFilterAndClaimAllHandingInMaterials()
        {
            // Claiming the first task pays 100 of prop 95, drops task 1 and adds the task named as
            // its TaskNext.
            NewGame("click UIPanel_MainFunction/Task");
            long yuanBao = Has(95);
            Assert.Equal("初出茅庐", Find("UIPanel_Task/Grid/TaskFrame(Clone)/Task_Name").GetComponent<UILabel>().text);
            Run("click UIPanel_Task/Grid/TaskFrame(Clone)/LingQu");
            Assert.Equal(yuanBao + 100, Has(95));
            Assert.DoesNotContain(GR.tasksList, t => t.TaskID == 1);
            Assert.Contains(GR.tasksList, t => t.TaskID == OverAllData_Controller.Task_Dic[1].TaskNext);

            Run("click UIPanel_Task/AllFinishButton");
            Assert.Equal(TextHelper.GetTureText("Tips_40"), Tip);
            // With 100 of prop 1, tab 3 shows only the DuiHuan tasks; claim all with its confirm
            // hands some of prop 1 in and pays 20 more of prop 95.
            GR.ChangeProp(1, 100);
            Run("click UIPanel_Task/Type_MTF/3");
            Assert.Equal(GR.GetTask().Count(t => t.GetData.taskType == SyviTec.TaskSystem.TaskType.Task_DuiHuan),
                Find("UIPanel_Task/Grid").transform.Cast<UnityEngine.Transform>().Count(c => c.gameObject.activeSelf));
            Run("click UIPanel_Task/AllFinishButton", "click UIPanel_Task/TipsFrame/Sure_AllFinishButton");
            Assert.True(Shown("UIPanel_ShowGetProp"));
            Assert.True(Has(1) < 100);
            Assert.Equal(yuanBao + 120, Has(95));
        }

        [Fact]
        public void ClaimAllLeavesTheRecycleTasksWhileTheirSettingIsOn()
        {
            // With DonGetHuiShouTask on, the first claim all pays nothing before its confirm;
            // ticking DonShowTips and confirming pays rewards but keeps prop 1 and leaves four
            // HuiShou tasks unfinished.
            NewGame("key C", "key G", "click UIPanel_MainFunction/Task", "click UIPanel_Task/DonGetHuiShouTask");
            long iron = Has(1), yuanBao = Has(95);
            Run("click UIPanel_Task/AllFinishButton");
            Assert.Equal(yuanBao, Has(95));
            Run("click UIPanel_Task/TipsFrame/DonShowTips", "click UIPanel_Task/TipsFrame/Sure_AllFinishButton");
            Assert.Equal(iron, Has(1));
            Assert.True(Has(95) > yuanBao);
            Assert.Equal(4, GR.GetTask().Count(t => t.GetData.Task_Detail == SyviTec.TaskSystem.Task_Detail.HuiShou && !t.Finish));

            // With the setting off, the next claim all hands prop 1 in with no further click.
            Run("click UIPanel_Task/DonGetHuiShouTask", "click UIPanel_Task/AllFinishButton");
            Assert.True(Has(1) < iron);
        }

        [Fact]
        public void MailTakeDeleteTakeAllAndDeleteTaken()
        {
            // A new game holds one mail of 200 of prop 95; taking it marks it taken, and deleting
            // it empties the list without paying twice.
            NewGame("click UIPanel_MainFunction/YouJian");
            var mails = GR.YouJianManager.YouJianList;
            Assert.Single(mails);
            long yuanBao = Has(95);
            Run("click UIPanel_YouJian/UIBlock_YouJianShow/GetButton");
            Assert.True(mails[0].HadGet);
            Assert.Equal(yuanBao + 200, Has(95));
            Run("click UIPanel_YouJian/UIBlock_YouJianShow/DelectButton");
            Assert.Empty(mails);
            Assert.Equal(yuanBao + 200, Has(95));

            // The welcome mail comes once; take all takes every untaken mail, delete taken keeps the rest.
            GR.YouJianManager.AddJingJiBattleRecord(new YouJianData_Record(6, 9, 0, new PropRecorder(95, 7)));
            GR.YouJianManager.AddJingJiBattleRecord(new YouJianData_Record(6, 9, 0, new PropRecorder(95, 5)));
            Run("click UIPanel_MainFunction/YouJian", "click UIPanel_YouJian/GetAll");
            Assert.Equal(2, mails.Count);
            Assert.Equal(yuanBao + 212, Has(95));
            GR.YouJianManager.AddJingJiBattleRecord(new YouJianData_Record(6, 9, 0, new PropRecorder(95, 1)));
            Run("click UIPanel_YouJian/DelectAllGet");
            Assert.False(Assert.Single(mails).HadGet);
        }

        [Fact]
        public void ACodeGrantsItsPropsOnceAnUnknownOneIsRefusedAndAnotherSavesCodesAreRedeemedAtOnce()
        {
            // The code is stored in the player settings before the game starts; the AutoButton
            // redeems it for 500 of prop 95 and then hides.
            OverAllData_Controller.PlayerSetting_OnGame.AddDuiHuanMa("SYVITEC2024");
            NewGame("click UIPanel_MainFunction/DuiHuan", "type UIPanelDUIHuanMa/UIInput nope", "click UIPanelDUIHuanMa/SureButton");
            Assert.Equal(TextHelper.GetTureText("Tips_32"), Tip);
            long yuanBao = Has(95);
            Run("click UIPanelDUIHuanMa/AutoButton");
            Assert.Equal(yuanBao + 500, Has(95));
            Assert.False(Shown("UIPanelDUIHuanMa/AutoButton"));
            // The same code in lower case with a trailing space is refused with Tips_31, not the
            // Tips_32 of an unknown code, and pays nothing.
            Run("type UIPanelDUIHuanMa/UIInput syvitec2024 ", "click UIPanelDUIHuanMa/SureButton");
            Assert.Equal(TextHelper.GetTureText("Tips_31"), Tip);
            Assert.Equal(yuanBao + 500, Has(95));
        }

        [Fact]
        public void ATypedCodeGrantsItsPropsAndIsRemembered()
        {
            NewGame("click UIPanel_MainFunction/DuiHuan", "type UIPanelDUIHuanMa/UIInput SYVITEC2024");
            long yuanBao = Has(95), tickets = Has(10), money = Money;
            // Redeeming pays 500 of prop 95, 10 tickets and 5000 money; the recorder marks it used
            // and the settings keep it in lower case.
            Run("click UIPanelDUIHuanMa/SureButton");
            Assert.Equal(new[] { yuanBao + 500, tickets + 10, money + 5000 }, new[] { Has(95), Has(10), Money });
            Assert.True(GR.DuiHuanMaHadUse("SYVITEC2024"));
            Assert.Contains("syvitec2024", OverAllData_Controller.PlayerSetting_OnGame.GetDuiHuanma());
        }
        [Fact]
        public void CardMarketBuysListsWithdrawsAndOpensCardsIntoYuanBao()
        {
            NewGame("key G", "key D", "click UIPanel_MainFunction/DianKa");
            const string row = "UIPanel_DianKa_SellBuy/UIBlockDianKaBuy/DianKaGrid/DianKaFrame(Clone)/";
            var cheapest = GR.GetDianKaManger().GetRecord()[0];
            long money = Money, left = cheapest.Nums;
            // Buying from the first row gives one of prop 94, charges that record's Price and
            // lowers its Nums by one.
            Run("click " + row + "BuyButton");
            Assert.Equal(new[] { 1, money - cheapest.Price, left - 1 }, new[] { Has(94), Money, cheapest.Nums });

            // Listing at 500000 takes the card and makes the player's own record (Sell_ChaID 1,
            // count 1) the first; GetBack returns the card and removes that record.
            Run("click UIPanel_DianKa_SellBuy/Sell_Button", "type UIPanel_DianKa_SellBuy/UIBlock_JiShouDianKa/Price 500000",
                "click UIPanel_DianKa_SellBuy/UIBlock_JiShouDianKa/SellButton", "click UIPanel_DianKa_SellBuy/Buy_Button");
            var mine = GR.GetDianKaManger().GetRecord()[0];
            Assert.Equal((0L, 1, 500000L, 1L), (Has(94), mine.Sell_ChaID, mine.Price, mine.Nums));
            Run("click " + row + "GetBack");
            Assert.Equal(1, Has(94));
            Assert.DoesNotContain(mine, GR.GetDianKaManger().GetRecord());

            // Using a card from the inventory opens a dialog whose confirm turns it into 150 of
            // prop 95.
            OverAllData_Controller.GetProp(94).UseInDaily(OverAllData_Controller.Cha_Dic[1]);
            long yuanBao = Has(95);
            Run("click UIBlockOpenDianKa/SureButton");
            Assert.Equal((0L, yuanBao + 150), (Has(94), Has(95)));
        }

        [Fact]
        public void CardMarketNeedsLevel100AndTheMoneyAndPaysA97PercentShareByMailWhenSomeoneBuysYours()
        {
            NewGame("click UIPanel_MainFunction/DianKa");
            // Below level 100 the market stays closed with UI_362 filled with 100; after key G a
            // buy with no money gives UI_318.
            Assert.False(Shown("UIPanel_DianKa_SellBuy"));
            Assert.Equal(string.Format(TextHelper.GetTureText("UI_362"), 100), Tip);
            SetMoney(0);
            Run("key G", "click UIPanel_MainFunction/DianKa", "click UIPanel_DianKa_SellBuy/UIBlockDianKaBuy/DianKaGrid/DianKaFrame(Clone)/BuyButton");
            Assert.Equal(TextHelper.GetTureText("UI_318"), Tip);
            Assert.Equal(0, Has(94));

            GR.ChangeProp(94, 2);
            // Listing 1000000 for 2 cards takes both; when Sell(0) buys it the seller is mailed 97
            // percent, 1000000 × 0.97 = 970000.
            GR.GetDianKaManger().AddPlayerSell(1000000, 2);
            var mine = GR.GetDianKaManger().GetRecord().Single(r => r.Sell_ChaID == 1);
            mine.Sell(0);
            Assert.Equal(0, Has(94));
            Assert.Equal(970000, GR.YouJianManager.YouJianList[0].Prop[0].Nums);
        }

        [Fact]
        public void VipRisesForYuanBaoOnceOrWhileCtrlIsHeldAndNotWithoutIt()
        {
            NewGame("click UIPanel_MainFunction/VIP", "click UIBlockVIPShow/Sure");
            Assert.Equal(TextHelper.GetTureText("UI_364"), Tip);
            Assert.Equal(0, GR.VIPLv);
            // Brings prop 95 to exactly 1000, whatever the new game held.
            GR.ChangeProp(95, 1000 - Has(95));
            Run("click UIPanel_MainFunction/VIP", "click UIBlockVIPShow/Sure");
            Assert.Equal((1, 1000 - 68L), (GR.VIPLv, Has(95)));
            Assert.Equal("VIP1", Find("UIBlockVIPShow/VIP").GetComponent<UILabel>().text);
            // Holding LeftControl keeps buying levels while affordable: 68 + 128 + 188 + 248 + 308
            // = 940 reaches VIP5 and leaves 60.
            Run("hold LeftControl", "click UIBlockVIPShow/Sure", "release LeftControl");
            Assert.Equal((5, 1000 - 68 - 128 - 188 - 248 - 308L), (GR.VIPLv, Has(95)));
        }

        [Fact]
        public void TreasureHuntOpensTilesForStaminaFindsTheBigPrizeGoesDownAFloorAndTakesAll()
        {
            // After five presses of G, tile 2 opens for one stamina.
            NewGame("key G", "key G", "key G", "key G", "key G", "click UIPanel_MainFunction/XunBao");
            var hunt = GR.GetXunBaoManager();
            int stamina = hunt.Cur_TuLi;
            Run("click UIPanel_XunBao/XunBaoLoCation_MTF/2/CanOpen_Tag", "wait 2");
            Assert.Equal(stamina - 1, hunt.Cur_TuLi);
            Assert.Contains(2, hunt.OpenBlock);

            // Three of prop 161 go straight into the found list; 15 seconds of auto search with
            // its confirm must reach floor 2 and find at least 100 of prop 95, and take all must
            // move every found prop, the added 3 too, to the inventory.
            hunt.GetProp.Add(new PropRecorder(161, 3));
            Run("click UIPanel_XunBao/AutoSearch", "wait 15", "click UIOverAllAttentionPanel/SureButton");
            Assert.Equal(2, hunt.Cur_CengShu_Index);
            Assert.Contains(hunt.GetProp, p => p.PropID == 95 && p.Nums >= 100);
            long yuanBao = Has(95);
            Run("click UIPanel_XunBao/AllGetButton");
            Assert.Empty(hunt.GetProp);
            Assert.True(Has(95) >= yuanBao + 100);
            Assert.Equal(3, Has(161));
        }

        [Fact]
        public void TreasureTilesOpenOnlyNextToAnOpenOneAndForStaminaOfTheFloor()
        {
            NewGame("key G", "key G", "key G", "key G", "key G", "click UIPanel_MainFunction/XunBao");
            var hunt = GR.GetXunBaoManager();
            Assert.False(Shown("UIPanel_XunBao/XunBaoLoCation_MTF/3/CanOpen_Tag"));
            Assert.True(Shown("UIPanel_XunBao/XunBaoLoCation_MTF/3/CantOpen_Tag"));
            hunt.Cur_TuLi = 0;
            // With no stamina, clicking tile 2 gives UI_371 filled with 1 and leaves the tile
            // closed.
            Run("click UIPanel_XunBao/XunBaoLoCation_MTF/2/CanOpen_Tag", "wait 1");
            Assert.Equal(string.Format(TextHelper.GetTureText("UI_371"), 1), Tip);
            Assert.DoesNotContain(2, hunt.OpenBlock);
        }

        [Fact]
        public void MerchantSellsLocksHandsInRefreshesForYuanBaoAndAutoBuysTheChosen()
        {
            NewGame("key G", "key G", "key G", "key G", "key G", "key G", "key G", "key G", "key G", "key G", "click UIPanel_MainFunction/MingShang");
            var shop = GR.GetMingShangManger();
            // 100000 of prop 95 covers every purchase after the ten presses of G.
            GR.ChangeProp(95, 100000);
            var good = shop.GetSellList()[0].GetData;
            long yuanBao = Has(95), had = Has(good.Prop_ID);
            Run("click UIPanel_MingShang/MTF_Sell/0/Icon", "click UIPanel_MingShang/Buy_Panel_GO/SureButton");
            Assert.True(shop.GetSellList()[0].Sell_Out);
            Assert.Equal((yuanBao - good.Prop_Price, had + good.Prop_Nums), (Has(95), Has(good.Prop_ID)));

            // Locking slot 1 keeps its Sell_Index through a refresh, which costs 1000 of prop 95
            // once confirmed and restocks slot 0.
            Run("click UIPanel_MingShang/MTF_Sell/1/Icon", "click UIPanel_MingShang/Buy_Panel_GO/LockButton");
            int locked = shop.GetSellList()[1].Sell_Index;
            yuanBao = Has(95);
            Run("click UIPanel_MingShang/RefreshSell_BT", "click UIOverAllAttentionPanel/SureButton");
            Assert.Equal(yuanBao - 1000, Has(95));
            Assert.Equal(locked, shop.GetSellList()[1].Sell_Index);
            Assert.False(shop.GetSellList()[0].Sell_Out);

            var ask = shop.GetShouGouList()[0].GetData;
            // Holding what the first request asks lets one-click hand-in fill it and pay its
            // price; refreshing the requests spends the one prop 161 given and reopens that slot.
            GR.ChangeProp(ask.Prop_ID, ask.Prop_Nums);
            yuanBao = Has(95);
            Run("click UIPanel_MingShang/YiJianHuiShou_BT");
            Assert.True(shop.GetShouGouList()[0].Have_Out);
            Assert.Equal(yuanBao + ask.Prop_Price, Has(95));
            GR.ChangeProp(161, 1);
            Run("click UIPanel_MingShang/RefreShouGOu_bt");
            Assert.Equal(0, Has(161));
            Assert.False(shop.GetShouGouList()[0].Have_Out);

            // Buying the whole list rolls it over.
            long all = shop.GetSellList().Sum(s => s.GetData.Prop_Price);
            yuanBao = Has(95);
            // With every good chosen, one-click buying spends the sum of all their prices.
            Run("click UIPanel_MingShang/YiJianGouMai_Seeting", "click UIPanel_MingShang/Setting_Buy_Panel/AllChoose", "click UIPanel_MingShang/YiJianGouMai");
            Assert.Equal(yuanBao - all, Has(95));
            Assert.DoesNotContain(shop.GetSellList(), s => s.Sell_Out);
        }

        [Fact]
        public void MerchantRefusesWithoutYuanBaoOrARequestScrollAndTheAutoBuyerKeepsItsReserve()
        {
            // Without prop 95 a buy gives UI_364 and the slot stays unsold; the sell refresh gives
            // UI_448, and the request refresh, with no prop 161, UI_450.
            NewGame("key G", "key G", "key G", "key G", "key G", "key G", "key G", "key G", "key G", "key G", "click UIPanel_MainFunction/MingShang",
                "click UIPanel_MingShang/MTF_Sell/0/Icon", "click UIPanel_MingShang/Buy_Panel_GO/SureButton");
            var shop = GR.GetMingShangManger();
            Assert.Equal(TextHelper.GetTureText("UI_364"), Tip);
            Assert.False(shop.GetSellList()[0].Sell_Out);
            Run("click UIPanel_MingShang/RefreshSell_BT");
            Assert.Equal(TextHelper.GetTureText("UI_448"), Tip);
            Run("click UIPanel_MingShang/RefreShouGOu_bt");
            Assert.Equal(TextHelper.GetTureText("UI_450"), Tip);

            // The auto-buyer buys the chosen goods and pays 1000 a refresh while over 100000.
            shop.GetAutoBuy().Add(84);
            // Trace: from 104000, buying prop 84 and refreshing for 1000 while over 100000 must
            // end between 99000 and 99999 with at least 5 of prop 84, and the buyer stops by
            // itself, hiding its stop button.
            GR.ChangeProp(95, 104000);
            Run("click UIPanel_MingShang/AutoBuy", "click UIPanel_AutoBuy/Start", "wait 2");
            Assert.InRange(Has(95), 99000, 99999);
            Assert.True(Has(84) >= 5);
            Assert.False(Shown("UIPanel_AutoBuy/STop"));
        }

        [Fact]
        public void TheAutoBuyButtonBuysTheChosenGoodsUntilStopped()
        {
            // With nothing chosen, starting the auto-buyer spends nothing and it stops at once.
            NewGame("key P", "key C", "click UIPanel_MainFunction/MingShang", "click UIPanel_MingShang/AutoBuy");
            long yuanBao = Has(95);
            Run("click UIPanel_AutoBuy/Start", "wait 0.1");
            Assert.Equal(yuanBao, Has(95));
            Assert.False(Shown("UIPanel_AutoBuy/STop"));

            // Clicking rows #0 and #1 of the setting grid makes two chosen goods.
            Run("click UIPanel_MingShang/YiJianGouMai_Seeting", "click UIPanel_MingShang/Setting_Buy_Panel/BuyGrid/Object_Frame_Choose(Clone)#0",
                "click UIPanel_MingShang/Setting_Buy_Panel/BuyGrid/Object_Frame_Choose(Clone)#1");
            var chosen = GR.GetMingShangManger().GetAutoBuy().ToList();
            long goods = chosen.Sum(Has);
            // After a second it has spent prop 95 and gained goods; once stopped, two more seconds
            // spend nothing.
            Run("click UIPanel_AutoBuy/Start", "wait 1");
            Assert.Equal(2, chosen.Count);
            Assert.True(Has(95) < yuanBao && chosen.Sum(Has) > goods);
            Run("click UIPanel_AutoBuy/STop");
            yuanBao = Has(95);
            Run("wait 2");
            Assert.Equal(yuanBao, Has(95));
        }
    }
}
