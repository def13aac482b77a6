/*
 * Holds the result of one tournament game between two team IDs, built either from given goal
 * counts or by rolling a random score for each side. winner is true only when the home side scored
 * more. The random constructor draws both scores from getScore using TournamentManager.rand. It
 * breaks any tie by adding one goal to a randomly chosen side, so simulated games never end level.
 */
namespace BloodHockey {
    class TournamentResult {
        public int homeTeam = 0;
        public int awayTeam = 1;
        public bool winner = true;
        public int homeGoals = 0;
        public int awayGoals = 0;

        public TournamentResult(int ID_Home, int ID_Away, int homegoals, int awaygoals) {
            homeTeam = ID_Home;
            awayTeam = ID_Away;
            homeGoals = homegoals;
            awayGoals = awaygoals;
            // If a level score is passed to this constructor, winner is false, the same as for an
            // away win.
            if (homeGoals > awayGoals) winner = true;
            else winner = false;
        }

        public TournamentResult(int ID_Home, int ID_Away ) {
            homeTeam = ID_Home;
            awayTeam = ID_Away;
            homeGoals = getScore();
            awayGoals = getScore();
            if (homeGoals == awayGoals ) {
                // Next(0, 2) returns 0 or 1, so each side gets the extra goal half the time. For
                // example, 3-3 becomes either 4-3 or 3-4.
                int n = TournamentManager.rand.Next(0, 2);
                if (n == 0) homeGoals++;
                else awayGoals++;
            }
            if (homeGoals > awayGoals) winner = true;
            else winner = false;
        }

        /// <summary>
        /// Maps a roll from 0 to 100 (101 equally likely values) onto a goal count, with the odds
        /// falling as the count rises. Rolls 0 to 15 give 0 goals (16 of 101 values), and the bands
        /// narrow after that. From 89 upward, each single value adds one goal, ending at 23 for a
        /// roll of 100. For example, a roll of 63 lands in the 61 to 65 band and gives 5 goals.
        /// </summary>
        public int getScore() {
            int g = 0;
            int p = TournamentManager.rand.Next(0, 101);
            if ( p <= 15 ) {
                g = 0;
            } else if ( 15 < p && p <= 30 ) {
                g = 1;
            } else if ( 30 < p && p <= 40 ) {
                g = 2;
            } else if ( 40 < p && p <= 50 ) {
                g = 3;
            } else if ( 50 < p && p <= 60 ) {
                g = 4;
            } else if ( 60 < p && p <= 65 ) {
                g = 5;
            } else if ( 65 < p && p <= 75 ) {
                g = 6;
            } else if ( 75 < p && p <= 80 ) {
                g = 7;
            } else if ( 80 < p && p <= 82 ) {
                g = 8;
            } else if ( 82 < p && p <= 84 ) {
                g = 9;
            } else if ( 84 < p && p <= 86 ) {
                g = 10;
            } else if ( 86 < p && p <= 88 ) {
                g = 11;
            } else if ( 88 < p && p <= 89 ) {
                g = 12;
            } else if ( 89 < p && p <= 90 ) {
                g = 13;
            } else if ( 90 < p && p <= 91 ) {
                g = 14;
            } else if ( 91 < p && p <= 92 ) {
                g = 15;
            } else if ( 92 < p && p <= 93 ) {
                g = 16;
            } else if ( 93 < p && p <= 94 ) {
                g = 17;
            } else if ( 94 < p && p <= 95 ) {
                g = 18;
            } else if ( 95 < p && p <= 96 ) {
                g = 19;
            } else if ( 96 < p && p <= 97 ) {
                g = 20;
            } else if ( 97 < p && p <= 98 ) {
                g = 21;
            } else if ( 98 < p && p <= 99 ) {
                g = 22;
            } else if ( 99 < p && p <= 100 ) {
                g = 23;
            } else g = 66;

            return g;
        }
    }
}
