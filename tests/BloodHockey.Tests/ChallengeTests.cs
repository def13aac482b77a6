using Xunit;

namespace BloodHockey.Tests
{
    public class ChallengeTests
    {
        [Fact]
        public void EachChallengeStartsFromItsReadyScreenAndQuitsBackToTheRinkItFound()
        {
            TestGame.Started();
            for (int challenge = 0; challenge < 5; challenge++)
            {
                OptionsMenu.quitToMainMenu();
                int skaters = GameManager.hockeyPlayerList.Count;
                MenuManager.challengeModeSelection = challenge;
                MenuManager.MouseChoice = MenuManager.TeamChoice.Home;
                MenuManager.menuState = MenuManager.MenuState.Exhib3_Challenge;
                MenuManager.HomeTeamReady = true;
                MenuManager.AwayTeamReady = true;
                MenuManager.gameCountdownTimer = 0;
                // Into the warm-up, which the player skips as the overlay offers.
                TestGame.Frames(90);
                GameManager.skipIntro();
                for (int i = 0; i < 3000 && GameManager.currentGameState != GameManager.gameState.playingFaceOff && GameManager.currentGameState != GameManager.gameState.playingNormal; i++)
                    TestGame.Frames(1);
                Assert.True(GameManager.currentGameState == GameManager.gameState.playingFaceOff || GameManager.currentGameState == GameManager.gameState.playingNormal, "challenge " + (challenge + 1) + " did not reach its face-off");
                TestGame.Frames(120);

                OptionsMenu.quitToMainMenu();
                Assert.Equal(skaters, GameManager.hockeyPlayerList.Count);
            }
        }
    }
}
