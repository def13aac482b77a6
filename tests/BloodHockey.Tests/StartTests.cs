using Xunit;

namespace BloodHockey.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameStartsOnTheMainMenuWithItsEntries()
        {
            TestGame.Started();

            Assert.Equal(Game1.ControlState.Menu, TestGame.startControlState);
            Assert.Equal(MenuManager.MenuState.MainMenu, TestGame.startMenuState);
            Assert.Equal(new[] { "exhibition mode", "Tournament mode", "story mode", "challenge mode", "Leaderboards", "options", "quit" }, MenuManager.MainMenuText);
            Assert.NotNull(Game1.lightingEffect);
            Assert.Equal(8, GameManager.hockeyPlayerList.FindAll(h => h is Goalie == false && h is Ref == false).Count);
        }
    }
}
