using Xunit;

namespace Game.Tests
{
    public class StartTests : Play
    {
        [Fact]
        public void TheMenuOpensTheSlotListForANewGame()
        {
            Assert.False(Shown("UIPanelSaveLoad"));
            Run("click UIpanelStart/NewGame");
            Assert.True(Shown("UIPanelSaveLoad/SaveLoad_MTF/0/NewGameButton"));
        }
    }
}
