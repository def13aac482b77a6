using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    public class TournamentTests
    {
        [Fact]
        public void PlayersMatchFromTheBracketGoesIntoTheBracketWithTheRoundsOtherResults()
        {
            TestGame.MainMenu();

            // Main menu: "Tournament mode", then in its setup the next team along and "continue".
            TestGame.Choose(1);
            Assert.Equal(MenuManager.MenuState.TournamentSetup, MenuManager.menuState);
            int team = (MenuManager.tournamentTeamChoice + 1) % TeamManager.teamList.Count;
            TestGame.Select(2);
            TestGame.Press(Keys.Right);
            TestGame.Choose(4);

            Assert.Equal(MenuManager.MenuState.TournamentBracket, MenuManager.menuState);
            Assert.Equal(team, TournamentManager.playerTeam);
            List<int> first = new List<int>(TournamentManager.rounds[0]);
            Assert.Equal(8, new HashSet<int>(first).Count);
            Assert.Contains(team, first);
            int slot = first.IndexOf(team);
            int opponent = first[slot % 2 == 0 ? slot + 1 : slot - 1];

            // Enter on the bracket plays the player's match (after the controls screen).
            Assert.True(TestGame.PressUntil(Keys.Enter, () => Game1.controlState == Game1.ControlState.PlayingGame, 40));
            Assert.Equal(team, MenuManager.homeTeam);
            Assert.Equal(opponent, MenuManager.awayTeam);
            TestGame.SkipWarmUp();
            TestGame.EndMatch(3, 1);
            TestGame.ThroughRecap();

            // The bracket again: the first round decided, the player's match as played, and the next
            // round made of its winners.
            Assert.Equal(MenuManager.MenuState.TournamentBracket, MenuManager.menuState);
            Assert.True(TournamentManager.TournamentRunning);
            Assert.Equal(first, TournamentManager.rounds[0]);
            Assert.Equal(4, TournamentManager.results[0].Count);
            TournamentResult mine = TournamentManager.results[0][slot / 2];
            Assert.Equal((team, opponent, 3, 1), (mine.homeTeam, mine.awayTeam, mine.homeGoals, mine.awayGoals));
            Assert.Equal(2, TournamentManager.rounds.Count);
            Assert.Equal(4, TournamentManager.rounds[1].Count);
            Assert.Equal(team, TournamentManager.rounds[1][slot / 2]);

            TestGame.MainMenu();
        }

        [Fact]
        public void WinnersAdvanceRoundByRoundUntilOneTeamIsLeftThenTheBracketEndsTheTournament()
        {
            TestGame.MainMenu();
            TournamentManager.generateNewTournament(3);
            List<List<int>> rounds = TournamentManager.rounds;
            Assert.True(TournamentManager.TournamentRunning);
            Assert.Equal(8, new HashSet<int>(rounds[0]).Count);
            Assert.Contains(3, rounds[0]);

            // The player's match is recorded as lost 0-2 (as leaving its recap records it); once
            // out, each Enter on the bracket has the computer play the next round.
            int slot = rounds[0].IndexOf(3);
            int opponent = rounds[0][slot % 2 == 0 ? slot + 1 : slot - 1];
            TournamentManager.playRound(new TournamentResult(3, opponent, 0, 2));
            MenuManager.menuState = MenuManager.MenuState.TournamentBracket;
            Assert.True(TestGame.PressUntil(Keys.Enter, () => rounds[rounds.Count - 1].Count == 1, 20));

            Assert.DoesNotContain(3, rounds[1]);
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

            // With a champion, Enter ends the tournament on the win/loss screen.
            TestGame.Press(Keys.Enter);
            Assert.False(TournamentManager.TournamentRunning);
            Assert.Equal(MenuManager.MenuState.WinLossScreen, MenuManager.menuState);
            TestGame.MainMenu();
        }
    }
}
