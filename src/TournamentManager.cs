using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BloodHockey
{
    /// <summary>
    /// Tournament mode: a knockout bracket of teams from TeamManager.teamList. The player's team
    /// plays its matches through the exhibition match code; every other match is decided by a
    /// simulated TournamentResult. MenuManager.Draw shows the bracket from rounds and results.
    /// </summary>
    static class TournamentManager
    {
        /// <summary>
        /// True from generateNewTournament until the tournament is won, lost or quit.
        /// </summary>
        public static bool TournamentRunning = false;
        public static Random rand = new Random();

        /// <summary>
        /// The team index the player picked in tournament setup.
        /// </summary>
        public static int playerTeam = 0;

        /// <summary>
        /// rounds[r] holds the teams of round r in bracket order: match m is rounds[r][2m] against
        /// rounds[r][2m + 1], and its winner is rounds[r + 1][m]. results[r][m] is that match's
        /// result. A last round of one team means the tournament has a champion.
        /// </summary>
        public static List<List<int>> rounds = new List<List<int>>();
        public static List<List<TournamentResult>> results = new List<List<TournamentResult>>();

        static KeyboardState input, oldInput;
        static GamePadState pad, oldPad;

        /// <summary>
        /// Draws a bracket of the largest power of two teams that teamList holds (all 8 teams),
        /// in random order, always with the player's team in it.
        /// </summary>
        public static void generateNewTournament(int team)
        {
            playerTeam = team;
            // Inserting each team at a random place gives a random order.
            List<int> others = new List<int>();
            for (int i = 0; i < TeamManager.teamList.Count; i++)
                if (i != team) others.Insert(rand.Next(0, others.Count + 1), i);

            int size = 2;
            while (size * 2 <= TeamManager.teamList.Count) size *= 2;
            List<int> bracket = others.GetRange(0, size - 1);
            bracket.Insert(rand.Next(0, size), team);

            rounds.Clear();
            results.Clear();
            rounds.Add(bracket);
            results.Add(new List<TournamentResult>());
            TournamentRunning = true;
            // The press that opened the bracket must not also start the first match.
            MenuManager.delayInputTimer = 0;
        }

        /// <summary>
        /// Decides the current round: the match holding played's teams takes played, the others
        /// are simulated, and the winners make the next round.
        /// </summary>
        public static void playRound(TournamentResult played)
        {
            int round = rounds.Count - 1;
            List<int> next = new List<int>();
            for (int m = 0; m < rounds[round].Count / 2; m++)
            {
                int home = rounds[round][2 * m];
                TournamentResult result = played;
                if (played == null || (home != played.homeTeam && home != played.awayTeam))
                    result = new TournamentResult(home, rounds[round][2 * m + 1]);
                results[round].Add(result);
                next.Add(result.winner ? result.homeTeam : result.awayTeam);
            }
            rounds.Add(next);
            results.Add(new List<TournamentResult>());
        }

        /// <summary>
        /// Runs while the bracket is shown. Enter, Space or A goes on: it plays the player's next
        /// match, lets the computer play a round once the player is out, or shows the win/loss
        /// screen once there is a champion. Escape or B quits to the main menu.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            oldInput = input;
            oldPad = pad;
            input = Keyboard.GetState();
            pad = GamePad.GetState(PlayerIndex.One);

            if (MenuManager.delayInputTimer < 0.25f)
                return;

            bool padPressed = pad.Buttons.A == ButtonState.Pressed && oldPad.Buttons.A == ButtonState.Released;
            if (padPressed || input.IsKeyDown(Keys.Enter) && oldInput.IsKeyUp(Keys.Enter) || input.IsKeyDown(Keys.Space) && oldInput.IsKeyUp(Keys.Space))
            {
                Game1.Tselect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                List<int> round = rounds[rounds.Count - 1];
                if (round.Count == 1)
                {
                    TournamentRunning = false;
                    // The end screen fades out the music of its outcome: victory for the champion, doom for the rest.
                    if (round[0] == playerTeam) MusicManager.triggerVictoryMusic();
                    else
                    {
                        MusicManager.doom.Volume = MathHelper.Clamp(MusicManager.globalVolume * MusicManager.optionsMusicVolume, 0f, 1f);
                        MusicManager.doom.Play();
                    }
                    WinLoss.triggerEndOfGameScreen(round[0] == playerTeam, playerTeam);
                }
                else if (round.Contains(playerTeam))
                    startMatch(padPressed);
                else
                    playRound(null);
            }
            else if (input.IsKeyDown(Keys.Escape) && oldInput.IsKeyUp(Keys.Escape) || pad.Buttons.B == ButtonState.Pressed && oldPad.Buttons.B == ButtonState.Released)
            {
                Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                TournamentRunning = false;
                MenuManager.menuState = MenuManager.MenuState.MainMenu;
                MenuManager.currentSlot = 1;
            }
        }

        /// <summary>
        /// Starts the player's match of the current round as an exhibition game: the player's
        /// team at home, run by the device that pressed, against its bracket opponent with a
        /// random lineup.
        /// </summary>
        static void startMatch(bool gamepad)
        {
            List<int> round = rounds[rounds.Count - 1];
            int slot = round.IndexOf(playerTeam);
            MenuManager.homeTeam = playerTeam;
            MenuManager.awayTeam = round[slot % 2 == 0 ? slot + 1 : slot - 1];

            MenuManager.MouseChoice = gamepad ? MenuManager.TeamChoice.Neutral : MenuManager.TeamChoice.Home;
            MenuManager.Pad1Choice = gamepad ? MenuManager.TeamChoice.Home : MenuManager.TeamChoice.Neutral;
            MenuManager.Pad2Choice = MenuManager.TeamChoice.Neutral;
            MenuManager.Pad3Choice = MenuManager.TeamChoice.Neutral;
            MenuManager.Pad4Choice = MenuManager.TeamChoice.Neutral;
            MenuManager.scanForLineUpRandomization();
            MenuManager.setPlayerSpriteIconSizes();

            // The same start as the exhibition's third screen.
            if (OptionsMenu.displayControlsBeforeGame)
            {
                TipManager.getRandomTip();
                MenuManager.menuState = MenuManager.MenuState.preGameControls;
            }
            else
                MenuManager.startExhibitionGame();
        }
    }
}
