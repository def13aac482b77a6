/*
 * Checks the state the shared running game opened in, menu control on the main menu, and the main
 * menu's entries in their order.
 */
using Xunit;

namespace BloodHockey.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameOpensOnTheMainMenuWithItsSevenEntries()
        {
            TestGame.Started();

            Assert.Equal(Game1.ControlState.Menu, TestGame.startControlState);
            Assert.Equal(MenuManager.MenuState.MainMenu, TestGame.startMenuState);
            // The array is compared entry by entry in order, so any renamed, reordered, added or
            // dropped entry fails the test.
            Assert.Equal(new[] { "exhibition mode", "Tournament mode", "story mode", "challenge mode", "Leaderboards", "options", "quit" }, MenuManager.MainMenuText);
        }
    }
}
