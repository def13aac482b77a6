using System;
using System.Collections.Generic;
using System.Diagnostics;
using FarseerPhysics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    // Exhibition matches started from the main menu with the keyboard and played in the shared
    // running game (needs a display: Xvfb in CI).
    public class ExhibitionTests : IDisposable
    {
        // What the menus keep between matches and these tests change, put back after each test.
        readonly int periodLength = MenuManager.periodLength;
        readonly MenuManager.TeamChoice keyboardChoice = MenuManager.MouseChoice, padChoice = MenuManager.Pad1Choice;

        public void Dispose()
        {
            TestGame.MainMenu();
            MenuManager.periodLength = periodLength;
            MenuManager.MouseChoice = keyboardChoice;
            MenuManager.Pad1Choice = padChoice;
        }

        /// <summary>
        /// From the main menu to the first face-off of an exhibition match, the warm-up skipped.
        /// Returns once the puck has dropped.
        /// </summary>
        internal static void StartMatch(int minutes = 0)
        {
            TestGame.MainMenu();
            TestGame.StartExhibition(minutes);
            TestGame.SkipWarmUp();
            // The two face-off men may play the puck 0.3 s after the drop.
            TestGame.Until(() => GameManager.centerActivateTimer >= GameManager.centerActivateTime, 120);
        }

        static HockeyMan KeyboardSkater()
        {
            Player keyboard = Assert.Single(GameManager.playerList);
            Assert.Equal(Player.controlMethod.keyboard, keyboard.controlBeingUsed);
            return GameManager.hockeyPlayerList[keyboard.indexBeingControlled];
        }

        static void Put(HockeyMan man, Vector2 at)
        {
            man.body.Position = ConvertUnits.ToSimUnits(at);
            man.body.LinearVelocity = Vector2.Zero;
        }

        /// <summary>
        /// One frame of the keyboard's player: skates for the puck, carries it at the goal he
        /// attacks and shoots from near it, and swipes at face-offs.
        /// </summary>
        static void PlayAFrame(int frame)
        {
            HockeyMan me = KeyboardSkater();
            Vector2 at = ConvertUnits.ToDisplayUnits(me.body.Position);
            Vector2 goal = GameManager.period == 1 || GameManager.period == 3 ? GameManager.GoalCenterSpotAway : GameManager.GoalCenterSpotHome;
            Vector2 to = me.hasPuck ? goal : PhysicsManager.puckList[0].worldLocation;
            var keys = new List<Keys>();
            if (Math.Abs(to.X - at.X) > 10) keys.Add(to.X > at.X ? Controller.RIGHT_kb : Controller.LEFT_kb);
            if (Math.Abs(to.Y - at.Y) > 10) keys.Add(to.Y > at.Y ? Controller.DOWN_kb : Controller.UP_kb);
            if ((GameManager.currentGameState == GameManager.gameState.playingFaceOff && frame % 2 == 0)
                || (me.hasPuck && Vector2.Distance(at, goal) < 450 && frame % 8 < 6))
                keys.Add(Controller.SHOOT_kb);
            TestGame.Hold(keys.ToArray());
            TestGame.Frames(1);
        }

        [Fact]
        public void AnExhibitionOfOneMinutePeriodsIsPlayedOnTheClockAndEndsOnTheRecapOfItsOwnCounts()
        {
            Stopwatch clock = Stopwatch.StartNew();
            StartMatch(1);
            Assert.Equal(1, GameManager.period);
            Assert.InRange(GameManager.periodTime, 55f, 60f);
            KeyboardSkater();

            // Play until the game says it is over (a tie after three periods goes on to a
            // golden goal), skipping each intermission once it can be skipped.
            int frame = 0, intermissions = 0, faceOffs = 1, homeGoals = 0, awayGoals = 0;
            float clockBefore = GameManager.periodTime;
            GameManager.gameState last = GameManager.currentGameState;
            while (GameManager.currentGameState != GameManager.gameState.endOfGame && clock.Elapsed.TotalMinutes < 7.5)
            {
                clockBefore = GameManager.periodTime;
                if (GameManager.currentGameState == GameManager.gameState.intermission && GameManager.intermissionTimer > 5.5f)
                    TestGame.Press(Keys.Enter);
                else
                    PlayAFrame(frame++);

                GameManager.gameState now = GameManager.currentGameState;
                if (now != last && now == GameManager.gameState.intermission)
                {
                    intermissions++;
                    Assert.True(clockBefore < 1, "an intermission began with " + clockBefore + " s on the clock");
                    // Only a tie goes on past the third period.
                    if (GameManager.period == 4)
                        Assert.Equal(GameManager.homeGoals, GameManager.awayGoals);
                }
                if (now != last && now == GameManager.gameState.playingFaceOff)
                    faceOffs++;
                homeGoals += GameManager.homeGoals > homeGoals ? 1 : 0;
                awayGoals += GameManager.awayGoals > awayGoals ? 1 : 0;
                last = now;
            }
            TestGame.Hold();
            Assert.Equal(GameManager.gameState.endOfGame, GameManager.currentGameState);
            // The clock ended the third period, or, after a tie and a third intermission,
            // a goal ended the overtime.
            Assert.Equal(4, GameManager.period);
            Assert.True((intermissions == 2 && clockBefore < 1) || intermissions == 3, intermissions + " intermissions, " + clockBefore + " s left");
            Assert.NotEqual(GameManager.homeGoals, GameManager.awayGoals);
            Assert.Equal(homeGoals, GameManager.homeGoals);
            Assert.Equal(awayGoals, GameManager.awayGoals);

            // "press any key" is offered once the celebration has run three seconds.
            TestGame.Until(() => GameManager.endOfGameTimer > 3.2f, 600);
            TestGame.Press(Keys.Enter);
            Assert.Equal(Game1.ControlState.Menu, Game1.controlState);
            Assert.Equal(MenuManager.MenuState.exhibitionRecap, MenuManager.menuState);

            // A press speeds the tally up; it then stands at the match's own counts.
            TestGame.Press(Keys.Enter);
            Assert.True(TestGame.Until(() => MenuManager.scorePhase >= 10, 1500), "the recap's tally did not finish");
            Assert.Equal(GameManager.homeGoals, StatsManager.homeGoals);
            Assert.Equal(GameManager.awayGoals, StatsManager.awayGoals);
            Assert.InRange(StatsManager.homeFaceOffWins + StatsManager.awayFaceOffWins, 0, faceOffs);
            Assert.True(StatsManager.homeChecks + StatsManager.awayChecks > 0);
            Assert.Equal(new[] { StatsManager.homeFaceOffWins, StatsManager.homeShots, StatsManager.homeShotPerc, StatsManager.homePasses, StatsManager.homeChecks,
                StatsManager.homeFalls, StatsManager.homeFightWins, StatsManager.homeGoalieSaves, StatsManager.homeGoaliePerc },
                new[] { MenuManager.faceOffCounter_home, MenuManager.shotCounter_home, MenuManager.shotPercCounter_home, MenuManager.passCounter_home, MenuManager.checksOffCounter_home,
                MenuManager.knockdownsffCounter_home, MenuManager.brawlsOffCounter_home, MenuManager.goalieSavesCounter_home, MenuManager.goalieSavesPercCounter_home });
            Assert.Equal(new[] { StatsManager.awayFaceOffWins, StatsManager.awayShots, StatsManager.awayShortPerc, StatsManager.awayPasses, StatsManager.awayChecks,
                StatsManager.awayFalls, StatsManager.awayFightWins, StatsManager.awayGoalieSaves, StatsManager.awayGoaliePerc },
                new[] { MenuManager.faceOffCounter_away, MenuManager.shotCounter_away, MenuManager.shotPercCounter_away, MenuManager.passCounter_away, MenuManager.checksOffCounter_away,
                MenuManager.knockdownsffCounter_away, MenuManager.brawlsOffCounter_away, MenuManager.goalieSavesCounter_away, MenuManager.goalieSavesPercCounter_away });
            Assert.Equal(StatsManager.homeShots > 0 ? GameManager.homeGoals * 100 / StatsManager.homeShots : 0, StatsManager.homeShotPerc);

            TestGame.Press(Keys.Enter);
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);
            Assert.Equal(0, GameManager.homeGoals + GameManager.awayGoals);
        }

        [Fact]
        public void AShotHeldAndLetGoNextToTheGoalGoesInAndScoresForTheShooter()
        {
            StartMatch();
            // In the first period home shoots at the right goal. Whoever has the puck loses it,
            // and it is put loose on the stick of the keyboard's skater, just above the goalie,
            // whose reach ends at the top post.
            HockeyMan me = KeyboardSkater();
            Puck puck = PhysicsManager.puckList[0];
            GameManager.hockeyPlayerList[puck.indexOfController].hasPuck = false;
            puck.state = Puck.puckState.loose;
            puck.body.CollidesWith = FarseerPhysics.Dynamics.Category.All;
            Put(me, new Vector2(2014, 290));
            puck.body.Position = me.body.Position;
            puck.body.LinearVelocity = Vector2.Zero;
            Assert.True(TestGame.Until(() => me.hasPuck, 10), "the skater did not take the puck");
            int home = GameManager.homeGoals, away = GameManager.awayGoals, shots = StatsManager.homeShots;

            // Up and right at the release aims at the upper half of the goal, behind the goalie.
            TestGame.Hold(Controller.SHOOT_kb);
            TestGame.Frames(1);
            TestGame.Hold(Controller.UP_kb, Controller.RIGHT_kb);
            TestGame.Frames(1);
            TestGame.Hold();
            TestGame.Until(() => GameManager.currentGameState != GameManager.gameState.playingNormal, 30);

            Assert.False(me.hasPuck);
            Assert.Equal(shots + 1, StatsManager.homeShots);
            Assert.Equal(GameManager.gameState.playingGoal, GameManager.currentGameState);
            Assert.Equal(home + 1, GameManager.homeGoals);
            Assert.Equal(away, GameManager.awayGoals);
        }

        [Fact]
        public void TheComputersAwayCentreSwipesAtTheFaceOffAndWinsItFromAKeyboardThatDoesNot()
        {
            // Nothing is pressed at the drop, so only the away centre's own swipes send the puck,
            // toward the end away attacks in the first period.
            StartMatch();
            Assert.Equal(GameManager.PuckDirection.right, GameManager.puckDirection);
            Assert.Equal(0, StatsManager.homeFaceOffWins);
            Assert.Equal(1, StatsManager.awayFaceOffWins);
        }

        [Fact]
        public void TheCheckKeyKnocksDownAnOpponentInReach()
        {
            StartMatch();
            // Away from the puck, an opponent without it a skater's width off the keyboard's
            // skater (the one he controls now: a teammate who takes the puck takes the control
            // with it). The computer rolls for the opponent's own check as soon as he is beside a
            // skater of the other side, then not again for a second: they are put there until
            // that roll has been made and missed, with the next one at least half a second away.
            HockeyMan me = null, opponent = null;
            bool ready = false;
            for (int i = 0; i < 600 && !ready; i++)
            {
                me = KeyboardSkater();
                opponent = GameManager.hockeyPlayerList.GetRange(6, 4).Find(h => !h.hasPuck);
                ready = me.state == HockeyMan.CharacterState.skating && opponent.state == HockeyMan.CharacterState.skating && !me.hasPuck;
                if (ready)
                {
                    Put(me, new Vector2(1120, 780));
                    Put(opponent, new Vector2(1145, 780));
                }
                TestGame.Frames(1);
                ready = ready && me == KeyboardSkater() && !me.hasPuck && !opponent.hasPuck && me.state == HockeyMan.CharacterState.skating
                    && opponent.state == HockeyMan.CharacterState.skating && opponent.AICheckTimer < 0.5f;
            }
            Assert.True(ready, "the opponent's own check roll did not miss");

            // The check lands on the frame the key goes down. Whether he falls or is only stunned
            // is a roll weighted by the two sizes.
            TestGame.Hold(Controller.CHECK_kb);
            TestGame.Frames(1);
            Assert.Contains(opponent.state, new[] { HockeyMan.CharacterState.fallen, HockeyMan.CharacterState.stunned });
            TestGame.Hold();
        }

        [Fact]
        public void EscapePausesTheMatchClockResumeRestartsItAndQuitAsksBeforeReturningToTheMainMenu()
        {
            StartMatch();
            TestGame.Press(Keys.Escape);
            Assert.Equal(GameManager.gameState.Menu, GameManager.currentGameState);
            float paused = GameManager.periodTime;
            TestGame.Frames(30);
            Assert.Equal(paused, GameManager.periodTime);

            // "resume" is the fifth row of the pause menu, "quit" the sixth.
            for (int i = 0; i < 6 && OptionsMenu.currentSlot != 4; i++)
                TestGame.Press(Keys.Down);
            TestGame.Press(Keys.Enter);
            Assert.Equal(GameManager.gameState.playingNormal, GameManager.currentGameState);
            Assert.True(TestGame.Until(() => GameManager.periodTime < paused, 30), "the clock did not run again");

            TestGame.Press(Keys.Escape);
            for (int i = 0; i < 6 && OptionsMenu.currentSlot != 5; i++)
                TestGame.Press(Keys.Down);
            TestGame.Press(Keys.Enter);
            Assert.True(OptionsMenu.quitConfirm);
            Assert.Equal(Game1.ControlState.PlayingGame, Game1.controlState);
            Assert.Equal(GameManager.gameState.Menu, GameManager.currentGameState);

            TestGame.Press(Keys.Enter);
            Assert.Equal(Game1.ControlState.Menu, Game1.controlState);
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);
            Assert.Equal(GameManager.gameState.NotInAGame, GameManager.currentGameState);
        }
    }
}
