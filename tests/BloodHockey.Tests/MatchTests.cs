using System;
using Microsoft.Xna.Framework;
using FarseerPhysics;
using Xunit;

namespace BloodHockey.Tests
{
    // The skaters, goalies and puck of a match in the shared running game, stepped by hand
    // (needs a display: Xvfb in CI).
    public class MatchTests
    {
        const float Frame = 1f / 60f;

        static HockeyMan Skater(float x, int index)
        {
            HockeyMan skater = GameManager.hockeyPlayerList[index];
            skater.state = HockeyMan.CharacterState.skating;
            skater.hasPuck = false;
            skater.canGetPuck = true;
            // As the drop of the puck at a face-off leaves them.
            skater.body.CollidesWith = FarseerPhysics.Dynamics.Category.All;
            skater.body.Position = ConvertUnits.ToSimUnits(new Vector2(x, 400));
            skater.body.LinearVelocity = Vector2.Zero;
            return skater;
        }

        static void Park(params int[] indexes)
        {
            // Everyone else off the ice, out of the way.
            for (int i = 0; i < GameManager.hockeyPlayerList.Count; i++)
                if (Array.IndexOf(indexes, i) < 0)
                    GameManager.hockeyPlayerList[i].body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000 + 100 * i, -5000));
        }

        [Fact]
        public void AShotLaneIsBlockedOnlyByASegmentItCrosses()
        {
            Vector2 at;
            Assert.True(PhysicsManager.Intersects(new Vector2(0, 0), new Vector2(100, 0), new Vector2(50, -10), new Vector2(50, 10), out at));
            Assert.Equal(new Vector2(50, 0), at);
            Assert.False(PhysicsManager.Intersects(new Vector2(0, 0), new Vector2(40, 0), new Vector2(50, -10), new Vector2(50, 10), out at));
            Assert.False(PhysicsManager.Intersects(new Vector2(0, 0), new Vector2(100, 0), new Vector2(0, 5), new Vector2(100, 5), out at));
        }

        [Fact]
        public void ALoosePuckPassesThroughWhoeverJustLetItGoAndGoesToTheNextSkaterItTouches()
        {
            TestGame.Match();
            GameManager.currentGameState = GameManager.gameState.playingNormal;
            Park(0, 6);
            HockeyMan shooter = Skater(500, 0);
            HockeyMan receiver = Skater(600, 6);
            Puck puck = PhysicsManager.puckList[0];
            puck.state = Puck.puckState.loose;
            puck.body.CollidesWith = FarseerPhysics.Dynamics.Category.All;
            puck.body.Position = ConvertUnits.ToSimUnits(new Vector2(500, 400));
            puck.indexOfController = 0;
            puck.coolDownTimer = 0;
            puck.body.LinearVelocity = new Vector2(20, 0);

            for (int i = 0; i < 30 && !receiver.hasPuck; i++)
                Game1.world.Step(Frame);

            Assert.False(shooter.hasPuck);
            Assert.True(receiver.hasPuck);
            Assert.Equal(Puck.puckState.controlled, puck.state);
            Assert.Equal(6, puck.indexOfController);
            Assert.Equal(Puck.Possession.away, puck.possession);
            Assert.Equal(PhysicsManager.barriersOnly, puck.body.CollidesWith);
        }

        [Fact]
        public void TheGoalieFollowsThePuckUpToHisReachAndGoesBackToTheMiddleOutOfPlay()
        {
            TestGame.Match();
            Park(4);
            Goalie goalie = (Goalie)GameManager.hockeyPlayerList[4];
            goalie.changeDifficulty(HockeyMan.Difficulty.hard);
            goalie.body.Position = ConvertUnits.ToSimUnits(goalie.centerPosition);
            Puck puck = PhysicsManager.puckList[0];
            puck.state = Puck.puckState.loose;
            puck.body.Position = ConvertUnits.ToSimUnits(new Vector2(700, 300));
            puck.body.LinearVelocity = Vector2.Zero;

            GameManager.currentGameState = GameManager.gameState.playingNormal;
            for (int i = 0; i < 60; i++)
            {
                goalie.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(Frame)));
                Game1.world.Step(Frame);
            }
            // The puck is high up the ice: he goes his full 52 pixels up and stays on his line.
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.Y), goalie.centerPosition.Y - 53, goalie.centerPosition.Y - 51);
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.X), goalie.centerPosition.X - 1, goalie.centerPosition.X + 1);

            GameManager.currentGameState = GameManager.gameState.playingGoal;
            for (int i = 0; i < 60; i++)
            {
                goalie.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(Frame)));
                Game1.world.Step(Frame);
            }
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.Y), goalie.centerPosition.Y - 1, goalie.centerPosition.Y + 1);
        }

        [Fact]
        public void PlayerSizeSetsChargeRateMassAndCelebration()
        {
            TestGame.Started();
            HockeyMan man = GameManager.hockeyPlayerList[1];

            man.setPlayerSize(HockeyMan.CharacterSize.Fat, 0);
            Assert.Equal(man.chargeRateFat, man.chargeRate);
            Assert.Equal(man.fatMass, man.body.Mass);
            Assert.Equal(4, man.AnimationCelebration.Count);

            man.setPlayerSize(HockeyMan.CharacterSize.Skinny, 0);
            Assert.Equal(man.chargeRateSkinny, man.chargeRate);
            Assert.Equal(man.skinnyMass, man.body.Mass);
            Assert.Equal(5, man.AnimationCelebration.Count);
        }
    }
}
