using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    /// <summary>
    /// The story's match, from where the office starts it, to its end: won, the Finnish crowd
    /// riots and the hero's knock-out ends the story; lost, the story ends at once.
    /// </summary>
    public class RiotTests
    {
        [Fact]
        public void TheStorysMatchWonEndsInTheRiotAndANewExhibitionAfterItStartsAfresh()
        {
            PlayStorysMatchTo(homeGoals: 2, awayGoals: 0);

            // The crowd shakes the stands, jumps onto the ice and a teammate speaks; pad one
            // reads the bubbles out, and the last one starts the fight.
            Assert.Equal(GameManager.gameState.Riot, GameManager.currentGameState);
            Assert.True(TestGame.Until(() => Riot.dialogue.Count > 0, 1500));
            Assert.Contains(GameManager.hockeyPlayerList, h => h.riotMode);
            Assert.True(TestGame.PressUntil(Buttons.A, () => Riot.phase == Riot.riotRules.fight, 300));

            // The rioters' blows would take long to wear the hero down (the match's end leaves him
            // celebrating, unable to skate to them); his last blow lands, and the riot's own code
            // knocks him out and ends the story.
            GameManager.hockeyPlayerList[0].riotHealth = 0;
            Assert.True(TestGame.Until(() => StoryManager.currentScene == StoryManager.Scene.GameOver, 1500));
            Assert.Equal(Game1.ControlState.StoryMode, Game1.controlState);
            Assert.True(TestGame.PressUntil(Buttons.A, () => Game1.controlState == Game1.ControlState.Menu, 600));
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);

            // A new exhibition through the menus, the keyboard playing home, starts afresh.
            TestGame.StartExhibition();

            Assert.Equal(1, GameManager.period);
            Assert.Equal((0, 0), (GameManager.homeGoals, GameManager.awayGoals));
            Assert.Equal((0, 0), (StatsManager.homeShots, StatsManager.awayShots));
            Assert.DoesNotContain(GameManager.hockeyPlayerList, h => h.riotMode);
            for (int i = 6; i < 10; i++)
                Assert.Equal(HockeyMan.Team.away, GameManager.hockeyPlayerList[i].team);
            TestGame.MainMenu();
        }

        [Fact]
        public void TheStorysMatchLostEndsTheStory()
        {
            PlayStorysMatchTo(homeGoals: 0, awayGoals: 1);

            Assert.Equal(Game1.ControlState.StoryMode, Game1.controlState);
            Assert.Equal(StoryManager.Scene.GameOver, StoryManager.currentScene);
            Assert.DoesNotContain(GameManager.hockeyPlayerList, h => h.riotMode);
            TestGame.MainMenu();
        }

        /// <summary>
        /// The story's match, started as the office starts it, brought to the last moment of its
        /// third period at the given score; the game's clock ends it, and a press of pad one at
        /// "press any key to continue" moves on.
        /// </summary>
        static void PlayStorysMatchTo(int homeGoals, int awayGoals)
        {
            TestGame.MainMenu();
            // Where the office stands when its fade-out ends.
            Game1.controlState = Game1.ControlState.StoryMode;
            StoryManager.currentScene = StoryManager.Scene.Office;
            StoryManager.triggerMatchTwo();

            Assert.True(TestGame.Until(() => GameManager.currentGameState == GameManager.gameState.warmUp, 600));
            TestGame.SkipWarmUp();
            TestGame.EndMatch(homeGoals, awayGoals);
            TestGame.PressPad(Buttons.A);
        }
    }
}
