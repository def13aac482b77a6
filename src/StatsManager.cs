/*
 * Keeps per-match tallies for the home and away teams in public static counters and draws them as
 * an on-screen table. Callers pass a Team value to the add methods, and each call increments one
 * counter for that side. addGoal also updates a Steam goal statistic when the game is against the
 * CPU and the scoring side matches the side of the first entry in GameManager.playerList.
 * cleanSlate zeroes the tallies, so counts keep accumulating across calls until it runs.
 * drawStatsDebug reads the same fields every time it is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.DebugViewXNA;

namespace BloodHockey
{
    static class StatsManager
    {
        /// <summary>
        /// Raw per-team counts, all starting at zero. Inside this class only the add methods
        /// increment them and only cleanSlate resets them, and nothing here caps or decrements
        /// them.
        /// </summary>
        public static int homeGoals;
        public static int awayGoals;
        public static int homeShots;
        public static int awayShots;
        public static int homePasses;
        public static int awayPasses;
        public static int homeChecks;
        public static int awayChecks;
        public static int homeFalls;
        public static int awayFalls;
        public static int homeFightWins;
        public static int awayFightWins;
        public static int homeFaceOffWins;
        public static int awayFaceOffWins;
        public static int homeGoalieSaves;
        public static int awayGoalieSaves;

        /// <summary>
        /// Whole-number percentage fields. In this class only cleanSlate writes to them, and it
        /// touches only the two shot fields.
        /// </summary>
        public static int homeShotPerc;
        public static int awayShortPerc;
        public static int homeGoaliePerc;
        public static int awayGoaliePerc;

        public static int violenceRating;

        /// <summary>
        /// Two-valued side selector. Every add method tests only for Home, so Away, and any other
        /// value cast into this enum, lands in the away counter.
        /// </summary>
        public enum Team
        {
            Home,
            Away
        }

        /// <summary>
        /// Sets the sixteen home/away tallies plus homeShotPerc and awayShortPerc to zero, 18
        /// assignments in all. homeGoaliePerc, awayGoaliePerc and violenceRating keep their current
        /// values.
        /// </summary>
        public static void cleanSlate()
        {
            homeGoals = 0;
            awayGoals = 0;
            homeShots = 0;
            awayShots = 0;
            homePasses = 0;
            awayPasses = 0;
            homeChecks = 0;
            awayChecks = 0;
            homeFalls = 0;
            awayFalls = 0;
            homeFightWins = 0;
            awayFightWins = 0;
            homeFaceOffWins = 0;
            awayFaceOffWins = 0;
            homeGoalieSaves = 0;
            awayGoalieSaves = 0;
            homeShotPerc = 0;
            awayShortPerc = 0;
        }

        /// <summary>
        /// Counts a goal for the given side, then may also advance the Steam goal total for the
        /// human player's side.
        /// </summary>
        public static void addGoal(Team team)
        {
            if (team == Team.Home)
                homeGoals++;
            else
                awayGoals++;

            // The Steam update only happens in games against the CPU. In other modes only the
            // local tally changes.
            if (GameManager.isGameVsCPU())
            {
                // playerList[0] stands for the player whose Steam stat is credited, and its
                // playerTeam uses the Player.team enum rather than this class's Team. Example:
                // Away scores while player 0 is on away, so the first test fails, the else-if
                // matches, and SteamStats.Goals goes from, say, 4 to 5. If the opposing side
                // scores, neither branch runs.
                if (team == Team.Home && GameManager.playerList[0].playerTeam == Player.team.home)
                {
                    // The counter is incremented before SetStat and scanGoalsAch, so both see the
                    // new total. Reordering these would push or check the old value.
                    SteamStats.Goals++;
                    Steamworks.SteamUserStats.SetStat("stat_Goals", SteamStats.Goals);
                    SteamStats.scanGoalsAch();
                }
                else if (team == Team.Away && GameManager.playerList[0].playerTeam == Player.team.away)
                {
                    // Same three steps as the home branch, mirrored for a player on the away side.
                    SteamStats.Goals++;
                    Steamworks.SteamUserStats.SetStat("stat_Goals", SteamStats.Goals);
                    SteamStats.scanGoalsAch();
                }
            }
        }
        /// <summary>
        /// Counts a shot only. Goals are tallied separately in addGoal, and no shot percentage is
        /// computed here.
        /// </summary>
        public static void addShot(Team team)
        {
            if (team == Team.Home)
                homeShots++;
            else
                awayShots++;
        }
        /// <summary>
        /// Counts a pass for the given side. The counter is shown in the debug table but used for
        /// nothing else in this class.
        /// </summary>
        public static void addPass(Team team)
        {
            if (team == Team.Home)
                homePasses++;
            else
                awayPasses++;
        }
        /// <summary>
        /// Counts a check for the given side. Falls are tracked separately by addFall.
        /// </summary>
        public static void addCheck(Team team)
        {
            if (team == Team.Home)
                homeChecks++;
            else
                awayChecks++;
        }
        /// <summary>
        /// Counts a fall for the given side; drawStatsDebug labels this value as knockdowns.
        /// </summary>
        public static void addFall(Team team)
        {
            if (team == Team.Home)
                homeFalls++;
            else
                awayFalls++;
        }
        /// <summary>
        /// Counts a fight win for the given side. The losing side gets no matching entry here.
        /// </summary>
        public static void addFightWin(Team team)
        {
            if (team == Team.Home)
                homeFightWins++;
            else
                awayFightWins++;
        }
        /// <summary>
        /// Counts a faceoff won by the given side; the counter is named homeFaceOffWins or
        /// awayFaceOffWins.
        /// </summary>
        public static void addFaceOff(Team team)
        {
            if (team == Team.Home)
                homeFaceOffWins++;
            else
                awayFaceOffWins++;
        }
        /// <summary>
        /// Counts a save credited to the given side's goalie. Neither goalie percentage field is
        /// derived from it here.
        /// </summary>
        public static void addGoalieSave(Team team)
        {
            if (team == Team.Home)
                homeGoalieSaves++;
            else
                awayGoalieSaves++;
        }

        /// <summary>
        /// Draws two columns of eight labeled rows: home at x=30 and away at x=800. Each column has
        /// a header at y=60 and rows 20 pixels apart, so goalie saves sits at y=220. The black
        /// shadow copies are issued before the HotPink text so that, when the batch draws in call
        /// order, the pink lands on top. Labels are padded with spaces so the numbers line up
        /// roughly.
        /// </summary>
        public static void drawStatsDebug(SpriteBatch spriteBatch)
        {
            //shadow
            spriteBatch.DrawString(Game1.font2, "home stats", new Vector2((float)31, (float)61), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);

            // Home shadow rows sit one pixel right and down from the pink rows, for example checks
            // at (31,141) against (30,140). They use the scaled overload at 2x with layer depth 1,
            // as the pink home rows do.
            spriteBatch.DrawString(Game1.font2, "goals:          " + homeGoals, new Vector2((float)31, (float)81), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "shots:          " + homeShots, new Vector2((float)31, (float)101), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "passes:         " + homePasses, new Vector2((float)31, (float)121), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "checks:         " + homeChecks, new Vector2((float)31, (float)141), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + homeFalls, new Vector2((float)31, (float)161), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + homeFightWins, new Vector2((float)31, (float)181), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + homeFaceOffWins, new Vector2((float)31, (float)201), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + homeGoalieSaves, new Vector2((float)31, (float)221), Color.Black, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);

            //main
            spriteBatch.DrawString(Game1.font2, "home stats", new Vector2((float)30, (float)60), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);

            // The pink home rows are drawn at the same 2x scale as their shadows, so the one-pixel
            // offset stays aligned with the text.
            spriteBatch.DrawString(Game1.font2, "goals:          " + homeGoals, new Vector2((float)30, (float)80), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "shots:          " + homeShots, new Vector2((float)30, (float)100), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "passes:         " + homePasses, new Vector2((float)30, (float)120), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "checks:         " + homeChecks, new Vector2((float)30, (float)140), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + homeFalls, new Vector2((float)30, (float)160), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + homeFightWins, new Vector2((float)30, (float)180), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + homeFaceOffWins, new Vector2((float)30, (float)200), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + homeGoalieSaves, new Vector2((float)30, (float)220), Color.HotPink, 0, new Vector2(0, 0), 2f, SpriteEffects.None, 1f);


            //shadow
            spriteBatch.DrawString(Game1.font2, "away stats", new Vector2((float)800, (float)59), Color.Black);

            // The away column uses the short DrawString overload, so it is drawn at 1x scale,
            // unlike the home column. This first black copy is shifted one pixel up from the pink
            // text, for example header at y=59 against y=60.
            spriteBatch.DrawString(Game1.font2, "goals:          " + awayGoals, new Vector2((float)800, (float)79), Color.Black);
            spriteBatch.DrawString(Game1.font2, "shots:          " + awayShots, new Vector2((float)800, (float)99), Color.Black);
            spriteBatch.DrawString(Game1.font2, "passes:         " + awayPasses, new Vector2((float)800, (float)119), Color.Black);
            spriteBatch.DrawString(Game1.font2, "checks:         " + awayChecks, new Vector2((float)800, (float)139), Color.Black);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + awayFalls, new Vector2((float)800, (float)159), Color.Black);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + awayFightWins, new Vector2((float)800, (float)179), Color.Black);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + awayFaceOffWins, new Vector2((float)800, (float)199), Color.Black);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + awayGoalieSaves, new Vector2((float)800, (float)219), Color.Black);

            //shadow 8 dir manual shadow
            spriteBatch.DrawString(Game1.font2, "away stats", new Vector2((float)800, (float)61), Color.Black);

            // The second away shadow is shifted one pixel down, for example goals at y=81 against
            // y=80.
            spriteBatch.DrawString(Game1.font2, "goals:          " + awayGoals, new Vector2((float)800, (float)81), Color.Black);
            spriteBatch.DrawString(Game1.font2, "shots:          " + awayShots, new Vector2((float)800, (float)101), Color.Black);
            spriteBatch.DrawString(Game1.font2, "passes:         " + awayPasses, new Vector2((float)800, (float)121), Color.Black);
            spriteBatch.DrawString(Game1.font2, "checks:         " + awayChecks, new Vector2((float)800, (float)141), Color.Black);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + awayFalls, new Vector2((float)800, (float)161), Color.Black);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + awayFightWins, new Vector2((float)800, (float)181), Color.Black);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + awayFaceOffWins, new Vector2((float)800, (float)201), Color.Black);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + awayGoalieSaves, new Vector2((float)800, (float)221), Color.Black);


            spriteBatch.DrawString(Game1.font2, "away stats", new Vector2((float)801, (float)60), Color.Black);

            // The third away shadow is shifted one pixel right, to x=801, keeping the pink row
            // heights.
            spriteBatch.DrawString(Game1.font2, "goals:          " + awayGoals, new Vector2((float)801, (float)80), Color.Black);
            spriteBatch.DrawString(Game1.font2, "shots:          " + awayShots, new Vector2((float)801, (float)100), Color.Black);
            spriteBatch.DrawString(Game1.font2, "passes:         " + awayPasses, new Vector2((float)801, (float)120), Color.Black);
            spriteBatch.DrawString(Game1.font2, "checks:         " + awayChecks, new Vector2((float)801, (float)140), Color.Black);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + awayFalls, new Vector2((float)801, (float)160), Color.Black);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + awayFightWins, new Vector2((float)801, (float)180), Color.Black);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + awayFaceOffWins, new Vector2((float)801, (float)200), Color.Black);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + awayGoalieSaves, new Vector2((float)801, (float)220), Color.Black);


            spriteBatch.DrawString(Game1.font2, "away stats", new Vector2((float)799, (float)60), Color.Black);

            // The fourth away shadow is shifted one pixel left, to x=799. The four copies together
            // outline the text on all four sides.
            spriteBatch.DrawString(Game1.font2, "goals:          " + awayGoals, new Vector2((float)799, (float)80), Color.Black);
            spriteBatch.DrawString(Game1.font2, "shots:          " + awayShots, new Vector2((float)799, (float)100), Color.Black);
            spriteBatch.DrawString(Game1.font2, "passes:         " + awayPasses, new Vector2((float)799, (float)120), Color.Black);
            spriteBatch.DrawString(Game1.font2, "checks:         " + awayChecks, new Vector2((float)799, (float)140), Color.Black);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + awayFalls, new Vector2((float)799, (float)160), Color.Black);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + awayFightWins, new Vector2((float)799, (float)180), Color.Black);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + awayFaceOffWins, new Vector2((float)799, (float)200), Color.Black);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + awayGoalieSaves, new Vector2((float)799, (float)220), Color.Black);


            //main
            spriteBatch.DrawString(Game1.font2, "away stats", new Vector2((float)800, (float)60), Color.HotPink);

            // The pink away rows are drawn last, at the unshifted positions (800, 80) through
            // (800, 220), over the four black copies.
            spriteBatch.DrawString(Game1.font2, "goals:          " + awayGoals, new Vector2((float)800, (float)80), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "shots:          " + awayShots, new Vector2((float)800, (float)100), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "passes:         " + awayPasses, new Vector2((float)800, (float)120), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "checks:         " + awayChecks, new Vector2((float)800, (float)140), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "knockdowns:   " + awayFalls, new Vector2((float)800, (float)160), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "fight wins:     " + awayFightWins, new Vector2((float)800, (float)180), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "faceoff wins:  " + awayFaceOffWins, new Vector2((float)800, (float)200), Color.HotPink);
            spriteBatch.DrawString(Game1.font2, "goalie saves:  " + awayGoalieSaves, new Vector2((float)800, (float)220), Color.HotPink);
        }
    }
}
