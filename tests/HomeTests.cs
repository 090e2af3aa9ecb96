// The home panel, the bag and the equipment jobs, played through the host.
using System.Linq;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test plays the home screen through Run commands, then checks the counts in GameRecorder
    /// and the first character's stats and equipment manager. xUnit builds a new instance for every
    /// test, so the constructor gives each test its own fresh game.
    /// </summary>
    public class HomeTests : Play
    {
        const string Bag = "UIPanel_EquipAndObject/CangKuObjectGrid";
        const string Make = "UIPanel_MakeEquip";

        /// <summary>
        /// Uses the same new-game steps as BattleTests.NewGame, so each test starts on a new save
        /// in slot 0 named Hero.
        /// </summary>
        public HomeTests()
        {
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput Hero", "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 3");
            // The idle map battle stops, so that its drops (iron, stones, chests) leave the counts alone.
            FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.gameObject.SetActive(false);
        }

        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static Character_NPC P1 => OverAllData_Controller.Cha_Dic[1];
        static NPC_EquipManager Forge => P1.EquipManager;
        /// <summary>
        /// The count is cast to long so it compares directly with the long amounts the tests give
        /// and expect.
        /// </summary>
        static long Has(int id) => (long)GR.GetPropNums(id);
        static void Give(int id, long n) => GR.ChangeProp(id, n);
        /// <summary>
        /// Stat reads only the base value and Percent only the percent addition, so a bonus shows
        /// in one or the other depending on whether it is flat or a percent.
        /// </summary>
        static double Stat(PropertyTypeEnum p) => P1.BattleData_Manager.GetData(p).Base_Value;
        static long Percent(PropertyTypeEnum p) => P1.BattleData_Manager.GetData(p).PercentAddition;

        /// <summary>The cell of the grid (the home panel's bag unless named) that shows the item.</summary>
        static string Cell(int id, string grid = Bag)
        {
            // Scans the grid's children in order and returns the path of the first active cell
            // whose shown prop has the id, such as the grid path followed by "/3". Inactive cells
            // are skipped, and if no cell matches, the test fails with the missing id.
            var t = Find(grid).transform;
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).gameObject.activeSelf && t.GetChild(i).GetComponent<UIFrame_Object>().CurProp.PropID == id) return grid + "/" + i;
            throw new Xunit.Sdk.XunitException("no cell shows " + id);
        }

        [Fact]
        public void TheBagPagesEquipsAndSwapsGearAndShowsTokensGemsAndArtifactsByKind()
        {
            // worse is a level 1, grade 1 weapon and better a level 20, grade 3 one. Together with
            // items 601–622 and items 30, 200 and 300, that makes 27 different ids, which the bag
            // must spread over two pages.
            int worse = PropHelper.GenerateEquip(EquipType.Weapon, 1, 1), better = PropHelper.GenerateEquip(EquipType.Weapon, 20, 3);
            Give(worse, 1);
            Give(better, 1);
            foreach (var id in Enumerable.Range(601, 22).Concat(new[] { 30, 200, 300 })) Give(id, 2);
            Assert.Equal("1/2", Find("UIPanel_EquipAndObject/PageLabel").GetComponent<UILabel>().text);
            Run("click UIPanel_EquipAndObject/NextPage");
            Assert.Equal("2/2", Find("UIPanel_EquipAndObject/PageLabel").GetComponent<UILabel>().text);
            Run("click UIPanel_EquipAndObject/BackPage");

            var atk = Stat(PropertyTypeEnum.ATK);
            // Equipping from the popup moves the weapon out of the bag into the weapon slot,
            // raises base ATK and highlights equipment slot 0.
            Run("click " + Cell(worse), "click UIPanel_ChangeEqui/EquipButton");
            Assert.Equal(worse, Forge.GetEquip(EquipType.Weapon));
            Assert.Equal(0, Has(worse));
            Assert.True(Stat(PropertyTypeEnum.ATK) > atk);
            Assert.True(Shown("UIPanel_EquipAndObject/Equip_MTF/0/HightlightFrame"));
            // Wearing the better one puts the worse one back in the bag.
            Run("click " + Cell(better), "click UIPanel_ChangeEqui/EquipButton");
            Assert.Equal(better, Forge.GetEquip(EquipType.Weapon));
            Assert.Equal(1, Has(worse));

            // Opens storage on the type button whose list must hold only items 200 and 300, in
            // that order. All 25 cells are read, and empty cells, whose prop id is 0, are dropped.
            // The detail block must then name the first item, 200.
            Run("click UIPanel_EquipAndObject/CangKuButton", "click UIPanel_ObjectPanel/TypeButtonList1");
            var shown = Enumerable.Range(0, 25).Select(i => Find("UIPanel_ObjectPanel/CangKuObjectGrid/" + i).GetComponent<UIFrame_Object>().CurProp.PropID).Where(id => id != 0);
            Assert.Equal(new[] { 200, 300 }, shown);
            Assert.Equal(OverAllData_Controller.GetProp(200).PropName, Find("UIPanel_ObjectPanel/UIBlock_ObjectPanel_ShowLingPai_BaoShi/Equip_Name").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TheStorageOfANewGameOpensWithItsDetailEmpty()
        {
            Run("click UIPanel_EquipAndObject/CangKuButton");
            Assert.True(Shown("UIPanel_ObjectPanel"));
            // No line of the captured output may mention an exception while the empty storage
            // opens, and the detail name label must stay blank.
            Assert.DoesNotContain(Output, l => l.Contains("Exception"));
            Assert.Equal("", Find("UIPanel_ObjectPanel/UIBlock_ObjectPanel_ShowLingPai_BaoShi/Equip_Name").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TheGearPopupSmeltsThePieceItOffers()
        {
            int piece = PropHelper.GenerateEquip(EquipType.Cape, 10, 2);
            Give(piece, 1);
            // Smelting from the gear popup removes the cape, gives 4 of item 5 and shows the gain
            // panel. The cape slot stays empty because the piece was never worn.
            Run("click " + Cell(piece), "click UIPanel_ChangeEqui/RongLianButton");
            Assert.Equal(0, Has(piece));
            Assert.Equal(4, Has(5)); // level 10 / 5 + grade 2
            Assert.True(Shown("UIPanel_ShowGetProp"));
            Assert.Equal(0, Forge.GetEquip(EquipType.Cape));
        }

        [Fact]
        public void ChestsOfEachKindOpenFromTheBag()
        {
            Give(19, 2);
            // Two chests of item 19 are opened at once by typing 2 into the count box, so the
            // total lands between 10 and 20.
            Run("click " + Cell(19), "type UIBlock_UseBaoXiang/UIBlock_ChooseNums/UIInput 2", "click UIBlock_UseBaoXiang/SureButton");
            Assert.Equal(0, Has(19));
            Assert.InRange(Has(5), 10, 20); // 5 to 10 strengthening stones a chest
            Assert.True(Shown("UIPanel_ShowGetProp"));

            Give(14, 3); // a chosen gem: the third choice is the purple one
            // The third grid cell picks the gem for all three chests of item 14, giving three of
            // item 400.
            Run("click " + Cell(14), "click UIBlock_UseBaoXiang/Grid/2", "click UIBlock_UseBaoXiang/SureButton");
            Assert.Equal(3, Has(400));

            foreach (var id in new[] { 11, 15, 18, 96 })
            {
                var chest = OverAllData_Controller.GetProp<Prop_Chest>(id);
                // Counts are recorded before each chest, and any id whose count rose afterwards
                // counts as gained. Every gained id must be in the chest's loot list; the chest's
                // own id is also accepted in case its count stays above the recorded one.
                var before = GR.propRecordersList.ToDictionary(p => p.PropID, p => p.Nums);
                Give(id, 1);
                Run("click " + Cell(id), "click UIBlock_UseBaoXiang/SureButton");
                var gained = GR.propRecordersList.Where(p => p.Nums > (before.TryGetValue(p.PropID, out var n) ? n : 0)).Select(p => p.PropID).ToList();
                Assert.NotEmpty(gained);
                Assert.All(gained, g => Assert.True(chest.GetCanGetProp().Contains(g) || g == id, id + " gave " + g));
            }
        }

        [Fact]
        public void UsingSpecialItemsAppliesTheirEffectsAndSpendsOnlyTheUsedOnes()
        {
            foreach (var id in new[] { 92, 97, 98, 99, 84, 86, 81, 83, 85 }) Give(id, 1);
            var tili = GR.GetXunBaoManager().Cur_TuLi;
            var exp = GR.YuLingExp;
            // These six items are used with a single click each, with no count box. Each must be
            // spent and show its effect: 60 of double-speed time at time scale 2, 30 more
            // Cur_TuLi, ten Add_Equip_Speed marks, an ATK percent addition of 1, 1000 more
            // YuLingExp, a forge level above 1 and the forging panel open.
            foreach (var id in new[] { 92, 97, 98, 99, 84, 86 }) Run("click " + Cell(id));
            Assert.Equal(60, GR.DoubleBattleSpeed_Time_Totaly);
            Assert.Equal(2f, Time.timeScale);
            Assert.Equal(tili + 30, GR.GetXunBaoManager().Cur_TuLi);
            Assert.Equal(10, GR.Mark_Manger.GetMakeCount(Mark_Enum.Add_Equip_Speed));
            Assert.Equal(1, Percent(PropertyTypeEnum.ATK));
            Assert.Equal(exp + 1000, GR.YuLingExp);
            Assert.True(Forge.LianQiLevel > 1); // 100 forging exp
            Assert.True(Shown("UIPanel_MakeEquip"));
            Assert.All(new[] { 92, 97, 98, 99, 84, 86 }, id => Assert.Equal(0, Has(id)));

            // Reroll charms wait for the breakthrough, sweep hours need a sweep, the fire item an upgrade.
            foreach (var id in new[] { 81, 83, 85 }) Run("click " + Cell(id));
            // Each of these three must still be held after a click, because its condition is not
            // met yet.
            Assert.All(new[] { 81, 83, 85 }, id => Assert.Equal(1, Has(id)));
            var map = OverAllData_Controller.GetMapRecorder(1);
            // Opening the sweep for map 1 and putting the first character into its team meets item
            // 83's condition, so the next click spends it and fills SaoDangGetProp.
            map.SaoDangOpen = true;
            map.SaoDangZhenRong.Add(P1.SyviTecID[0].GetIndex);
            Run("click " + Cell(83));
            Assert.Equal(0, Has(83));
            Assert.NotEmpty(map.SaoDangGetProp); // two hours of sweep loot

            Give(90, 5); // bounty tokens trade for 20 money each
            var money = Has(80);
            // Five tokens are typed into the count box; at 20 each, item 80 rises by 100.
            Run("click " + Cell(90), "type UIBlockUseLingPai/UIBlock_ChooseNums/UIInput 5", "click UIBlockUseLingPai/SureButton");
            Assert.Equal(0, Has(90));
            Assert.Equal(money + 100, Has(80));
        }

        [Fact]
        public void LevelUpClimbsToTheBreakthroughAndTheBreakthroughPicksABonus()
        {
            // A million of item 87 makes sure level-ups never run short. One click raises the
            // level from 1 to 2 and base ATK by 250.
            Give(87, 1000000);
            var atk = Stat(PropertyTypeEnum.ATK);
            Run("click UIPanel_TopAssetPanel/ShengJi");
            Assert.Equal(2, GR.CurYuLingShiLv);
            Assert.Equal(atk + 250, Stat(PropertyTypeEnum.ATK));
            // Holding LeftControl levels up repeatedly until level 10, where the level-up button
            // hides until the breakthrough is done.
            Run("hold LeftControl", "click UIPanel_TopAssetPanel/ShengJi", "release LeftControl");
            Assert.Equal(10, GR.CurYuLingShiLv); // stops at the breakthrough
            Assert.False(Shown("UIPanel_TopAssetPanel/ShengJi"));

            Run("click UIPanel_TopAssetPanel/TuPo", "wait 0.5");
            // The first offer's TuPoData is a non-public instance field of its UIFrame_TuPo, so it
            // is read by reflection; Params_1 holds the stat and Params_2 the amount.
            var choice = (TuPoData)typeof(UIFrame_TuPo).GetField("TuPoData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(Find("UIPanel_LevelUp_TuPo/frame_Grid_MTF/0").GetComponent<UIFrame_TuPo>());
            var stat = (PropertyTypeEnum)choice.EffectRecoder.Params_1;
            // Base value and percent addition are added together because the bonus lands in one or
            // the other, depending on whether it is flat or a percent.
            double before = Stat(stat) + Percent(stat);
            Run("click UIPanel_LevelUp_TuPo/frame_Grid_MTF/0");
            Assert.Equal(11, GR.CurYuLingShiLv);
            // The bonus, and the level-up's 10 × 250 when the stat is one the level raises.
            var levelUp = new[] { PropertyTypeEnum.HP, PropertyTypeEnum.ATK, PropertyTypeEnum.DEF, PropertyTypeEnum.Igonore_DEF }.Contains(stat) ? 2500 : 0;
            Assert.Equal(before + choice.EffectRecoder.Params_2 + levelUp, Stat(stat) + Percent(stat));
        }

        [Fact]
        public void BreakthroughRerollsSpendCharmsAndTheAutoRerollStopsOnTheChosenGrade()
        {
            GR.CurYuLingShiLv = 20;
            Give(87, 1000000);
            // At level 20, with no charm and no way to buy one, the reroll shows the tip panel.
            // Once 40 charms are given, one reroll costs exactly one.
            Run("click UIPanel_TopAssetPanel/TuPo", "wait 0.5", "click UIPanel_LevelUp_TuPo/RefreShButton");
            Assert.True(Shown("UIOverAllTipsPanel")); // no charm and no money to buy one
            Give(81, 40);
            Run("click UIPanel_LevelUp_TuPo/RefreShButton");
            Assert.Equal(39, Has(81));
            // The free-reroll mark works only after the panel is reopened: the click right after
            // it still costs a charm, and the first reroll after reopening costs none.
            GR.Mark_Manger.AddMake(Mark_Enum.GetRefreTuPoCount, 1); // one free reroll from the next visit on
            Run("click UIPanel_LevelUp_TuPo/RefreShButton");
            Assert.Equal(38, Has(81));
            Run("click UIPanel_TopAssetPanel/TuPo", "wait 0.5", "click UIPanel_LevelUp_TuPo/RefreShButton");
            Assert.Equal(38, Has(81));

            // The targeted auto reroll runs for 15 seconds and must spend charms. At the end,
            // either the charms have run out or at least one of the three offer frames shows a
            // sprite other than the one named in the assertion.
            Run("click UIPanel_LevelUp_TuPo/DingXiangButton", "select UIPanel_LevelUp_TuPo/ChoosePinZhi 紫色",
                "click UIPanel_LevelUp_TuPo/AutoRefreButton", "wait 15");
            Assert.True(Has(81) < 38);
            var grades = Enumerable.Range(0, 3).Select(i => Find($"UIPanel_LevelUp_TuPo/frame_Grid_MTF/{i}/Frame").GetComponent<UISprite>().spriteName);
            Assert.True(Has(81) == 0 || grades.Any(g => g != "选项框_1"), string.Join(",", grades));
        }

        [Fact]
        public void BreakthroughBonusesGrowWithLevelAndGrade()
        {
            // The third argument sets the grade multiplier: 1.25 for 2, 1.5 for 3 and 1.75 for 4
            // in the asserted cases. ATK's bonus is a percent, with Bool_Value true, while Speed's
            // is flat, with Bool_Value false.
            var atk = new TuPoData(PropertyTypeEnum.ATK, 3, 2).EffectRecoder;
            Assert.Equal(20, atk.Params_2); // (8 + 4·2) × 1.25, a percent
            Assert.True(atk.Bool_Value);
            var speed = new TuPoData(PropertyTypeEnum.Speed, 2, 3).EffectRecoder;
            Assert.Equal(14, speed.Params_2); // 2 + 4·2·1.5, flat
            Assert.False(speed.Bool_Value);
            Assert.Equal(1.75, new TuPoData(PropertyTypeEnum.HP, 1, 4).GetPinZhiAddition());
        }

        [Fact]
        public void TheGuardianBeastLevelsOnWhileStonesLastAndStopsAtTheMapsRound()
        {
            var map = OverAllData_Controller.GetMapRecorder(1);
            // Raising MaxRound to 10000 keeps the beast's cap out of reach for the first part of
            // the test.
            map.MaxRound = 10000;
            Give(5, 1000);
            var atk = Stat(PropertyTypeEnum.ATK);
            // The first level costs 10 of the 1000 stones and gives 20 base ATK.
            Run("click UIPanel_MainFunction/Map", "click UIPanel_MapSetting/Map_Type_MTF/3", "click UIBlock_ShengShou/Load/LevelBT");
            var beast = map.GetShengshouRecorder();
            Assert.Equal(1, beast.CurStrength);
            Assert.Equal(990, Has(5));
            Assert.Equal(atk + 20, Stat(PropertyTypeEnum.ATK));
            // Auto levelling goes on without more clicks; the 2-second wait must be long enough
            // for it to use up the stones it can.
            Run("click UIBlock_ShengShou/Load/LevelBT_Auto", "wait 2");
            Assert.Equal(13, beast.CurStrength); // 20 + 30 + … + 130 spent, 90 left: too few for 140
            Assert.Equal(90, Has(5));
            // With 90 stones, a single level click does nothing either.
            Run("click UIBlock_ShengShou/Load/LevelBT");
            Assert.Equal(13, beast.CurStrength);

            Give(5, 1000000);
            // Stop is clicked right after the auto start, so only a few levels pass. The level
            // lands between 14 and 100 and must not move during the next second.
            Run("click UIBlock_ShengShou/Load/LevelBT_Auto", "click UIBlock_ShengShou/Load/StopBT");
            var stopped = beast.CurStrength;
            Run("wait 1");
            Assert.InRange(stopped, 14, 100);
            Assert.Equal(stopped, beast.CurStrength);
            // Setting the level to the map's MaxRound of 10000 tests the cap: even with plenty of
            // stones, a click leaves it at 10000.
            beast.CurStrength = 10000;
            Run("click UIBlock_ShengShou/Load/LevelBT");
            Assert.Equal(10000, beast.CurStrength);
        }

        [Fact]
        public void ForgingPutsTheNewPieceInTheBagWhenTheTimerEndsAndAutoForgeGoesOn()
        {
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/DuanZaoPanel/UIBlock_MakeEquip/LianQiButton");
            Assert.False(Forge.Doing); // no iron
            Give(1, 3);
            // The iron is taken when forging starts, not when it ends.
            Run($"click {Make}/DuanZaoPanel/UIBlock_MakeEquip/LianQiButton");
            Assert.True(Forge.Doing);
            Assert.Equal(2, Has(1));
            Run($"click {Make}/DuanZaoPanel/UIBlock_MakeEquip/AutoMake", "wait 6");
            // With the battle's drops switched off, the forged piece is the only equipment in the
            // bag; Single fails if there are none or several.
            var piece = GR.propRecordersList.Single(p => OverAllData_Controller.GetProp(p.PropID) is Prop_Equipment);
            Assert.Equal(1, OverAllData_Controller.GetProp(piece.PropID).PinZhi_Level); // furnace level 1 forges only the first grade
            // The finished piece gives 3 forging exp and one Task_Make_Equip_Count mark.
            Assert.Equal(3, Forge.LianQiExp);
            Assert.Equal(1, GR.Mark_Manger.GetMakeCount(Mark_Enum.Task_Make_Equip_Count));
            Assert.True(Forge.Doing); // auto forge started the next with the second iron
            Assert.Equal(1, Has(1));
        }

        [Fact]
        public void TheFurnaceUpgradeTakesItsStonesAndTheFireItemFinishesIt()
        {
            Give(2, 15);
            // The first furnace upgrade takes 10 of the 15 item 2 stones and starts a timed
            // upgrade.
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/DuanZaoPanel/UIBlock_LevelUp_QiLu/LevelUp");
            Assert.True(Forge.LevelUp);
            Assert.Equal(5, Has(2));
            Run("wait 2"); // the upgrade's clock runs with real time
            Assert.InRange(Forge.Time_Cost, 1.9, 2.1);
            Give(85, 1);
            // Using one fire item from the bag completes the running upgrade, taking the furnace
            // to level 2.
            Run("click " + Cell(85), "wait 0.5");
            Assert.Equal(2, Forge.QiLu_Level);
            Assert.Equal(0, Has(85));
            Run($"click {Make}/DuanZaoPanel/UIBlock_LevelUp_QiLu/LevelUp");
            Assert.False(Forge.LevelUp); // level 2 needs 10 stones
            Give(2, 5);
            Give(85, 3); // with the fire toggle on, the upgrade burns what it needs by itself
            // With AutoSanWei ticked, the level 2 upgrade, paid with 10 stones, finishes within a
            // second and burns only one of the three fire items.
            Run($"click {Make}/DuanZaoPanel/UIBlock_LevelUp_QiLu/AutoSanWei", $"click {Make}/DuanZaoPanel/UIBlock_LevelUp_QiLu/LevelUp", "wait 1");
            Assert.Equal(3, Forge.QiLu_Level);
            Assert.Equal(2, Has(85));
        }

        [Fact]
        public void TheFurnaceFireButtonShowsTheFireHeld()
        {
            Give(85, 7);
            // The fire button opens a block whose labels show the item's name and the held count,
            // 7 here.
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/DuanZaoPanel/UIBlock_LevelUp_QiLu/SanWeiZhenHuo");
            Assert.Equal(OverAllData_Controller.GetProp(85).PropName, Find("UIBlockUseSanWeiZhenHuo/Name").GetComponent<UILabel>().text);
            Assert.Equal("7", Find("UIBlockUseSanWeiZhenHuo/Count").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TheFurnaceLevelSetsTheGradeOdds()
        {
            // The odds are per mille, so each table sums to 1000. Level 1 forges only grade 1,
            // level 2 gives 100 to grade 2, and level 7 reaches grade 3.
            Assert.Equal(new[] { 1000, 0, 0, 0, 0, 0 }, PropHelper.GetEquipPinZhiTable(1).Percent);
            Assert.Equal(new[] { 900, 100, 0, 0, 0, 0 }, PropHelper.GetEquipPinZhiTable(2).Percent);
            Assert.Equal(new[] { 300, 600, 100, 0, 0, 0 }, PropHelper.GetEquipPinZhiTable(7).Percent);
            Assert.Equal(1000, PropHelper.GetEquipPinZhiTable(60).Percent.Sum());
            // Assert.Same checks reference identity, so levels 3500 and 5000 must return the very
            // same table object.
            Assert.Same(PropHelper.GetEquipPinZhiTable(3500), PropHelper.GetEquipPinZhiTable(5000));
        }

        [Fact]
        public void SmeltingTurnsPickedOrAllGearIntoStones()
        {
            int a = PropHelper.GenerateEquip(EquipType.Cape, 10, 2), b = PropHelper.GenerateEquip(EquipType.Belt, 3, 1), c = PropHelper.GenerateEquip(EquipType.HuFu, 7, 3);
            foreach (var id in new[] { a, b, c }) Give(id, 1);
            const string block = Make + "/UIBlock_RongLian";
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/Button_MTF/RongLian_Button", $"click {block}/RongLianButton");
            // Smelting with no piece picked gives no stones.
            Assert.Equal(0, Has(5)); // nothing picked
            // Picking a and smelting it gives 4 stones and removes a's id from Prop_Dic
            // altogether, not just from the bag.
            Run($"click {Cell(a, block + "/CangKuObjectGrid")}", $"click {block}/RongLianButton");
            Assert.Equal(4, Has(5)); // level 10 / 5 + grade 2
            Assert.False(OverAllData_Controller.Prop_Dic.ContainsKey(a));
            // AllButton picks the other two. With integer division, b gives 3 / 5 + 1 = 1 and c
            // gives 7 / 5 + 3 = 4, so a gives 4 + 1 + 4 = 9 stones in all and three smelt marks.
            Run($"click {block}/AllButton", $"click {block}/RongLianButton");
            Assert.Equal(4 + 1 + 4, Has(5));
            Assert.Equal(3, GR.Mark_Manger.GetMakeCount(Mark_Enum.Task_RongLian_Equip_Count));
        }

        [Fact]
        public void AutoSmeltTakesGearThatMeetsEitherTickedRule()
        {
            int low = PropHelper.GenerateEquip(EquipType.Cape, 2, 3), plain = PropHelper.GenerateEquip(EquipType.Belt, 8, 1),
                kept = PropHelper.GenerateEquip(EquipType.Cloth, 8, 3);
            foreach (var id in new[] { low, plain, kept }) Give(id, 1);
            // Only the level rule is clicked, with level 5, and confirming smelts the bag with no
            // further click. The lowest-grade rule must also be on afterwards.
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/Button_MTF/RongLian_Button", $"click {Make}/UIBlock_RongLian/AutoRongLianButton",
                "click UIBlock_AutoRongLian/AutoRongLianLevel", "type UIBlock_AutoRongLian/RongLian_Level 5", "click UIBlock_AutoRongLian/Sure");
            Assert.True(OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerPinZhi);
            Assert.Equal((0, 0, 1), (Has(low), Has(plain), Has(kept))); // under level 5, of the lowest grade, neither
        }

        [Fact]
        public void CombiningMakesTheNextTierOneAtATimeOrAll()
        {
            Give(30, 7);
            const string block = Make + "/UIPanel_HeCheng";
            // Each combine turns three of item 30 into one of item 31, so 7 becomes 4.
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/Button_MTF/HeCheng_Button", $"click {block}/HeChengButton");
            Assert.Equal(1, Has(31));
            Assert.Equal(4, Has(30));
            // AllHeCheng combines as often as the count allows: 4 becomes 1, plus a second item
            // 31.
            Run($"click {block}/AllHeCheng");
            Assert.Equal(2, Has(31));
            Assert.Equal(1, Has(30));
            Run($"click {block}/HeChengButton");
            Assert.Equal(1, Has(30)); // three are needed
            // Nine of item 10000 become three of 10001, and the second AllHeCheng turns those into
            // one of 10002.
            Give(10000, 9); // artifacts climb their tiers by threes
            Run($"click {block}/AllHeCheng", $"click {block}/AllHeCheng");
            Assert.Equal(1, Has(10002));
            Assert.Equal(0, Has(10000) + Has(10001));
        }

        [Fact]
        public void StrengtheningRaisesTheWornPieceOnceOrWhileStonesLast()
        {
            int weapon = PropHelper.GenerateEquip(EquipType.Weapon, 1, 1);
            Give(weapon, 1);
            // The weapon is worn first because strengthening works on the worn piece's slot.
            Run("click " + Cell(weapon), "click UIPanel_ChangeEqui/EquipButton");
            Give(5, 100);
            var atk = Stat(PropertyTypeEnum.ATK);
            const string block = Make + "/UIBlock_StrengthEquip";
            // The first strengthening level costs 3 stones and adds 10 base ATK.
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/Button_MTF/QiangHua_Button", $"click {block}/StrengthButton");
            var slot = Forge.GetEquipUse(EquipType.Weapon);
            Assert.Equal(1, slot.CurStrength);
            Assert.Equal(97, Has(5));
            Assert.Equal(atk + 10, Stat(PropertyTypeEnum.ATK));
            // Holding the key repeats levels while stones last, leaving 97 − 96 = 1 stone, too few
            // for the next level.
            Run("hold LeftControl", $"click {block}/StrengthButton", "release LeftControl");
            Assert.Equal(9, slot.CurStrength); // 5 + 7 + … + 19 = 96 spent
            Assert.Equal(1, Has(5));
            // The next level costs 21, so with 1 stone neither button does anything; once 20 more
            // stones bring the total to 21, auto reaches level 10 and stops.
            Run($"click {block}/StrengthButton", $"click {block}/AutoStrengthButton");
            Assert.Equal(9, slot.CurStrength);
            Give(5, 20);
            Run($"click {block}/AutoStrengthButton");
            Assert.Equal(10, slot.CurStrength);
        }

        [Fact]
        public void DivineWeaponsUnlockStrengthenInARowAndBreakTheirCap()
        {
            const string panel = Make + "/UIPanelShenBing";
            Run("click UIPanel_MainFunction/DaZao", $"click {Make}/Button_MTF/ShenBing_Button");
            // Below player level 1000 the divine-weapon panel does not open.
            Assert.False(Shown(panel)); // level 1000 first
            GR.CurYuLingShiLv = 1000;
            Give(10002, 2);
            Give(85, 100000000);
            // Unlocking sword 1 sets its cap to 100, and its first strengthening costs 10000 fire
            // items.
            Run($"click {Make}/Button_MTF/ShenBing_Button", "wait 0.1", $"click {panel}/uIBlockShenBingJieSuo/JieSuoButton", "wait 0.1");
            var sword = GR.GetShenBingManger().GetShenBingRecord(1);
            Assert.Equal(100, sword.MaxLv);
            Run($"click {panel}/Fire_St_BT", "wait 0.1");
            Assert.Equal(1, sword.Cur_Lv);
            Assert.Equal(100000000 - 10000, Has(85));

            // The checkbox makes the button strengthen in a loop. Stopping after 0.3 seconds must
            // leave a level between 2 and 99 that then stays put.
            Run($"click {panel}/UI_CheckBox", $"click {panel}/Fire_St_BT", "wait 0.3", $"click {panel}/StopButton");
            var stopped = sword.Cur_Lv;
            Assert.InRange(stopped, 2, 99);
            Run("wait 0.5");
            Assert.Equal(stopped, sword.Cur_Lv);
            // Restarting runs the loop up to the cap of 100 within 20 seconds. The break button
            // then raises the cap to 200, and no item 10002 is left.
            Run($"click {panel}/Fire_St_BT", "wait 20");
            Assert.Equal(100, sword.Cur_Lv); // the loop halts at the cap
            Run("wait 0.1", $"click {panel}/UIBlock_ShenBingPoXian/TuPoButton");
            Assert.Equal(200, sword.MaxLv);
            Assert.Equal(0, Has(10002));
        }

        [Fact]
        public void WingsUnlockByTheirConditionStrengthenToMaxAndShowWhenWorn()
        {
            GR.CurYuLingShiLv = 1000;
            Give(171, 5);
            // Unlocking wing 1 is refused until the trial tower's Cur_CengShu reaches 100, even at
            // player level 1000.
            Run("click UIPanel_MainFunction/ChiBang", "click UIPanel_Wing/JieSuo_BT");
            var wing = GR.GetWingData().GetWingREcorder(1);
            Assert.False(wing.JieSuo); // the trial tower is not at 100
            GR.GetShiLianManager().Cur_CengShu = 100;
            // Once the condition holds, one click unlocks the wing and strengthening raises it to
            // level 2.
            Run("click UIPanel_Wing/JieSuo_BT", "click UIPanel_Wing/Strength_BT");
            Assert.True(wing.JieSuo);
            Assert.Equal(2, wing.Level);
            // Holding LeftControl strengthens up to level 5 and records five Wing_CB_1 marks.
            Run("hold LeftControl", "click UIPanel_Wing/Strength_BT", "release LeftControl");
            Assert.Equal(5, wing.Level);
            Assert.Equal(5, GR.Mark_Manger.GetMakeCount(Mark_Enum.Wing_CB_1));
            Run("click UIPanel_Wing/Strength_BT");
            Assert.Equal(5, wing.Level); // no feathers left
            // Wearing the wing sets CurPeiDai to 1 and shows the wing on the home panel.
            Run("click UIPanel_Wing/PeiDai_BT");
            Assert.Equal(1, GR.GetWingData().CurPeiDai);
            Assert.True(Shown("UIPanel_EquipAndObject/WingShow"));
        }
    }
}
