/*
 * Keeps local copies of five Steam user stats and keeps them in step with Steamworks. Initialize
 * registers the callbacks and requests the current values, and the received callback copies them
 * into the static fields and runs the unlock scan. After a single-player game the counters are
 * updated in memory, the win achievements are checked, and all five values are written back and
 * stored. The goal achievements and a full reset are separate calls.
 */
namespace BloodHockey
{
    using Steamworks;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    static class SteamStats
    {
        /// <summary>
        /// Cached values; they match Steam only after OnUserStatsReceived has run.
        /// </summary>
        public static int Wins = 0;
        public static int Losses = 0;
        public static int Goals = 0;
        public static int BiggestBlowout = 0;
        public static int MostViolentGame = 0;

        /// <summary>
        /// The callback objects are held in static fields so they stay referenced for as long as
        /// the handlers are needed.
        /// </summary>
        public static Callback<UserStatsReceived_t> m_UserStatsReceived;
        public static Callback<UserStatsStored_t> m_UserStatsStored;

        public static void Initialize()
        {
            m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
            m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);

            // update steam
            SteamUserStats.RequestCurrentStats();
        }
        public static void OnUserStatsReceived(UserStatsReceived_t pCallback)
        {
            // Get statistics
            SteamUserStats.GetStat("stat_Wins", out Wins);
            SteamUserStats.GetStat("stat_Losses", out Losses);
            SteamUserStats.GetStat("stat_Goals", out Goals);
            // The stat API names differ from the field names, and the same names are used when the
            // values are written back in StoreSteamStats.
            SteamUserStats.GetStat("stat_Blowout_new1", out BiggestBlowout);
            SteamUserStats.GetStat("stat_Violence_new2", out MostViolentGame);

            // scan for unlocks
            SpecialOptions.scanForUnlocks();
        }
        public static void OnUserStatsStored(UserStatsStored_t pCallback)
        {
        }
        public static void OnAchievementStored(UserAchievementStored_t pCallback)
        {
        }
        /// <summary>
        /// Adds one win or one loss and keeps the highest blowout seen. The violence record changes
        /// only when no challenge mode is enabled. Goals are not changed here.
        /// </summary>
        public static void incrementStats_SinglePlayer(bool win, int blowout, int violence)
        {
            if (win)
                Wins++;
            else
                Losses++;
            if (blowout > BiggestBlowout)
                BiggestBlowout = blowout;
            if(!GameManager.ChallengeMode1_Enabled && !GameManager.ChallengeMode2_Enabled && !GameManager.ChallengeMode3_Enabled && !GameManager.ChallengeMode4_Enabled && !GameManager.ChallengeMode5_Enabled)
                if (violence > MostViolentGame)
                    MostViolentGame = violence;

            scanWinAch();

            // Pushes all five cached values, so any change made to a field before this point is
            // also written.
            StoreSteamStats();
            return;
        }
        public static void StoreSteamStats()
        {
            SteamUserStats.SetStat("stat_Wins", SteamStats.Wins);
            SteamUserStats.SetStat("stat_Losses", SteamStats.Losses);
            SteamUserStats.SetStat("stat_Goals", SteamStats.Goals);
            SteamUserStats.SetStat("stat_Blowout_new1", SteamStats.BiggestBlowout);
            SteamUserStats.SetStat("stat_Violence_new2", SteamStats.MostViolentGame);
            SteamUserStats.StoreStats();
            return;
        }
        /// <summary>
        /// The thresholds build on each other, so a total of 12 goals sets both GOALS_1 and
        /// GOALS_10, and each one is followed by its own StoreStats call.
        /// </summary>
        public static void scanGoalsAch()
        {
            if (Goals >= 1)
            {
                SteamUserStats.SetAchievement("GOALS_1");
                SteamUserStats.StoreStats();
            }
            if (Goals >= 10)
            {
                SteamUserStats.SetAchievement("GOALS_10");
                SteamUserStats.StoreStats();
            }
            if (Goals >= 100)
            {
                SteamUserStats.SetAchievement("GOALS_100");
                SteamUserStats.StoreStats();
            }
            return;
        }
        public static void scanWinAch()
        {
            if (Wins >= 1)
            {
                SteamUserStats.SetAchievement("WINS_1");
                SteamUserStats.StoreStats();
            }
            if (Wins >= 10)
            {
                SteamUserStats.SetAchievement("WINS_10");
                SteamUserStats.StoreStats();
            }
            if (Wins >= 100)
            {
                SteamUserStats.SetAchievement("WINS_100");
                SteamUserStats.StoreStats();
            }
            return;
        }
        public static void resetAllStat()
        {
            Wins = 0;
            Goals = 0;
            BiggestBlowout = 0;
            MostViolentGame = 0;
            Losses = 0;

            // Passing true also clears the user's achievements on Steam, not just the stats.
            SteamUserStats.ResetAllStats(true);
            return;
        }
    }
}
