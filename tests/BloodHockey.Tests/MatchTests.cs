using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Xunit;

namespace BloodHockey.Tests
{
    // No GraphicsDevice, and no textures: skaters, goalies and the puck on a fresh Game1.world.
    // Skaters need their charge sounds, so OpenAL (ALSOFT_DRIVERS=null in CI).
    public class MatchTests
    {
        const float Frame = 1f / 60f;

        static void NewWorld()
        {
            Game1.world = new World(Vector2.Zero);
            ConvertUnits.SetDisplayUnitToSimUnitRatio(25);
            Game1.charge = new SoundEffect(new byte[800], 8000, AudioChannels.Mono);
            Game1.shotCharge = new SoundEffect(new byte[800], 8000, AudioChannels.Mono);
            GameManager.timeScale = 1f;
        }

        static HockeyMan Skater(float x, int index, HockeyMan.Team team)
        {
            return new HockeyMan(new Vector2(x, 400), null, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, index, team, true);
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
            NewWorld();
            GameManager.currentGameState = GameManager.gameState.playingNormal;
            HockeyMan shooter = Skater(500, 0, HockeyMan.Team.home);
            HockeyMan receiver = Skater(600, 6, HockeyMan.Team.away);
            Puck puck = new Puck(new Vector2(500, 400), null, new Rectangle(25, 0, 25, 25), Vector2.Zero, BodyType.Dynamic);
            puck.indexOfController = 0;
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
            NewWorld();
            Goalie goalie = new Goalie(new Vector2(242, 458), null, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Kinematic, 4, HockeyMan.Team.home, false);
            goalie.changeDifficulty(HockeyMan.Difficulty.hard);
            PhysicsManager.puckList.Clear();
            PhysicsManager.puckList.Add(new Puck(new Vector2(700, 300), null, new Rectangle(25, 0, 25, 25), Vector2.Zero, BodyType.Dynamic));

            GameManager.currentGameState = GameManager.gameState.playingNormal;
            for (int i = 0; i < 60; i++)
            {
                goalie.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(Frame)));
                Game1.world.Step(Frame);
            }
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.Y), 405f, 407f);
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.X), 241f, 243f);

            GameManager.currentGameState = GameManager.gameState.playingGoal;
            for (int i = 0; i < 60; i++)
            {
                goalie.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(Frame)));
                Game1.world.Step(Frame);
            }
            Assert.InRange(ConvertUnits.ToDisplayUnits(goalie.body.Position.Y), 457f, 459f);
        }

        [Fact]
        public void PlayerSizeSetsChargeRateMassAndCelebration()
        {
            NewWorld();
            HockeyMan man = Skater(500, 1, HockeyMan.Team.home);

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
