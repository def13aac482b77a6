using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    public class StoryTests
    {
        static void NextPhaseFrom(StoryManager.Scene scene)
        {
            StoryManager.currentScene = scene;
            StoryManager.nextScene = scene;
            StoryManager.fadingOut = false;
            StoryManager.nextPhase();
        }

        [Fact]
        public void StoryModeChosenInTheMainMenuFadesIntoTheIntro()
        {
            TestGame.Frames(1);
            Game1.controlState = Game1.ControlState.Menu;
            MenuManager.menuState = MenuManager.MenuState.MainMenu;
            MenuManager.currentSlot = 2;
            MenuManager.toggleSelection();
            for (int i = 0; i < 600 && Game1.controlState != Game1.ControlState.StoryMode; i++)
                TestGame.Frames(1);

            Assert.Equal(Game1.ControlState.StoryMode, Game1.controlState);
            Assert.Equal(StoryManager.Scene.Intro, StoryManager.currentScene);
            TestGame.Frames(5);
        }

        [Fact]
        public void TheStoryRunsFromTheFacilityThroughTheTutorialToTheOffice()
        {
            TestGame.Started();
            Game1.controlState = Game1.ControlState.StoryMode;
            StoryManager.ChangeScene(StoryManager.Scene.PaperworkFacility);
            TestGame.Frames(120);
            StoryManager.ChangeScene(StoryManager.Scene.HoldingCell);
            TestGame.Frames(120);

            StoryManager.triggerTutorialMode();
            TestGame.Frames(120);
            Assert.Equal(GameManager.gameState.tutorialMode, GameManager.currentGameState);

            Tutorial.endTutorialMode();
            TestGame.Frames(120);
            Assert.Equal(StoryManager.Scene.Shower, StoryManager.currentScene);
            StoryManager.nextPhase();
            TestGame.Frames(200);
            Assert.Equal(StoryManager.Scene.Office, StoryManager.currentScene);

            StoryManager.triggerGameOver();
            TestGame.Frames(60);
            StoryManager.quitStoryMode();
            TestGame.Frames(2);
        }

        [Fact]
        public void TheStorysMatchWonStartsTheRiotAndTheHerosKnockOutEndsTheStory()
        {
            TestGame.Started();
            OptionsMenu.quitToMainMenu();
            StoryManager.triggerMatchTwo();
            for (int i = 0; i < 900 && GameManager.currentGameState != GameManager.gameState.warmUp; i++)
                TestGame.Frames(1);
            Assert.Equal(GameManager.gameState.warmUp, GameManager.currentGameState);

            GameManager.homeGoals = 2;
            GameManager.triggerEndOfGame();
            GameManager.endOfGameTimer = 4;
            Controller.input = new KeyboardState(Keys.Enter);
            Controller.oldInput = new KeyboardState();
            Controller.handleInput();
            Assert.Equal(GameManager.gameState.Riot, GameManager.currentGameState);

            // The crowd shakes, jumps onto the ice and a teammate speaks.
            TestGame.Frames(800);
            Assert.Equal(Riot.riotRules.dialogue, Riot.phase);
            Riot.phase = Riot.riotRules.fight;
            TestGame.Frames(60);
            GameManager.hockeyPlayerList[0].riotHealth = 0;
            for (int i = 0; i < 1200 && Game1.controlState != Game1.ControlState.StoryMode; i++)
                TestGame.Frames(1);
            Assert.Equal(StoryManager.Scene.GameOver, StoryManager.currentScene);
            StoryManager.quitStoryMode();

            // The next match has its own roster back: no rioters, the opposing skaters at 6..9.
            TestGame.Match();
            Assert.DoesNotContain(GameManager.hockeyPlayerList, h => h.riotMode);
            for (int i = 6; i < 10; i++)
                Assert.Equal(HockeyMan.Team.away, GameManager.hockeyPlayerList[i].team);
            Assert.NotEmpty(SpectatorManager.spectators);
            OptionsMenu.quitToMainMenu();
        }

        [Fact]
        public void NextPhaseFadesIntoTheSceneThatFollowsInTheStory()
        {
            NextPhaseFrom(StoryManager.Scene.Intro);
            Assert.True(StoryManager.fadingOut);
            Assert.Equal(StoryManager.Scene.PaperworkFacility, StoryManager.nextScene);

            NextPhaseFrom(StoryManager.Scene.PaperworkFacility);
            Assert.Equal(StoryManager.Scene.HoldingCell, StoryManager.nextScene);

            NextPhaseFrom(StoryManager.Scene.Shower);
            Assert.Equal(StoryManager.Scene.Office, StoryManager.nextScene);

            // The cell leaves for the rink by itself; nextPhase starts no fade there.
            NextPhaseFrom(StoryManager.Scene.HoldingCell);
            Assert.False(StoryManager.fadingOut);
        }
    }
}
