using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    // A match played through the menus in the shared running game (needs a display: Xvfb in CI).
    // The Steamworks stand-in is not under test: the test reads what the game's screen reads.
    public class LeaderboardTests
    {
        [Fact]
        public void AWonMatchShowsOnTheMostWinsLeaderboard()
        {
            TestGame.MainMenu();
            int wins = SteamStats.Wins;
            TestGame.StartExhibition();
            TestGame.SkipWarmUp();
            TestGame.EndMatch(2, 0);
            TestGame.ThroughRecap();
            Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);

            TestGame.Choose(4);                 // "Leaderboards"
            Assert.Equal(MenuManager.MenuState.leaderboards, MenuManager.menuState);
            for (int i = 0; i < 4 && MenuManager.currentLeaderboard != 0; i++)
                TestGame.Press(Keys.Right);
            TestGame.Frames(2);

            // The "most wins" board, global column: the player, first, with one win more.
            Assert.Equal(0, MenuManager.currentLeaderboard);
            Assert.Equal(1, Leaderboards.entriesGlobal10[0].m_nGlobalRank);
            Assert.Equal(wins + 1, Leaderboards.entriesGlobal10[0].m_nScore);

            // A board no one has scored on downloads no entries: the column then shows no row of
            // the board shown before it.
            Leaderboards.onLeaderboardDownloaded(new Steamworks.LeaderboardScoresDownloaded_t(), true);
            Assert.Equal(0, Leaderboards.entriesGlobal10[0].m_nGlobalRank);
            TestGame.Press(Keys.Escape);
        }
    }
}
