using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace BloodHockey.Tests
{
    // Draws the menus in the shared running game (needs a display: Xvfb in CI).
    public class MenuTests
    {
        static int GreenPixels()
        {
            Game1 game = TestGame.Started();
            Color[] pixels = new Color[game.GraphicsDevice.PresentationParameters.BackBufferWidth * game.GraphicsDevice.PresentationParameters.BackBufferHeight];
            game.GraphicsDevice.GetBackBufferData(pixels);
            return Array.FindAll(pixels, c => c.G > 100 && c.R < 60 && c.B < 60).Length;
        }

        [Fact]
        public void EveryMenuScreenDrawsAndTheMainMenuMarksTheChosenEntry()
        {
            TestGame.Started();
            Game1.controlState = Game1.ControlState.Menu;
            GameManager.currentGameState = GameManager.gameState.NotInAGame;
            TournamentManager.generateNewTournament(0);
            // The win/loss screen is only drawn after WinLoss has set it up at the end of a match.
            foreach (MenuManager.MenuState state in Enum.GetValues(typeof(MenuManager.MenuState)))
            {
                if (state == MenuManager.MenuState.WinLossScreen)
                    continue;
                MenuManager.menuState = state;
                MenuManager.currentSlot = 0;
                TestGame.Frames(1);
            }

            MenuManager.menuState = MenuManager.MenuState.MainMenu;
            MenuManager.faderIntoStoryMode = 1;
            TestGame.Frames(1);
            Assert.True(GreenPixels() > 50, "no entry of the main menu is marked");
        }

        [Fact]
        public void TheRecapWorksOutShotAndSavePercentagesAndZeroSavesGiveZero()
        {
            TestGame.Started();
            Game1.controlState = Game1.ControlState.Menu;
            MenuManager.menuState = MenuManager.MenuState.exhibitionRecap;
            MenuManager.scorePhase = -1;
            MenuManager.scoreDelayTimer = 100;
            GameManager.homeGoals = 3;
            GameManager.awayGoals = 2;
            StatsManager.homeShots = 12;
            StatsManager.homeGoalieSaves = 8;
            StatsManager.awayGoalieSaves = 0;
            TestGame.Frames(1);

            Assert.Equal(25, StatsManager.homeShotPerc);
            Assert.Equal(75, StatsManager.homeGoaliePerc);
            Assert.Equal(0, StatsManager.awayGoaliePerc);
            MenuManager.menuState = MenuManager.MenuState.MainMenu;
        }
    }
}
