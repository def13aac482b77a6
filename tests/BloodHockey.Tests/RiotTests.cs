using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    /// <summary>
    /// The story's match, from where the office starts it, to its end: won, the Finnish crowd
    /// riots, and the hero fights his way to the exit or is knocked out; lost, the story ends at
    /// once.
    /// </summary>
    public class RiotTests
    {
        [Fact]
        public void TheStorysMatchWonEndsInTheRiotWhoseExitLeadsToTheResurfacerAndANewExhibitionAfterItStartsAfresh()
        {
            HockeyMan hero = PlayIntoTheFight();
            // Pad one plays the hero, and him alone, whichever teammate the match left it on.
            Assert.Same(hero, Assert.Single(GameManager.hockeyPlayerList, h => h.isControlled));
            Assert.Equal(0, GameManager.playerList[0].indexBeingControlled);

            // On his way, pad one's stick skates the hero up to the nearest rioter on his feet away
            // from the gap (the chase must not carry him out first), and B, pressed with rioters on
            // their feet in reach, knocks one down on the frame it goes down.
            Vector2 gap = new Vector2(1124, -25);
            bool OnHisFeet(HockeyMan h) => h.riotMode && h.state != HockeyMan.CharacterState.fallen && h.state != HockeyMan.CharacterState.stunned;
            List<HockeyMan> InReach() => GameManager.hockeyPlayerList.Where(h => OnHisFeet(h) && hero.state == HockeyMan.CharacterState.skating
                && Vector2.Distance(h.body.Position, hero.body.Position) <= hero.checkRange * 0.8f).ToList();
            bool punched = false;
            for (int i = 0; i < 600 && !punched && hero.riotHealth > 0; i++)
            {
                List<HockeyMan> near = InReach();
                if (near.Count > 0)
                {
                    TestGame.HoldPad(Buttons.B);
                    TestGame.Frames(1);
                    punched = near.Any(h => !OnHisFeet(h));
                    TestGame.HoldPad();
                    TestGame.Frames(1);
                }
                else
                    TestGame.SteerTo(hero.body, TestGame.Position(GameManager.hockeyPlayerList.Where(h => OnHisFeet(h) && Vector2.Distance(TestGame.Position(h.body), gap) > 150)
                        .OrderBy(h => Vector2.Distance(h.body.Position, hero.body.Position)).First().body), 0, 1);
            }
            Assert.True(punched, "no punch landed on a rioter");

            // Then up to the gap under the red pointer, through the crowd that roams about it: B
            // for any rioter on his feet in reach, else the stick.
            for (int i = 0; i < 1500 && Riot.phase == Riot.riotRules.fight && hero.riotHealth > 0; i++)
            {
                Vector2 at = TestGame.Position(hero.body);
                if (InReach().Count > 0)
                    TestGame.PressPad(Buttons.B);
                else
                    TestGame.SteerTo(hero.body, System.Math.Abs(at.X - gap.X) < 30 && at.Y < 80 ? gap : new Vector2(gap.X, 50), 10, 1);
            }
            Assert.True(hero.riotHealth > 0);

            // Phase 20: the rioters are back and scared, and pad one drives the riot resurfacer.
            Assert.Equal(20, Riot.phase);
            Zamboni resurfacer = Assert.Single(GameManager.Zambonis);
            Assert.True(resurfacer.playerControlled);
            Assert.Contains(GameManager.hockeyPlayerList, h => h.riotMode && h.riotScared);
            Vector2 start = TestGame.Position(resurfacer.body);
            TestGame.Stick(-1, 0);
            TestGame.Frames(60);
            TestGame.Stick(0, 0);
            Assert.True(TestGame.Position(resurfacer.body).X < start.X - 50, "the stick did not drive the resurfacer");

            // The pause menu's quit ("quit" is its sixth row, then confirmed) leaves the story.
            TestGame.Press(Keys.Escape);
            Assert.True(TestGame.PressUntil(Keys.Down, () => OptionsMenu.currentSlot == 5, 6));
            TestGame.Press(Keys.Enter);
            TestGame.Press(Keys.Enter);
            Assert.Equal(Game1.ControlState.Menu, Game1.controlState);
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);

            // A new exhibition through the menus, the keyboard playing home, starts afresh.
            TestGame.StartExhibition();

            Assert.Equal(1, GameManager.period);
            Assert.Equal((0, 0), (GameManager.homeGoals, GameManager.awayGoals));
            Assert.Equal((0, 0), (StatsManager.homeShots, StatsManager.awayShots));
            Assert.DoesNotContain(GameManager.hockeyPlayerList, h => h.riotMode);
            Assert.Empty(GameManager.Zambonis);
            for (int i = 6; i < 10; i++)
                Assert.Equal(HockeyMan.Team.away, GameManager.hockeyPlayerList[i].team);
            TestGame.MainMenu();
        }

        [Fact]
        public void TheHeroKnockedOutInTheRiotEndsTheStoryAndTheGameOverScreenLeadsToAFreshMainMenu()
        {
            HockeyMan hero = PlayIntoTheFight();

            // His last blow lands, and the riot's own code knocks him out and ends the story.
            hero.riotHealth = 0;
            Assert.True(TestGame.Until(() => StoryManager.currentScene == StoryManager.Scene.GameOver, 1500));
            Assert.Equal(Game1.ControlState.StoryMode, Game1.controlState);
            Assert.True(TestGame.PressUntil(Buttons.A, () => Game1.controlState == Game1.ControlState.Menu, 600));
            TestGame.Frames(30);
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);
            Assert.Equal(1, GameManager.period);
            Assert.Equal((0, 0), (GameManager.homeGoals, GameManager.awayGoals));
            Assert.DoesNotContain(GameManager.hockeyPlayerList, h => h.riotMode);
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
        /// The story's match won: the crowd shakes the stands, jumps onto the ice and a teammate
        /// speaks; pad one reads the bubbles out, and the last one starts the fight. Returns the
        /// hero.
        /// </summary>
        static HockeyMan PlayIntoTheFight()
        {
            PlayStorysMatchTo(homeGoals: 2, awayGoals: 0);
            Assert.Equal(GameManager.gameState.Riot, GameManager.currentGameState);
            Assert.True(TestGame.Until(() => Riot.dialogue.Count > 0, 1500));
            Assert.Contains(GameManager.hockeyPlayerList, h => h.riotMode);
            Assert.True(TestGame.PressUntil(Buttons.A, () => Riot.phase == Riot.riotRules.fight, 300));
            return GameManager.hockeyPlayerList[0];
        }

        /// <summary>
        /// The story's match, started as the office starts it, with pad one on a teammate of the
        /// hero, brought to the last moment of its third period at the given score; the game's
        /// clock ends it, and a press of pad one at "press any key to continue" moves on.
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
            // Pad one's Y, pressed while his skater has no puck, hands him the teammate nearest it.
            Assert.True(TestGame.PressUntil(Buttons.Y, () => GameManager.playerList[0].indexBeingControlled != 0, 600));
            TestGame.EndMatch(homeGoals, awayGoals);
            Assert.NotEqual(0, GameManager.playerList[0].indexBeingControlled);
            TestGame.PressPad(Buttons.A);
        }
    }
}
