// Jobs 27–38: spirits (contract, level, stars, gear, divine skills, class, rebirth), the lineup and its
// presets, formations, research and the bestiary, played through the host.
using System.Linq;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Unlike the game-screen tests, each test here starts its own game through NewGame. That lets
    /// a test choose whether the map battle runs and learn which spirit it started with.
    /// </summary>
    public class SpiritTests : Play
    {
        /// <summary>
        /// Equip ends with a slash so a cell name can be appended; where the grid object itself is
        /// needed, TrimEnd removes the slash.
        /// </summary>
        const string Hub = "UIpanel_SyviTec_TotalyPanel", Equip = "UIPanel_SyviTec/UIBlock_SyviTec_Equip/ShowCHooseEquip_GO/CangKuObjectGrid/";
        const string BuZhen = "UIPanel_BuZhen/uIFrame_SyviTec_BuZhenFramesList/", ZhenFa = "UIPanel_ZhenFa/UIBlock_ZhenFaInfo/";
        const string KeJi = "UIPanelYanJiu/UIBlock_KeJiInfo/LevelUp_GO/";

        static Character_NPC P1 => OverAllData_Controller.Cha_Dic[1];
        static GameRecorder GR => OverAllData_Controller.GameRecorder;
        static long Has(int prop) => (long)GR.GetPropNums(prop);
        static void Give(int prop, long n) => GR.ChangeProp(prop, n);
        /// <summary>
        /// Lineup is read again on each use. It holds five spirit indexes with 0 for an empty slot,
        /// as the expected arrays like { start, other, 0, 0, 0 } show.
        /// </summary>
        static int[] Lineup => P1.ZhenRongManager.ZhenRong.ZhenRong;
        static Character_SyviTec Spirit(int index) => P1.GetSyviTecByIndex(index);

        /// <summary>A new game; without idleBattle its map battle is switched off as the game screen loads, so
        /// that no kill drops YuLi or bestiary exp into the counts. Returns the index of the starting spirit.</summary>
        int NewGame(bool idleBattle = true)
        {
            // Makes a new game in save slot 0 with the name Hero; the short wait lets the game
            // screen appear before its battle manager is touched.
            Run("click UIpanelStart/NewGame", "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput Hero", "click UIPanel_NewGame_LoadPlayerName/SureButton", "wait 0.05");
            // Deactivating the battle manager's object before the three-second settle keeps the
            // map battle from running, so kills add nothing during the test.
            FrameWorkHelper.MonoSingleton<SyviTec.BattleSystem.BattleManagerCenter>.Instance.gameObject.SetActive(idleBattle);
            Run("wait 3");
            // The first entry of SyviTecID is taken as the starting spirit; tests use it to pick
            // other spirits and fragment prop numbers.
            return P1.SyviTecID[0].GetIndex;
        }

        /// <summary>The path of the shown head of a spirit in a head grid.</summary>
        static string Head(string grid, int index) =>
            grid + "/" + Find(grid).GetComponentsInChildren<UIFrame_SyviTecHead>().First(h => h.Index == index && h.gameObject.activeSelf).name;

        /// <summary>Contracts a spirit through the hub (its ten fragments given).</summary>
        void Contract(int index)
        {
            // Spirit n's fragments are prop 600 + n. Ten are given, the number the contract test
            // shows to be needed.
            Give(600 + index, 10);
            Run("click " + Head(Hub + "/SyviTec_Gird", index), "click UIBlock_HeCheng_NewSyviTec/HeChengButton");
        }

        [Fact]
        public void ContractTurnsTenFragmentsIntoASpiritThatJoinsTheLineup()
        {
            // The second spirit is 1, or 2 when the game started with spirit 1, so it is never the
            // starting one.
            int start = NewGame(), other = start == 1 ? 2 : 1;
            Run("click UIPanel_MainFunction/SyviTec");
            // Nine fragments fail: no spirit is added and all nine stay in the bag.
            Give(600 + other, 9);
            Run("click " + Head(Hub + "/SyviTec_Gird", other), "click UIBlock_HeCheng_NewSyviTec/HeChengButton");
            Assert.False(P1.ContainSyviTec(other));
            Assert.Equal(9, Has(600 + other));

            // The tenth fragment makes the contract succeed; it uses all ten, shows the new-spirit
            // block and fills the next free lineup slot.
            Give(600 + other, 1);
            Run("click " + Head(Hub + "/SyviTec_Gird", other), "click UIBlock_HeCheng_NewSyviTec/HeChengButton");
            Assert.True(P1.ContainSyviTec(other));
            Assert.Equal(0, Has(600 + other));
            Assert.True(Shown("UIBlock_NewSyviTec"));
            Assert.Equal(new[] { start, other, 0, 0, 0 }, Lineup);
        }

        [Fact]
        public void LevelUpPaysYuLiAndStopsAtTheLevelCap()
        {
            // Without the idle battle no kill adds YuLi, so the first Level_1 click on the
            // starting balance leaves level 1, and the later balance check is exact.
            var spirit = Spirit(NewGame(false));
            Run("click UIPanel_MainFunction/SyviTec", "click UIPanel_SyviTec/LevelUP_BT", "click UIBlock_SyviTec_LevelUp/Common_GO/Level_1");
            Assert.Equal(1, spirit.Cur_Level);

            GR.ChangeAssset(AssetType.YuLi, 100_000_000);
            Run("click UIPanel_SyviTec/LevelUP_BT");
            // Each cost is read just before its click, while the spirit is at the level that step
            // starts from. Levels go 1 + 1 + 10 = 12, and the balance must be 100000000 minus both
            // costs.
            long cost = spirit.GetLevelUpExp(1);
            Run("click UIBlock_SyviTec_LevelUp/Common_GO/Level_1");
            cost += spirit.GetLevelUpExp(10);
            Run("click UIBlock_SyviTec_LevelUp/Common_GO/Level_10");
            Assert.Equal(12, spirit.Cur_Level);
            Assert.Equal(100_000_000 - cost, (long)GR.GetAssetValue(AssetType.YuLi));
            Assert.Equal("lv12", Find("UIPanel_SyviTec/Label").GetComponent<UILabel>().text);

            // LevelUp jumps straight to 401 without paying; Level_100 then leaves it at 401, and
            // the max-level block stays hidden.
            spirit.LevelUp(401 - 12);
            Run("click UIPanel_SyviTec/LevelUP_BT", "click UIBlock_SyviTec_LevelUp/Common_GO/Level_100");
            Assert.Equal(401, spirit.Cur_Level);
            Assert.False(Shown("UIBlock_SyviTec_LevelUp/Max_Level_GO"));
        }

        [Fact]
        public void RaisingTheLevelCapTakesBreakthroughStonesOnlyAtTheCap()
        {
            var spirit = Spirit(NewGame());
            // LevelUp(499) from level 1 puts the spirit at 500, where the normal level buttons are
            // gone and only the cap raise is offered.
            spirit.LevelUp(499);
            Run("click UIPanel_MainFunction/SyviTec", "click UIPanel_SyviTec/LevelUP_BT");
            Assert.False(Shown("UIBlock_SyviTec_LevelUp/Common_GO/Level_1"));
            // 49 of prop 3 is not enough and Max_Level stays 500; with one more (50 in all) the
            // raise spends every one and the cap becomes 1000.
            Give(3, 49);
            Run("click UIPanel_SyviTec/LevelUP_BT", "click UIBlock_SyviTec_LevelUp/Max_Level_GO/LevelMaxLevel");
            Assert.Equal(500, spirit.Max_Level);

            Give(3, 1);
            var speed = spirit.BattleData_Manager.GetFinalValue(PropertyTypeEnum.Speed, spirit);
            Run("click UIPanel_SyviTec/LevelUP_BT", "click UIBlock_SyviTec_LevelUp/Max_Level_GO/LevelMaxLevel");
            Assert.Equal(1000, spirit.Max_Level);
            // The raise gives the cap effects the panel lists, not a star's.
            Assert.Equal(1000, (long)spirit.BattleData_Manager.GetFinalValue(PropertyTypeEnum.MAX_HP_EX, spirit));
            // Speed was read just before the raise; being equal afterwards shows the raise added
            // no stat outside its listed effects.
            Assert.Equal(speed, spirit.BattleData_Manager.GetFinalValue(PropertyTypeEnum.Speed, spirit));
            Assert.Equal(0, Has(3));
            Assert.True(Shown("UIBlock_SyviTec_LevelUp/Common_GO/Level_100"));
        }

        [Fact]
        public void StarUpFromThePanelOrTheHubPaysFragments()
        {
            int index = NewGame();
            var spirit = Spirit(index);
            Run("click UIPanel_MainFunction/SyviTec");
            // Two star-up attempts start from 39 fragments, one from the spirit panel and one from
            // the hub, yet only one star is gained and 20 are spent. So 19 are not enough, and the
            // twentieth lets Return confirm star 2, leaving none.
            Give(600 + index, 39);
            Run("click UIPanel_SyviTec/LevelStar_BT", "click UIBlock_SyviTec_LevelUpStar/LevelMaxLevel");
            Run("click " + Hub + "/ShengJie_Button", "click UIBlock_ShengJie/SureButton");
            Assert.Equal(1, spirit.Star);
            Assert.Equal(19, Has(600 + index));

            Give(600 + index, 1);
            Run("click " + Hub + "/ShengJie_Button", "key Return");
            Assert.Equal(2, spirit.Star);
            Assert.Equal(0, Has(600 + index));
            Assert.Equal("2阶", Find("UIPanel_SyviTec/Star").GetComponent<UILabel>().text);
        }

        [Fact]
        public void GearIsPutOnFromThePickerAndGoesBackToTheBagWhenTakenOff()
        {
            var spirit = Spirit(NewGame());
            // Two of prop 50 are given so one stays in the bag while the other is worn; the base
            // ATK is read first for the exact comparison after removal.
            Give(50, 2);
            long atk = (long)spirit.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK, spirit);
            Run("click UIPanel_MainFunction/SyviTec", "click UIPanel_SyviTec/SyviTecEquip_MTF/0");
            // The picker cell is found by the prop it holds and then clicked through its scene
            // path.
            var cell = Find(Equip.TrimEnd('/')).GetComponentsInChildren<UIFrame_SyviTecEquip_Choose>().First(c => c.CurProp.PropID == 50);
            Run("click " + Equip + cell.name);
            Assert.Equal(50, spirit.yuLingEquipManager.GetEquip(SyviTec.PropSystem.Prop_Type.LingQi, 1));
            Assert.Equal(1, Has(50));
            Assert.True((long)spirit.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK, spirit) > atk);

            // Clicking cell 0 takes the piece off: the slot reads 0, the bag is back to 2, and ATK
            // returns exactly to its value before equipping.
            Run("click " + Equip + "0");
            Assert.Equal(0, spirit.yuLingEquipManager.GetEquip(SyviTec.PropSystem.Prop_Type.LingQi, 1));
            Assert.Equal(2, Has(50));
            Assert.Equal(atk, (long)spirit.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK, spirit));
        }

        [Fact]
        public void DivineSkillsCostScrollsNeedTheTierBeforeAndStopAtTheirMax()
        {
            var spirit = Spirit(NewGame());
            // With no prop 6, clicking skill 1's entry leaves it at level 0.
            Run("click UIPanel_MainFunction/SyviTec", "click " + Hub + "/ShenTong_Button", "click UIBlock_ShenTong/Grid_MTF/0");
            Assert.Equal(0, spirit.GetShenTong(1).Level);

            Give(6, 1000);
            // Grid entry 0 is skill 1 and entry 3 is skill 4. Skill 4 stays at 0 while skill 1 is
            // at 1, and rises to 1 once Ctrl has taken skill 1 to 10. The expected count reads as
            // ten levels at 20 and one at 50, leaving 750 of prop 6.
            Run("click UIBlock_ShenTong/Grid_MTF/0", "click UIBlock_ShenTong/Grid_MTF/3");
            Assert.Equal(1, spirit.GetShenTong(1).Level);
            Assert.Equal(0, spirit.GetShenTong(4).Level);
            Run("hold LeftControl", "click UIBlock_ShenTong/Grid_MTF/0", "release LeftControl", "click UIBlock_ShenTong/Grid_MTF/3");
            Assert.Equal(10, spirit.GetShenTong(1).Level);
            Assert.Equal(1, spirit.GetShenTong(4).Level);
            Assert.Equal(1000 - 10 * 20 - 50, Has(6));
        }

        [Fact]
        public void ClassChangeNeedsLevel1000AndAWritAndAddsTheClassSkill()
        {
            var spirit = Spirit(NewGame());
            // With a level-1 spirit and no prop 93, the change button does nothing, and at level
            // 1000 it still fails without prop 93.
            Run("click UIPanel_MainFunction/SyviTec", "click " + Hub + "/ZhuanZhi_Button", "click UIBlock_ZhuanZhi/ZhuanZhiButton");
            Assert.Equal(ZhiYe.None, spirit.GetZhuanZhi().CurZhiYe);

            spirit.Cur_Level = 1000;
            Run("click UIBlock_ZhuanZhi/ZhuanZhiButton");
            Assert.Equal(ZhiYe.None, spirit.GetZhuanZhi().CurZhiYe);

            Give(93, 1);
            // With one prop 93 and the Mo display picked, the class becomes Mo: Skill_Mo joins the
            // spirit's skills, the prop is used, and the info blocks swap.
            Run("click UIBlock_ZhuanZhi/UIFrame_ZhuanZhiSkillShow_Mo_CS", "click UIBlock_ZhuanZhi/ZhuanZhiButton");
            Assert.Equal(ZhiYe.Mo, spirit.GetZhuanZhi().CurZhiYe);
            Assert.Contains(spirit.GetSetttingData.Skill_Mo, spirit.Skills);
            Assert.Equal(0, Has(93));
            Assert.True(Shown("UIBlock_AfterZhuanZhiInfo") && !Shown("UIBlock_ZhuanZhi"));
        }

        [Fact]
        public void RebirthNeedsItsLevelsAndSoupAndStopsAtNine()
        {
            var spirit = Spirit(NewGame());
            // Player level 1000 and spirit level 10000 are set directly. With a single prop 163
            // rebirth still fails; a second one makes it pass, using both and resetting the spirit
            // to level 1.
            GR.CurYuLingShiLv = 1000;
            spirit.Cur_Level = 10000;
            Give(163, 1);
            Run("click UIPanel_MainFunction/SyviTec", "click " + Hub + "/ZhuanSheng_Button", "click UIPanel_ZhuanSheng/ZhuanShenButton");
            Assert.Equal(0, spirit.GetZhuanShengManger().Cur_ZhuanShenCount);

            Give(163, 1);
            Run("click UIPanel_ZhuanSheng/ZhuanShenButton");
            Assert.Equal(1, spirit.GetZhuanShengManger().Cur_ZhuanShenCount);
            Assert.Equal(1, spirit.Cur_Level);
            Assert.Equal(0, Has(163));
            Assert.True(Shown("UIPanel_ShowZhuanShengEffect"));

            // Setting nine rebirths directly and reopening the panel leaves the rebirth button
            // hidden.
            spirit.GetZhuanShengManger().Cur_ZhuanShenCount = 9;
            Run("click " + Hub + "/ZhuanSheng_Button");
            Assert.False(Shown("UIPanel_ZhuanSheng/ZhuanShenButton"));
        }

        [Fact]
        public void LineupTakesHeadsSwapsByDragKeepsOneAndFeedsTheBattle()
        {
            int start = NewGame();
            Run("click UIPanel_MainFunction/SyviTec");
            // Contracting spirits 1 to 6, except the starting one, fills all five slots and leaves
            // exactly one owned spirit outside the lineup. Clicking its head while the lineup is
            // full changes nothing.
            foreach (int i in Enumerable.Range(1, 6).Where(i => i != start)) Contract(i);
            Run("click " + Hub + "/BuZhen_Button");
            Assert.DoesNotContain(0, Lineup);
            int sixth = P1.SyviTecID.Select(r => r.GetIndex).First(i => !Lineup.Contains(i));
            Run("click " + Head("UIPanel_BuZhen/SyviTec_Gird", sixth));
            Assert.DoesNotContain(sixth, Lineup);

            int first = Lineup[0], fourth = Lineup[3];
            // Dragging slot 0's portrait onto slot 3's back swaps the two, and the battle's player
            // slot 3 then holds the spirit that was in slot 0.
            Run("drag " + BuZhen + "0/LiHui_Link " + BuZhen + "3/Back");
            Assert.Equal(new[] { fourth, first }, new[] { Lineup[0], Lineup[3] });
            var battle = FrameWorkHelper.MonoSingleton<SyviTec.BattleSystem.BattleManagerCenter>.Instance.BattleScenes;
            Assert.Equal(first, ((Character_SyviTec)battle.battle_CharactersList_Player[3].Cur_Character).SyviTec_Index);

            // Clicking every portrait removes spirits from the lineup but keeps one. The sixth
            // spirit then takes a freed slot, found with IndexOf, whose label shows Lv.1.
            foreach (int i in Enumerable.Range(0, 5)) Run("click " + BuZhen + i + "/LiHui_Link");
            Assert.Equal(1, P1.ZhenRongManager.ZhenRong.GetZhenRongCount());
            Run("click " + Head("UIPanel_BuZhen/SyviTec_Gird", sixth));
            Assert.Contains(sixth, Lineup);
            Assert.Equal("Lv.1", Find(BuZhen + System.Array.IndexOf(Lineup, sixth) + "/LiHui_Link/Lv").GetComponent<UILabel>().text);
        }

        [Fact]
        public void BondFilterShowsItsMembersAndBondsCountTheLineup()
        {
            int start = NewGame();
            // The bond filter shows only members 4, 5 and 6 without the starting spirit; ordering
            // both sides makes the check ignore the grid's order.
            Run("click UIPanel_MainFunction/SyviTec", "click " + Hub + "/BuZhen_Button", "select UIPanel_BuZhen/ChooseJiBan 梁山群雄");
            var shown = Find("UIPanel_BuZhen/SyviTec_Gird").GetComponentsInChildren<UIFrame_SyviTecHead>().Where(h => h.gameObject.activeSelf).Select(h => h.Index);
            Assert.Equal(new[] { 4, 5, 6 }.Where(i => i != start).OrderBy(i => i), shown.OrderBy(i => i));

            var bond = CharacterHelper.JiBanData[2];
            // SetZhenRong sets the lineup directly. With 4 and 5, bond 2 counts 2 and returns its
            // first tier's effect; with 4 alone it triggers nothing, and JiBan_AllTrue leaves it
            // out.
            P1.ZhenRongManager.ZhenRong.SetZhenRong(new[] { 4, 5, 0, 0, 0 });
            Assert.Equal(2, bond.GetCount(P1.ZhenRongManager.ZhenRong));
            Assert.Same(bond.jiBanDatas[0].EffectRecoder, bond.TrrigerEffect(P1.ZhenRongManager.ZhenRong));
            P1.ZhenRongManager.ZhenRong.SetZhenRong(new[] { 4, 0, 0, 0, 0 });
            Assert.Null(bond.TrrigerEffect(P1.ZhenRongManager.ZhenRong));
            Assert.DoesNotContain(2, P1.ZhenRongManager.ZhenRong.JiBan_AllTrue());
        }

        [Fact]
        public void HoveringABondLightsEachTierTheLineupReaches()
        {
            int start = NewGame();
            Run("click UIPanel_MainFunction/SyviTec");
            foreach (int i in new[] { 4, 5, 6 }.Where(i => i != start)) Contract(i);
            // With 4, 5 and 6 all in the lineup, hovering the bond frame fills the info panel: its
            // name, row 0 triggered and row 1 not.
            Run("click " + Hub + "/BuZhen_Button", "hover UIPanel_BuZhen/JiBanGrid/UIFrame_JiBanShow(Clone)");
            const string Rows = "UIShowInfoPanel/JiBan_Frame/uIFrame_JiBanInfoFramesList";
            Assert.Equal(CharacterHelper.JiBanData[2].GetName, Find("UIShowInfoPanel/Jiban_Name").GetComponent<UILabel>().text);
            Assert.True(Shown(Rows + "0/Trriger_GO")); // 3 members reach the 2-member tier
            Assert.True(Shown(Rows + "1/Un_Trriger_GO"));
        }

        [Fact]
        public void LineupPresetsSaveLoadAndDelete()
        {
            int start = NewGame(), other = start == 1 ? 2 : 1;
            Run("click UIPanel_MainFunction/SyviTec");
            Contract(other);
            // Saving into preset slot 0 copies the current lineup; the short wait lets the preset
            // list redraw.
            Run("click " + Hub + "/BuZhen_Button", "click UIPanel_BuZhen/SaveZhenRongBt", "click UIBlock_MangerZhenRong/MTF/0/Save", "wait 0.1");
            var preset = P1.ZhenRongManager.ZhenRong.GetSaveZhenRong()[0];
            Assert.Equal(new[] { start, other, 0, 0, 0 }, preset.ZhenRong);

            // Clicking slot 0's portrait changes the lineup, and Load then restores the saved one.
            // Delect clears the preset, so CheckZhenRong fails and slot 0 offers Save again.
            Run("click " + BuZhen + "0/LiHui_Link", "click UIBlock_MangerZhenRong/MTF/0/Load");
            Assert.Equal(new[] { start, other, 0, 0, 0 }, Lineup);
            Run("click UIBlock_MangerZhenRong/MTF/0/Delect", "wait 0.1");
            Assert.False(preset.CheckZhenRong());
            Assert.True(Shown("UIBlock_MangerZhenRong/MTF/0/Save"));
        }

        [Fact]
        public void FormationUnlocksWithDiagramsLevelsUpWithPatternsAndIsUsed()
        {
            NewGame();
            // Formation 3 is shown as list frame 2; with nothing given, unlocking fails and no
            // level-up button appears.
            var zhenFa = P1.GetZhenFa(3);
            Run("click UIPanel_MainFunction/ZhenFa", "click UIPanel_ZhenFa/Frame_MTF/2", "click " + ZhenFa + "UnLock/JieSuoButton");
            Assert.False(zhenFa.JieSuo);
            Assert.False(Shown(ZhenFa + "HadLock/LevelUpButton"));

            Give(8, 100);
            // 100 of prop 8 and 130 of prop 7 pay for the unlock, one level-up and two more with
            // Ctrl, up to level 4. That spends all of prop 8 and leaves 10 of prop 7, read as 20,
            // 40 and 60 for the three levels.
            Give(7, 20 + 40 + 60 + 10);
            Run("wait 0.5", "click " + ZhenFa + "UnLock/JieSuoButton", "click " + ZhenFa + "HadLock/LevelUpButton");
            Assert.True(zhenFa.JieSuo);
            Assert.Equal(2, zhenFa.Level);
            Run("hold LeftControl", "click " + ZhenFa + "HadLock/LevelUpButton", "release LeftControl");
            Assert.Equal(4, zhenFa.Level);
            Assert.Equal(new long[] { 0, 10 }, new[] { Has(8), Has(7) });

            long atk = (long)P1.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK, P1);
            // Taking formation 3 into use sets CurZhenFa to 3 and must raise the player's ATK
            // above the value read just before.
            Run("click " + ZhenFa + "HadLock/ShangZhenButton");
            Assert.Equal(3, P1.CurZhenFa);
            Assert.True((long)P1.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK, P1) > atk);
        }

        [Fact]
        public void ResearchNeedsItsPrerequisiteAndAutoLearnsWhileItCanPay()
        {
            NewGame();
            // With no prop 9 the first press does nothing. With 75 given, one press raises
            // research 1 to 1 while research 2 stays at 0. Auto-learn then takes research 1 to 7,
            // spending 70 and leaving 5.
            Run("click UIPanel_MainFunction/YanJiu", "click " + KeJi + "LevelUp_Button");
            Assert.Equal(0, P1.GetKeJi(1).KeJi_Level);

            Give(9, 75);
            Run("click " + KeJi + "LevelUp_Button", "click UIPanelYanJiu/Maker/1", "click " + KeJi + "LevelUp_Button");
            Assert.Equal(1, P1.GetKeJi(1).KeJi_Level);
            Assert.Equal(0, P1.GetKeJi(2).KeJi_Level);
            Run("click UIPanelYanJiu/Maker/0", "click " + KeJi + "LevelUp_Button_Auto");
            Assert.Equal(7, P1.GetKeJi(1).KeJi_Level);
            Assert.Equal(5, Has(9));
        }

        [Fact]
        public void BestiaryLevelsTheShownEntryOrEveryEntryWithCtrl()
        {
            // No battle runs, so only the exp given here counts. 30 exp gives entry 1 one level on
            // a click. Ctrl then levels every entry: entry 1 to 2 with no exp left, and entry 2,
            // with 10, to 1.
            NewGame(false);
            Run("click UIPanel_MainFunction/TuJian", "click UIPanel_TuJian/UIBlock_TuJianInfo/LevelUpButton");
            Assert.Equal(0, P1.GetTuJian(1).Level);

            P1.GetTuJian(1).AddExp(30);
            P1.GetTuJian(2).AddExp(10);
            Run("click UIPanel_TuJian/UIBlock_TuJianInfo/LevelUpButton");
            Assert.Equal(1, P1.GetTuJian(1).Level);
            Assert.Equal("Lv.1", Find("UIPanel_TuJian/UIBlock_TuJianInfo/Enemy_Lv").GetComponent<UILabel>().text);
            Run("hold LeftControl", "click UIPanel_TuJian/UIBlock_TuJianInfo/LevelUpButton", "release LeftControl");
            Assert.Equal(new[] { 2, 1 }, new[] { P1.GetTuJian(1).Level, P1.GetTuJian(2).Level });
            Assert.Equal(0f, P1.GetTuJian(1).CurEXp);
        }
    }
}
