using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    // Key states are set by hand and handed to Controller.handleInput, in the shared running game
    // (needs a display: Xvfb in CI).
    public class ControllerTests
    {
        static void Press(params Keys[] keys)
        {
            Controller.oldInput = Controller.input;
            Controller.input = new KeyboardState(keys);
            Controller.handleInput();
        }

        [Fact]
        public void MenuKeysMoveTheMainMenuSlotAndEnterOpensTheChosenScreen()
        {
            TestGame.Started();
            Game1.controlState = Game1.ControlState.Menu;
            MenuManager.menuState = MenuManager.MenuState.MainMenu;
            MenuManager.currentSlot = 0;
            MenuManager.delayInputTimer = 1;
            Controller.input = new KeyboardState();

            Press(Keys.Down);
            Press();
            Press(Controller.DOWN_kb);
            Assert.Equal(2, MenuManager.currentSlot);
            Press(Keys.Up);
            Assert.Equal(1, MenuManager.currentSlot);

            Press(Keys.Enter);
            Assert.Equal(MenuManager.MenuState.TournamentSetup, MenuManager.menuState);
        }

        [Fact]
        public void HoldingShootChargesTheSkatersShotAndLettingGoReleasesIt()
        {
            TestGame.Match();
            HockeyMan skater = GameManager.hockeyPlayerList[GameManager.playerList[0].indexBeingControlled];
            skater.state = HockeyMan.CharacterState.skating;
            skater.hasPuck = true;
            GameManager.currentGameState = GameManager.gameState.playingNormal;
            Controller.input = new KeyboardState();

            Press(Controller.SHOOT_kb, Controller.UP_kb);
            Assert.Equal(HockeyMan.CharacterState.shooting, skater.state);
            Assert.True(skater.isCharging);
            Assert.True(skater.isShot);

            // Up at the release aims the shot the full half goal above the centre.
            Press(Controller.UP_kb);
            Assert.False(skater.isCharging);
            Assert.Equal(-GameManager.HalfTheGoalsHeight, skater.aimDisplacement);
        }
    }
}
