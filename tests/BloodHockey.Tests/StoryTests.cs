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
