using Xunit;

namespace BloodHockey.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameStartsOnTheMainMenuWithItsEntries()
        {
            TestGame.Frames(30);

            Assert.Equal(Game1.ControlState.Menu, Game1.controlState);
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);
            Assert.Equal(new[] { "exhibition mode", "Tournament mode", "story mode", "challenge mode", "Leaderboards", "options", "quit" }, MenuManager.MainMenuText);
            Assert.NotNull(Game1.lightingEffect);
            Assert.Equal(8, GameManager.hockeyPlayerList.FindAll(h => h is Goalie == false && h is Ref == false).Count);
        }
    }
}
