using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    public class ChallengeTests
    {
        // Rows of SpecialOptions.options (the blood row first).
        const int FrictionRow = 1, ManualGoaliesRow = 3, NoSwappingRow = 4;

        [Fact]
        public void WinningChallengeFiveUnlocksManualGoaliesWhichTheNextMatchThenPlaysWith()
        {
            TestGame.MainMenu();
            Steamworks.SteamUserStats.GetAchievement("CHALLENGE_5", out bool before);
            Assert.False(before, "challenge 5 was already won in this run");
            Assert.False(SpecialOptions.options[ManualGoaliesRow].unlocked);

            // Challenge 5 from the challenge menu: its match has the home goalie in manual mode.
            StartChallenge(4);
            Assert.True(GameManager.ChallengeMode5_Enabled);
            Assert.Equal(Goalie.AIMode.manual, ((Goalie)GameManager.hockeyPlayerList[4]).mode);

            // Won 2-0 on the clock: the game's end sets the achievement and unlocks the option.
            TestGame.SkipWarmUp();
            TestGame.EndMatch(2, 0);
            TestGame.ThroughRecap();
            Steamworks.SteamUserStats.GetAchievement("CHALLENGE_5", out bool after);
            Assert.True(after);
            Assert.True(SpecialOptions.options[ManualGoaliesRow].unlocked);
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);

            try
            {
                // Exhibition, "special options", the manual goalies row, Enter, back.
                OpenSpecialOptions();
                TestGame.PressUntil(Keys.Down, () => SpecialOptions.slot == ManualGoaliesRow, 10);
                TestGame.Press(Keys.Enter);
                TestGame.Press(Keys.Escape);
                Assert.Equal(MenuManager.MenuState.ExhibitionMenu1, MenuManager.menuState);

                // The next exhibition match: the human side's goalie is manual.
                TestGame.StartExhibition();
                Assert.Equal(Goalie.AIMode.manual, ((Goalie)GameManager.hockeyPlayerList[4]).mode);
                Assert.Equal(Goalie.AIMode.automatic, ((Goalie)GameManager.hockeyPlayerList[5]).mode);
            }
            finally
            {
                SpecialOptions.manualGoalies = false;
                TestGame.MainMenu();
            }
        }

        [Fact]
        public void LockedSpecialOptionsCannotBeChanged()
        {
            TestGame.MainMenu();
            // No test wins challenges 1 and 2, so their options stay locked.
            Assert.False(SpecialOptions.options[FrictionRow].unlocked);
            Assert.False(SpecialOptions.options[NoSwappingRow].unlocked);
            int friction = SpecialOptions.puckFriction;
            float damping = PhysicsManager.puckList[0].body.LinearDamping;

            OpenSpecialOptions();
            TestGame.PressUntil(Keys.Down, () => SpecialOptions.slot == FrictionRow, 10);
            TestGame.Press(Keys.Right);
            TestGame.Press(Keys.Left);
            TestGame.Press(Keys.Left);
            TestGame.PressUntil(Keys.Down, () => SpecialOptions.slot == NoSwappingRow, 10);
            TestGame.Press(Keys.Enter);
            TestGame.Press(Keys.Right);
            TestGame.Press(Keys.Right);

            Assert.Equal(MenuManager.MenuState.SpecialOptions, MenuManager.menuState);
            Assert.Equal(friction, SpecialOptions.puckFriction);
            Assert.Equal(damping, PhysicsManager.puckList[0].body.LinearDamping);
            Assert.False(SpecialOptions.noSwapping);
            TestGame.MainMenu();
        }

        [Fact]
        public void EachChallengeSetsUpItsRinkAndItsQuitLeavesTheRosterAsItFoundIt()
        {
            TestGame.MainMenu();
            for (int challenge = 0; challenge < 5; challenge++)
            {
                int skaters = GameManager.hockeyPlayerList.Count;
                int drawn = GameManager.hockeyPlayerDrawList.Count;

                StartChallenge(challenge);
                var list = GameManager.hockeyPlayerList;
                string name = "challenge " + (challenge + 1);
                switch (challenge)
                {
                    case 0:
                        // Outnumbered: four more away skaters.
                        Assert.Equal(skaters + 4, list.Count);
                        for (int i = skaters; i < list.Count; i++)
                            Assert.Equal(HockeyMan.Team.away, list[i].team);
                        Assert.True(GameManager.ChallengeMode1_Enabled);
                        break;
                    case 1:
                        Assert.Equal(skaters, list.Count);
                        Assert.True(GameManager.ChallengeMode2_Enabled);
                        break;
                    case 2:
                        // 12 against 12: eight more skaters a side.
                        Assert.Equal(skaters + 16, list.Count);
                        Assert.Equal(8, list.GetRange(skaters, 16).FindAll(h => h.team == HockeyMan.Team.home).Count);
                        Assert.Equal(8, list.GetRange(skaters, 16).FindAll(h => h.team == HockeyMan.Team.away).Count);
                        Assert.True(GameManager.ChallengeMode3_Enabled);
                        break;
                    case 3:
                        // Every skater weighs half of his size's weight.
                        Assert.Equal(skaters, list.Count);
                        foreach (HockeyMan h in list)
                            if (h.playerSize == HockeyMan.CharacterSize.Normal)
                                Assert.Equal(h.normalMass / 2, h.body.Mass, 4);
                            else if (h.playerSize == HockeyMan.CharacterSize.Skinny)
                                Assert.Equal(h.skinnyMass / 2, h.body.Mass, 4);
                            else if (h.playerSize == HockeyMan.CharacterSize.Fat)
                                Assert.Equal(h.fatMass / 2, h.body.Mass, 4);
                        Assert.True(GameManager.ChallengeMode4_Enabled);
                        break;
                    case 4:
                        Assert.Equal(Goalie.AIMode.manual, ((Goalie)list[4]).mode);
                        Assert.True(GameManager.ChallengeMode5_Enabled);
                        break;
                }
                // Its warm-up runs with the set-up.
                TestGame.Frames(10);
                Assert.Equal(GameManager.gameState.warmUp, GameManager.currentGameState);

                // The game's quit, which also leaves the main menu ready for the next challenge.
                TestGame.MainMenu();
                Assert.Equal(skaters, GameManager.hockeyPlayerList.Count);
                Assert.Equal(drawn, GameManager.hockeyPlayerDrawList.Count);
                // Challenge 5's goalie goes back to the computer (the other challenges leave the
                // goalies' mode alone).
                if (challenge == 4)
                    Assert.Equal(Goalie.AIMode.automatic, ((Goalie)GameManager.hockeyPlayerList[4]).mode);
                Assert.False(GameManager.ChallengeMode1_Enabled || GameManager.ChallengeMode2_Enabled || GameManager.ChallengeMode3_Enabled || GameManager.ChallengeMode4_Enabled || GameManager.ChallengeMode5_Enabled, name);
            }
        }

        /// <summary>
        /// From the main menu: "challenge mode", the challenge's row, "continue" on its setup, the
        /// keyboard on the home side, "continue", and ready; the match starts after the countdown.
        /// </summary>
        static void StartChallenge(int challenge)
        {
            TestGame.Choose(3);
            Assert.Equal(MenuManager.MenuState.ChallengeModeMenu, MenuManager.menuState);
            TestGame.Choose(challenge);
            Assert.Equal(MenuManager.MenuState.Exhib1_Challenge, MenuManager.menuState);
            TestGame.Choose(3);
            Assert.Equal(MenuManager.MenuState.Exhib2_Challenge, MenuManager.menuState);
            TestGame.KeyboardAloneAtHome();
            TestGame.Press(Keys.Enter);
            Assert.Equal(MenuManager.MenuState.Exhib3_Challenge, MenuManager.menuState);
            TestGame.Press(Keys.Enter);
            Assert.True(TestGame.Until(() => Game1.controlState == Game1.ControlState.PlayingGame, 300));
        }

        /// <summary>
        /// From the main menu: "exhibition mode", then "special options" on its first screen.
        /// </summary>
        static void OpenSpecialOptions()
        {
            TestGame.Choose(0);
            Assert.Equal(MenuManager.MenuState.ExhibitionMenu1, MenuManager.menuState);
            TestGame.Choose(2);
            Assert.Equal(MenuManager.MenuState.SpecialOptions, MenuManager.menuState);
        }
    }
}
