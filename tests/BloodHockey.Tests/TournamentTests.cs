using System.Collections.Generic;
using Xunit;

namespace BloodHockey.Tests
{
    public class TournamentTests
    {
        [Fact]
        public void WinnersAdvanceRoundByRoundUntilOneTeamIsLeft()
        {
            // The teams of the running game.
            TestGame.Started();

            TournamentManager.generateNewTournament(3);
            List<List<int>> rounds = TournamentManager.rounds;
            Assert.True(TournamentManager.TournamentRunning);
            Assert.Equal(8, new HashSet<int>(rounds[0]).Count);
            Assert.Contains(3, rounds[0]);

            // The player's match is recorded as played (4-2 for team 3); the rest are simulated.
            int slot = rounds[0].IndexOf(3);
            int opponent = rounds[0][slot % 2 == 0 ? slot + 1 : slot - 1];
            TournamentManager.playRound(new TournamentResult(3, opponent, 4, 2));
            while (rounds[rounds.Count - 1].Count > 1)
                TournamentManager.playRound(null);

            Assert.Contains(3, rounds[1]);
            Assert.Equal(4, rounds.Count);
            for (int r = 0; r < 3; r++)
            {
                Assert.Equal(rounds[r].Count / 2, rounds[r + 1].Count);
                for (int m = 0; m < rounds[r + 1].Count; m++)
                {
                    TournamentResult result = TournamentManager.results[r][m];
                    Assert.Equal(new HashSet<int> { rounds[r][2 * m], rounds[r][2 * m + 1] }, new HashSet<int> { result.homeTeam, result.awayTeam });
                    Assert.NotEqual(result.homeGoals, result.awayGoals);
                    Assert.Equal(result.winner ? result.homeTeam : result.awayTeam, rounds[r + 1][m]);
                }
            }
        }
    }
}
