using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Xunit;

namespace BloodHockey.Tests
{
    // Key states are set by hand and handed to Controller.handleInput, so no window or device is
    // needed; the menu sounds and the skater's charge sounds need OpenAL (ALSOFT_DRIVERS=null).
    public class ControllerTests
    {
        static SoundEffect Silence()
        {
            return new SoundEffect(new byte[800], 8000, AudioChannels.Mono);
        }

        static void Press(params Keys[] keys)
        {
            Controller.oldInput = Controller.input;
            Controller.input = new KeyboardState(keys);
            Controller.handleInput();
        }

        [Fact]
        public void MenuKeysMoveTheMainMenuSlotAndEnterOpensTheChosenScreen()
        {
            Game1.MenuBloop = Silence();
            Game1.MenuSelect = Silence();
            if (MenuManager.MainMenuText.Count == 0)
                MenuManager.MainMenuText.AddRange(new[] { "exhibition mode", "Tournament mode", "challenge mode", "Leaderboards", "options", "quit" });
            Camera._menuTransform = Matrix.Identity;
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
            Game1.world = new World(Vector2.Zero);
            ConvertUnits.SetDisplayUnitToSimUnitRatio(25);
            Game1.charge = Silence();
            Game1.shotCharge = Silence();
            HockeyMan skater = new HockeyMan(new Vector2(500, 400), null, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 0, HockeyMan.Team.home, true);
            skater.hasPuck = true;
            GameManager.hockeyPlayerList.Clear();
            GameManager.hockeyPlayerList.Add(skater);
            GameManager.playerList.Clear();
            GameManager.HomePlayerList.Clear();
            GameManager.AwayPlayerList.Clear();
            GameManager.newPlayer(0, Player.controlMethod.keyboard, Player.team.home);
            GameManager.currentGameState = GameManager.gameState.playingNormal;
            Game1.controlState = Game1.ControlState.PlayingGame;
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
