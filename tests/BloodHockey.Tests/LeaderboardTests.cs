using Xunit;

namespace BloodHockey.Tests
{
    // Through the Steamworks stand-in, in the shared running game (needs a display: Xvfb in CI).
    public class LeaderboardTests
    {
        [Fact]
        public void AWonMatchIsUploadedAndTheLeaderboardMenuShowsIt()
        {
            TestGame.Match();
            GameManager.homeGoals = 5;
            GameManager.awayGoals = 1;
            int wins = SteamStats.Wins;

            GameManager.CleanUpGame();
            Leaderboards.loadLeaderboardMenu();
            TestGame.Frames(2);

            Assert.Equal(wins + 1, SteamStats.Wins);
            Assert.Equal(1, Leaderboards.entriesGlobal10[0].m_nGlobalRank);
            Assert.Equal(SteamStats.Wins, Leaderboards.entriesGlobal10[0].m_nScore);
        }
    }
}
