/*
 * Plays the new-game path with the name Hero and checks that the main scene is active, the player
 * record holds the name, the current battle holds at least one enemy character and the battle info
 * panel is shown.
 */
using SyviTec;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : Play
    {
        [Fact]
        public void ANewGameLoadsTheGameScreenAndItsMapBattleRuns()
        {
            Run("click UIpanelStart/NewGame",
                "click UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton",
                "type UIPanel_NewGame_LoadPlayerName/UIInput Hero",
                "click UIPanel_NewGame_LoadPlayerName/SureButton",
                "wait 3");
            Assert.Equal("MainScene", Engine.ActiveScene);
            Assert.Equal("Hero", OverAllData_Controller.Cha_Dic[1].StringName);
            var battle = FrameWorkHelper.MonoSingleton<SyviTec.BattleSystem.BattleManagerCenter>.Instance;
            Assert.Contains(battle.battle_Characters_CurBattle, c => c.Cur_BattleType == SyviTec.BattleSystem.Character_BattleType.Enemy);
            Assert.True(Shown("UIPanel_BattleInfo"));
        }
    }
}
