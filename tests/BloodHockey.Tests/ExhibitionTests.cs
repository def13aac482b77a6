using FarseerPhysics;
using Microsoft.Xna.Framework;
using Xunit;

namespace BloodHockey.Tests
{
    // Runs matches in the shared running game (needs a display: Xvfb in CI).
    public class ExhibitionTests
    {
        static readonly Rectangle Ice = new Rectangle(0, 0, 2248, 920);

        static Vector2 At(HockeyMan h)
        {
            return ConvertUnits.ToDisplayUnits(h.body.Position);
        }

        [Fact]
        public void AnExhibitionMatchPutsThePuckBothGoaliesAndBothTeamsOnTheIce()
        {
            TestGame.Match();
            // Warm-up, then everyone skates to the face-off.
            for (int i = 0; i < 3000 && GameManager.currentGameState != GameManager.gameState.playingFaceOff && GameManager.currentGameState != GameManager.gameState.playingNormal; i++)
                TestGame.Frames(1);
            Assert.NotEqual(GameManager.gameState.warmUp, GameManager.currentGameState);

            Assert.Equal(Game1.ControlState.PlayingGame, Game1.controlState);
            Player keyboard = Assert.Single(GameManager.playerList);
            Assert.Equal(Player.team.home, keyboard.playerTeam);
            Assert.True(GameManager.hockeyPlayerList[keyboard.indexBeingControlled].isControlled);
            for (int i = 0; i < 10; i++)
                Assert.True(Ice.Contains(At(GameManager.hockeyPlayerList[i]).ToPoint()), "skater or goalie " + i + " is off the ice");
            Assert.True(At(GameManager.hockeyPlayerList[4]).X < Rink.leftGoal.Right + 100);
            Assert.True(At(GameManager.hockeyPlayerList[5]).X > Rink.rightGoal.Left - 100);
            Assert.True(Ice.Contains(PhysicsManager.puckList[0].worldLocation.ToPoint()));
        }

        [Fact]
        public void ALoosePuckInTheRightGoalScoresForHomeInTheFirstPeriod()
        {
            TestGame.Match();
            GameManager.currentGameState = GameManager.gameState.playingNormal;
            GameManager.period = 1;
            int home = GameManager.homeGoals, away = GameManager.awayGoals;
            Puck puck = PhysicsManager.puckList[0];
            puck.state = Puck.puckState.loose;
            puck.body.Position = ConvertUnits.ToSimUnits(new Vector2(Rink.rightGoal.Center.X, Rink.rightGoal.Center.Y));
            puck.body.LinearVelocity = Vector2.Zero;
            TestGame.Frames(2);

            Assert.Equal(home + 1, GameManager.homeGoals);
            Assert.Equal(away, GameManager.awayGoals);
            Assert.Equal(GameManager.gameState.playingGoal, GameManager.currentGameState);
        }

        [Fact]
        public void APuckShotAtTheBoardsBouncesBackOntoTheIce()
        {
            TestGame.Match();
            GameManager.currentGameState = GameManager.gameState.playingNormal;
            Puck puck = PhysicsManager.puckList[0];
            puck.state = Puck.puckState.loose;
            puck.body.Position = ConvertUnits.ToSimUnits(new Vector2(1000, 300));
            puck.body.LinearVelocity = new Vector2(0, -20);
            TestGame.Frames(40);

            Assert.True(puck.body.LinearVelocity.Y > 0, "the puck did not come back off the top boards");
            Assert.True(Ice.Contains(puck.worldLocation.ToPoint()));
        }

        [Fact]
        public void ACheckKnocksDownTheSkaterInReach()
        {
            TestGame.Match();
            HockeyMan checker = GameManager.hockeyPlayerList[0], victim = GameManager.hockeyPlayerList[6];
            victim.state = HockeyMan.CharacterState.skating;
            victim.body.Position = checker.body.Position + new Vector2(checker.checkRange * 0.5f, 0);
            checker.detectCheckCollisions();

            // Whether he falls or is only stunned is a roll weighted by the two sizes.
            Assert.Contains(victim.state, new[] { HockeyMan.CharacterState.fallen, HockeyMan.CharacterState.stunned });
        }
    }
}
