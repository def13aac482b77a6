using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BloodHockey
{
    /// <summary>
    /// The eight national teams, indexed by the team ids Team knows (0 Finland to 7 Germany).
    /// The menus pick homeTeam and awayTeam from this list, and setPlayerSize dresses skaters and
    /// goalies in the chosen team's textures.
    /// </summary>
    static class TeamManager
    {
        public static List<Team> teamList = new List<Team>();

        /// <summary>
        /// Needs Game1's textures loaded. Each team's logo rectangle is its name strip on the
        /// Assets sheet, the same one Team uses for tournamentLogo.
        /// </summary>
        public static void populateTeams()
        {
            teamList.Clear();
            teamList.Add(new Team(Game1.Skinny, Game1.Normal, Game1.Fat, Game1.Goalie, Game1.FlagFINLAND, Game1.Logo,
                "FIN", new Rectangle(153, 263, 44, 10), Color.RoyalBlue, 0));
            teamList.Add(new Team(Game1.SkinnyRed, Game1.NormalRed, Game1.FatRed, Game1.GoalieRed, Game1.FlagRUSSIA, Game1.Logo,
                "RUS", new Rectangle(156, 288, 39, 10), Color.Red, 1));
            teamList.Add(new Team(Game1.SkinnyWhite, Game1.NormalWhite, Game1.FatWhite, Game1.GoalieWhite, Game1.FlagUSA, Game1.Logo,
                "USA", new Rectangle(164, 338, 21, 10), Color.White, 2));
            teamList.Add(new Team(Game1.SkinnyTan, Game1.NormalTan, Game1.FatTan, Game1.GoalieTan, Game1.FlagSweden, Game1.Logo,
                "SWE", new Rectangle(155, 88, 39, 10), Color.Gold, 3));
            teamList.Add(new Team(Game1.SkinnyPink, Game1.NormalPink, Game1.FatPink, Game1.GoaliePink, Game1.FlagCanada, Game1.Logo,
                "CAN", new Rectangle(153, 113, 44, 10), Color.HotPink, 4));
            teamList.Add(new Team(Game1.SkinnyGreen, Game1.NormalGreen, Game1.FatGreen, Game1.GoalieGreen, Game1.FlagNORTHKOREA, Game1.Logo,
                "PRK", new Rectangle(202, 88, 46, 10), Color.LimeGreen, 5));
            teamList.Add(new Team(Game1.SkinnyTeal, Game1.NormalTeal, Game1.FatTeal, Game1.GoalieTeal, Game1.FlagCZECHIA, Game1.Logo,
                "CZE", new Rectangle(254, 88, 43, 10), Color.Teal, 6));
            teamList.Add(new Team(Game1.SkinnyBlack, Game1.NormalBlack, Game1.FatBlack, Game1.GoalieBlack, Game1.FlagGERMANY, Game1.Logo,
                "GER", new Rectangle(250, 188, 50, 10), Color.Gray, 7));
        }
    }
}
