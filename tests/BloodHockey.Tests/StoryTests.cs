using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    public class StoryTests
    {
        static readonly Buttons[] formButtons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y };

        /// <summary>
        /// From the main menu, story mode chosen with pad one, the intro skipped and the
        /// facility supervisor's welcome read through: the hero free to walk.
        /// </summary>
        static Protag StartStory()
        {
            TestGame.MainMenu();
            Assert.False(StoryManager.usingKeyboard);
            // The main menu's third row is story mode.
            Assert.True(TestGame.PressUntil(Buttons.DPadDown, () => MenuManager.currentSlot == 2, 30));
            TestGame.PressPad(Buttons.A);
            Assert.True(TestGame.Until(() => Game1.controlState == Game1.ControlState.StoryMode, 600));
            Assert.Equal(StoryManager.Scene.Intro, StoryManager.currentScene);

            Assert.True(TestGame.PressUntil(Buttons.A, () => StoryManager.currentScene == StoryManager.Scene.PaperworkFacility, 1000));
            Protag me = StoryManager.playerSprite[0];
            Assert.True(TestGame.PressUntil(Buttons.A, () => me.activeMovement, 1000));
            return me;
        }

        [Fact]
        public void StoryModeRunsFromTheMainMenuThroughItsScenesToTheStorysMatch()
        {
            Protag me = StartStory();

            // To the desk, round the cubicle wall, and A starts a form: six buttons to type.
            Assert.True(TestGame.SteerTo(me.body, new Vector2(600, 400), 12, 300));
            Assert.True(TestGame.SteerTo(me.body, new Vector2(600, 445), 12, 300));
            TestGame.PressPad(Buttons.A);
            Assert.Equal(6, PaperworkFacility.paperworkInts.Count);

            // The first button right is taken; a wrong one then throws the form away.
            TestGame.PressPad(formButtons[PaperworkFacility.paperworkInts[0]]);
            Assert.Equal(1, PaperworkFacility.paperworkProgress);
            TestGame.PressPad(formButtons[(PaperworkFacility.paperworkInts[1] + 1) % 4]);
            Assert.Empty(PaperworkFacility.paperworkInts);
            Assert.Equal(0, PaperworkFacility.paperworkProgress);
            Assert.Equal(1, PaperworkFacility.errorCounter);
            Assert.Equal("erroneous input detected", PaperworkFacility.miscDialogue[0].name);

            // The supervisor's complaint is read through; then forms are typed right until the
            // phone rings.
            Assert.True(TestGame.PressUntil(Buttons.A, () => PaperworkFacility.miscDialogue.Count == 0 && me.activeMovement, 300));
            for (int i = 0; i < 2000 && !PaperworkFacility.isPhoneRinging; i++)
            {
                if (PaperworkFacility.paperworkInts.Count > 0)
                    TestGame.PressPad(formButtons[PaperworkFacility.paperworkInts[PaperworkFacility.paperworkProgress]]);
                else if (PaperworkFacility.paperworkCounter < 5)
                    TestGame.PressPad(Buttons.A);
                else
                    TestGame.Frames(1);
            }
            Assert.True(PaperworkFacility.isPhoneRinging);
            Assert.Equal(1, PaperworkFacility.errorCounter);

            // The phone: the voice is heard out and its question answered yes, which unlocks the punch.
            Assert.True(TestGame.SteerTo(me.body, new Vector2(640, 448), 8, 300));
            TestGame.PressPad(Buttons.A);
            Assert.True(TestGame.PressUntil(Buttons.A, () => PaperworkFacility.miscDialogue.Count > 0 && PaperworkFacility.miscDialogue[0].isQuestion && PaperworkFacility.miscDialogue[0].completed, 300));
            TestGame.PressPad(Buttons.DPadDown);
            TestGame.PressPad(Buttons.A);
            Assert.True(PaperworkFacility.rageSequence);
            Assert.True(TestGame.PressUntil(Buttons.A, () => me.activeMovement, 300));
            Assert.True(me.punchingEnabled);

            // B punches the supervisor: the alarm goes and the guards beat the hero down, which
            // takes him to the holding cell.
            TestGame.PressPad(Buttons.B);
            TestGame.Frames(5);
            Assert.True(PaperworkFacility.alarmTriggered);
            // Out of the cubicle, where the guards coming in from the left can see him, he walks
            // at the nearest one until they have knocked him out: their blows push him away from
            // them, and standing still they would carry him into the shredder at the room's end.
            Assert.True(TestGame.SteerTo(me.body, new Vector2(640, 385), 10, 300));
            for (int i = 0; i < 3000 && me.paperworkHealth > 0; i++)
            {
                Vector2 at = TestGame.Position(me.body);
                Goon nearest = StoryManager.Goons.OrderBy(g => Vector2.Distance(TestGame.Position(g.body), at)).First();
                TestGame.SteerTo(me.body, TestGame.Position(nearest.body), 0, 1);
            }
            Assert.True(me.alive);
            // The music at the options' loudest: the cell's fear music, played 1.4 times as loud
            // as the rest, is held to full volume.
            float music = MusicManager.optionsMusicVolume;
            MusicManager.optionsMusicVolume = 2;
            try
            {
                Assert.True(TestGame.Until(() => StoryManager.currentScene == StoryManager.Scene.HoldingCell, 600));
                Assert.Equal(1f, HoldingCell.fearMusic.Volume);
            }
            finally
            {
                MusicManager.optionsMusicVolume = music;
            }

            // The trial is read through with A; the coach's offer taken, the cell fades to the rink.
            Assert.True(TestGame.PressUntil(Buttons.A, () => GameManager.currentGameState == GameManager.gameState.tutorialMode, 3000));
            Assert.Equal(Game1.ControlState.PlayingGame, Game1.controlState);

            // The coach's lines up to the passing drill.
            Assert.True(TestGame.PressUntil(Buttons.A, () => Tutorial.phase == 3, 1500));
            HockeyMan skater = GameManager.hockeyPlayerList[0];
            for (int i = 0; i < 3000 && Tutorial.phase == 3; i++)
            {
                if (Tutorial.pass1Complete && Tutorial.pass2Complete && (skater.hasPuck || skater.isCharging))
                {
                    // The puck taken once more, pass is held down onto the mark, where the drill
                    // takes the puck; the charge is let go after.
                    TestGame.HoldPad(Buttons.A);
                    TestGame.SteerTo(skater.body, new Vector2(1222, 457), 20, 1);
                }
                else if (skater.hasPuck)
                {
                    Vector2 d = TestGame.Position(GameManager.hockeyPlayerList[Tutorial.pass1Complete ? 2 : 1].body) - TestGame.Position(skater.body);
                    d.Normalize();
                    TestGame.Stick(d.X, -d.Y);
                    TestGame.PressPad(Buttons.A);
                }
                else
                    TestGame.SteerTo(skater.body, TestGame.Position(PhysicsManager.puckList[0].body), 5, 1);
            }
            TestGame.HoldPad();
            TestGame.Stick(0, 0);
            Assert.True(Tutorial.passTutorialCompleted);

            Assert.True(TestGame.PressUntil(Buttons.A, () => Tutorial.phase == 6, 1000));
            for (int i = 0; i < 3000 && Tutorial.phase == 6; i++)
            {
                if (Tutorial.goals > 0 && Tutorial.shootingTutorialTimer >= 30)
                    TestGame.SteerTo(skater.body, new Vector2(1222, 457), 20, 1);
                else if (skater.hasPuck && Vector2.Distance(TestGame.Position(skater.body), new Vector2(1800, 460)) > 60)
                    TestGame.SteerTo(skater.body, new Vector2(1800, 460), 60, 1);
                else if (skater.hasPuck)
                {
                    // Aimed a little below the goal's centre.
                    TestGame.Stick(1, -0.2f);
                    TestGame.PressPad(Buttons.X);
                }
                else if (Tutorial.goals == 0)
                    TestGame.SteerTo(skater.body, TestGame.Position(PhysicsManager.puckList[0].body), 5, 1);
                else
                    TestGame.Frames(1);
            }
            TestGame.Stick(0, 0);
            Assert.True(Tutorial.shootTutorialCompleted);
            Assert.True(Tutorial.goals > 0);

            // The coach sends the hero to the showers.
            Assert.True(TestGame.PressUntil(Buttons.A, () => StoryManager.currentScene == StoryManager.Scene.Shower, 600));
            Assert.Equal(Game1.ControlState.StoryMode, Game1.controlState);

            // The teammates talk, then fight until someone is down: the hero walks at the nearest
            // one still standing and punches him in reach, as a player does. The story fades to the
            // office.
            Assert.True(TestGame.PressUntil(Buttons.A, () => Shower.phase == 2, 300));
            for (int i = 0; i < 5000 && Shower.phase == 2; i++)
            {
                Vector2 at = TestGame.Position(Shower.protag.body);
                ShowerNPC nearest = Shower.npcList.Where(n => n.currentAnimationState != ShowerNPC.AnimationState.KOed).OrderBy(n => Vector2.Distance(TestGame.Position(n.body), at)).First();
                if (Vector2.Distance(TestGame.Position(nearest.body), at) < 40)
                    TestGame.PressPad(Buttons.B);
                else
                    TestGame.SteerTo(Shower.protag.body, TestGame.Position(nearest.body), 30, 1);
            }
            Assert.True(TestGame.Until(() => StoryManager.currentScene == StoryManager.Scene.Office, 600));

            // The coach's briefing read through, the office fades into the story's match.
            Assert.True(TestGame.PressUntil(Buttons.A, () => Game1.controlState == Game1.ControlState.Menu, 1500));
            Assert.Equal(MenuManager.MenuState.ExhibitionMenu3_Story, MenuManager.menuState);
            Assert.True(TestGame.Until(() => GameManager.currentGameState == GameManager.gameState.warmUp, 600));
            Assert.True(MenuManager.storyModeMode);
            Assert.Equal(Game1.ControlState.PlayingGame, Game1.controlState);

            TestGame.MainMenu();
        }

        [Fact]
        public void TheHeroWhoWalksIntoTheFacilitysShredderEndsTheStoryInGameOver()
        {
            Protag me = StartStory();
            // Along the room to the far end, then down onto the shredder's belt.
            Assert.True(TestGame.SteerTo(me.body, new Vector2(1256, 400), 20, 600));
            TestGame.SteerTo(me.body, new Vector2(1256, 470), 5, 100);
            Assert.False(me.alive);
            Assert.True(TestGame.Until(() => StoryManager.currentScene == StoryManager.Scene.GameOver, 600));
            TestGame.MainMenu();
        }
    }
}
