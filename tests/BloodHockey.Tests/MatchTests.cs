using System;
using FarseerPhysics;
using Microsoft.Xna.Framework;
using Xunit;

namespace BloodHockey.Tests
{
    // The rules the puck, the skaters and the goalies of a match follow, in a match started from
    // the menus in the shared running game, whose physics world is then stepped by hand with
    // everyone else out of the way (needs a display: Xvfb in CI).
    public class MatchTests : IDisposable
    {
        const float Frame = 1f / 60f;

        // The menu choices ExhibitionTests.StartMatch makes, put back after each test.
        readonly MenuManager.TeamChoice keyboardChoice = MenuManager.MouseChoice, padChoice = MenuManager.Pad1Choice;

        public void Dispose()
        {
            TestGame.MainMenu();
            MenuManager.MouseChoice = keyboardChoice;
            MenuManager.Pad1Choice = padChoice;
        }

        static HockeyMan Skater(int index, float x)
        {
            HockeyMan skater = GameManager.hockeyPlayerList[index];
            skater.state = HockeyMan.CharacterState.skating;
            skater.hasPuck = false;
            skater.body.Position = ConvertUnits.ToSimUnits(new Vector2(x, 400));
            skater.body.LinearVelocity = Vector2.Zero;
            return skater;
        }

        static Puck LoosePuck(Vector2 at, Vector2 velocity)
        {
            Puck puck = PhysicsManager.puckList[0];
            if (puck.state == Puck.puckState.controlled)
                GameManager.hockeyPlayerList[puck.indexOfController].hasPuck = false;
            puck.state = Puck.puckState.loose;
            puck.body.CollidesWith = FarseerPhysics.Dynamics.Category.All;
            puck.body.Position = ConvertUnits.ToSimUnits(at);
            puck.body.LinearVelocity = velocity;
            return puck;
        }

        static void Park(params int[] indexes)
        {
            // Everyone else off the ice, out of the way.
            for (int i = 0; i < GameManager.hockeyPlayerList.Count; i++)
                if (Array.IndexOf(indexes, i) < 0)
                    GameManager.hockeyPlayerList[i].body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000 + 100 * i, -5000));
        }

        static void Step(int frames, Func<bool> done = null)
        {
            for (int i = 0; i < frames && (done == null || !done()); i++)
                Game1.world.Step(Frame);
        }

        [Fact]
        public void ALoosePuckPassesThroughWhoeverJustLetItGoAndGoesToTheNextSkaterItTouches()
        {
            ExhibitionTests.StartMatch();
            Park(1, 7);
            HockeyMan shooter = Skater(1, 500);
            HockeyMan receiver = Skater(7, 600);
            // Just let go by the home skater, on his stick and moving towards the away one.
            Puck puck = LoosePuck(new Vector2(500, 400), new Vector2(20, 0));
            puck.indexOfController = 1;
            puck.coolDownTimer = 0;

            Step(30, () => receiver.hasPuck);

            Assert.False(shooter.hasPuck);
            Assert.True(receiver.hasPuck);
            Assert.Equal(Puck.puckState.controlled, puck.state);
            Assert.Equal(7, puck.indexOfController);
            Assert.Equal(Puck.Possession.away, puck.possession);
            // On the stick it hits only the boards.
            Assert.Equal(PhysicsManager.barriersOnly, puck.body.CollidesWith);
        }

        [Fact]
        public void TheGoalieFollowsThePuckUpToHisReachAndGoesBackToTheMiddleOutOfPlay()
        {
            ExhibitionTests.StartMatch();
            Park(4);
            Goalie goalie = (Goalie)GameManager.hockeyPlayerList[4];
            goalie.body.Position = ConvertUnits.ToSimUnits(goalie.centerPosition);
            LoosePuck(new Vector2(700, 300), Vector2.Zero);
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(Frame));

            // The puck is high up the ice: he goes his full reach up and stays on his line.
            for (int i = 0; i < 120; i++)
            {
                goalie.Update(frame);
                Game1.world.Step(Frame);
            }
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.Y), goalie.centerPosition.Y - goalie.reach - 1, goalie.centerPosition.Y - goalie.reach + 1);
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.X), goalie.centerPosition.X - 1, goalie.centerPosition.X + 1);

            GameManager.currentGameState = GameManager.gameState.playingGoal;
            for (int i = 0; i < 120; i++)
            {
                goalie.Update(frame);
                Game1.world.Step(Frame);
            }
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.Y), goalie.centerPosition.Y - 1, goalie.centerPosition.Y + 1);
        }

        [Fact]
        public void APuckShotAtTheBoardsBouncesBackOntoTheIce()
        {
            ExhibitionTests.StartMatch();
            Park();
            // Up at the top boards, left of the players' gate.
            Puck puck = LoosePuck(new Vector2(1000, 300), new Vector2(0, -20));

            Step(60);

            Vector2 at = ConvertUnits.ToDisplayUnits(puck.body.Position);
            Assert.True(puck.body.LinearVelocity.Y > 0, "the puck did not come back off the top boards");
            Assert.InRange(at.Y, 0, 300);
            Assert.InRange(at.X, 990, 1010);
        }
    }
}
