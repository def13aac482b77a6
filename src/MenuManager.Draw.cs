/*
 * Draws whichever menu screen menuState names, with one switch case per screen or group of
 * look-alike screens. Each case lays out its own sprites and outlined text. It reads static state
 * that the menu's update code and other managers keep: currentSlot, the lineup slots,
 * TournamentManager's rounds and results, Leaderboards' entry arrays, and the recap counters with
 * scorePhase. Nothing is changed here except sprite positions and the tint of tournament logos.
 * The options, special options and win/loss screens draw themselves through their own Draw.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    static partial class MenuManager
    {
        /// <summary>
        /// Indexed by goalieDifficulty - 1, so goalieDifficulty runs from 1 to 3; a value of 2
        /// shows "medium".
        /// </summary>
        static string[] difficultyText = { "easy", "medium", "hard" };
        /// <summary>
        /// Indexed by currentLeaderboard, so that index must stay within these four boards.
        /// </summary>
        static string[] leaderboardText = { "most wins", "most goals", "biggest blowout", "most violent game" };
        /// <summary>
        /// The order must match the home and away arrays built in the recap case; row i of this
        /// list labels element i of both.
        /// </summary>
        static string[] recapText = { "faceoffs won", "shots", "shot %", "passes", "checks", "knockdowns", "fights won", "saves", "save %" };

        /// <summary>
        /// Draws the screen of menuState over the title backdrop Game1 has drawn, inside its menu
        /// batch. Rows follow the options menu: scale 2, verticalSpacing apart, the selected one
        /// green and the others azure, values in deep sky blue. Text is placed from
        /// Camera.ScreenCenter, sprites in world pixels (Camera.position + ScreenCenter).
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            Vector2 center = Camera.ScreenCenter;
            // A sprite placed at world + offset sits beside text drawn at center + offset, as the
            // lineup arrows show by pairing world + position with center + position.
            Vector2 world = Camera.position + Camera.ScreenCenter;

            // The text-heavy screens dim the backdrop with the sheet's 1x1 texel.
            if (menuState == MenuState.leaderboards || menuState == MenuState.TournamentBracket || menuState == MenuState.exhibitionRecap)
                spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * .5f);

            switch (menuState)
            {
                case MenuState.MainMenu:
                    // Fades out with the text outline when story mode is picked.
                    for (int i = 0; i < MainMenuText.Count; i++)
                        DrawText_Outlined(spriteBatch, MainMenuText[i], startingPosition + verticalSpacing * i, 2, (i == currentSlot ? Color.Green : Color.Azure) * faderIntoStoryMode);
                    break;

                case MenuState.ExhibitionMenu1:
                case MenuState.TournamentSetup:
                case MenuState.Exhib1_Challenge:
                    {
                        // The three setup screens share one layout and differ only in their row
                        // list.
                        List<string> rows = menuState == MenuState.ExhibitionMenu1 ? ExtendedExhibitionMenuText : menuState == MenuState.TournamentSetup ? TournamentMenuText : ChallengeMode_Exhib1Text;
                        exhibitionBG1.worldLocation = world - new Vector2(64, 66);
                        exhibitionBG1.Draw(spriteBatch);
                        for (int i = 0; i < rows.Count; i++)
                        {
                            // Labels start 250 left of and 150 above centre and step down by
                            // verticalSpacing; each value sits 320 to the right on the same row.
                            Vector2 position = center + new Vector2(-250, -150) + verticalSpacing * i;
                            DrawText_Outlined_NoCenter(spriteBatch, rows[i], position, 2, i == currentSlot ? Color.Green : Color.Azure, 1);
                            string value = "";
                            // Values are matched by the row's label text, so renaming a label
                            // silently drops its value; a row with no match draws an empty string.
                            // A periodLength of 3 shows "3 min".
                            if (rows[i] == "period length:") value = periodLength + " min";
                            else if (rows[i] == "difficulty:") value = difficultyText[goalieDifficulty - 1];
                            else if (rows[i] == "your team:") value = TeamManager.teamList[tournamentTeamChoice].name;
                            DrawText_Outlined_NoCenter(spriteBatch, value, position + new Vector2(320, 0), 2, Color.DeepSkyBlue, 3);
                        }
                        // The challenge being set up, on the extension panel under the list.
                        if (menuState == MenuState.Exhib1_Challenge)
                        {
                            exhibitionBG1Extension.worldLocation = world + new Vector2(-64, 143);
                            exhibitionBG1Extension.Draw(spriteBatch);
                            // challengeModeSelection indexes both ChallengeModeList and
                            // ChallengeModeDescriptions, so the two lists must be the same length.
                            DrawText_Outlined_NoCenter(spriteBatch, ChallengeModeList[challengeModeSelection], center + new Vector2(-250, 120), 2, Color.DeepSkyBlue, 1);
                            DrawText_Outlined_NoCenter(spriteBatch, ChallengeModeDescriptions[challengeModeSelection], center + new Vector2(-250, 165), 1, Color.Azure, 1);
                        }
                    }
                    break;

                case MenuState.ExhibitionMenu2:
                case MenuState.ExhibitionMenu2_Story:
                case MenuState.Exhib2_Challenge:
                    {
                        // Each input's icon stands under the side it plays for, or in the middle
                        // when neutral; pads show only while connected.
                        TeamHome.worldLocation = world + new Vector2(-300, -250) - TeamHome.RelativeCenter;
                        TeamHome.Draw(spriteBatch);
                        TeamAway.worldLocation = world + new Vector2(300, -250) - TeamAway.RelativeCenter;
                        TeamAway.Draw(spriteBatch);
                        // These three arrays are parallel, in the order mouse then pads one to
                        // four, and must stay aligned.
                        Sprite[] inputs = { Mouse, Pad1, Pad2, Pad3, Pad4 };
                        TeamChoice[] choices = { MouseChoice, Pad1Choice, Pad2Choice, Pad3Choice, Pad4Choice };
                        // The mouse counts as always connected, so its icon is always drawn.
                        bool[] connected = { true, Controller.gp1.IsConnected, Controller.gp2.IsConnected, Controller.gp3.IsConnected, Controller.gp4.IsConnected };
                        for (int i = 0; i < inputs.Length; i++)
                        {
                            if (!connected[i]) continue;
                            // Home puts the icon at x -300, away at 300, and anything else at the
                            // centre; rows step 60 down from -130, so Pad2 (i = 2) sits at y -10.
                            float x = choices[i] == TeamChoice.Home ? -300 : choices[i] == TeamChoice.Away ? 300 : 0;
                            inputs[i].worldLocation = world + new Vector2(x, -130 + 60 * i) - inputs[i].RelativeCenter;
                            inputs[i].Draw(spriteBatch);
                        }
                        // "back" and "continue" are slots 6 and 7, as toggleSelection reads them.
                        for (int i = 0; i < ExhibitionMenuText.Count; i++)
                            DrawText_Outlined(spriteBatch, ExhibitionMenuText[i], center + new Vector2(-200 + 400 * i, 220), 2, currentSlot == 6 + i ? Color.Green : Color.Azure);
                    }
                    break;

                case MenuState.ExhibitionMenu3:
                case MenuState.ExhibitionMenu3_Story:
                case MenuState.Exhib3_Challenge:
                    // Home on the left, away on the right: team flag and name (lineup slot 0),
                    // the four skaters (slots 1 to 4, marked by arrows) and the goalie, with the
                    // ready banner once that side is ready.
                    for (int s = 0; s < 2; s++)
                    {
                        bool home = s == 0;
                        // side mirrors every horizontal offset, so home (s = 0) lands 260 left of
                        // centre and away 260 right.
                        float side = home ? -1 : 1;
                        Team team = TeamManager.teamList[home ? homeTeam : awayTeam];
                        // Slot 0 is the team name; slots 1 to 4 are the four skaters in lineUp
                        // order.
                        int slot = home ? HomeLineUpSlot : AwayLineUpSlot;
                        Sprite label = home ? Home : Away;
                        label.worldLocation = world + new Vector2(260 * side, -350) - label.RelativeCenter;
                        label.Draw(spriteBatch);
                        team.flagSprite.worldLocation = world + new Vector2(260 * side, -240) - team.flagSprite.RelativeCenter;
                        team.flagSprite.Draw(spriteBatch);
                        DrawText_Outlined(spriteBatch, team.name, center + new Vector2(260 * side, -130), 2, slot == 0 ? Color.Green : Color.Azure);

                        Sprite[] lineUp = home ? new Sprite[] { HomeOne, HomeTwo, HomeThree, HomeFour } : new Sprite[] { AwayOne, AwayTwo, AwayThree, AwayFour };
                        for (int i = 0; i < lineUp.Length; i++)
                        {
                            Vector2 position = new Vector2(200 * side, -50 + 100 * i);
                            lineUp[i].worldLocation = world + position - lineUp[i].RelativeCenter;
                            lineUp[i].Draw(spriteBatch);
                            // The arrow pair marks the skater at index slot - 1; for slot 3 it
                            // marks the third skater.
                            if (slot == i + 1)
                            {
                                // The 5x5 arrow cell is drawn at scale 4 about origin (2,2), so it
                                // is centred on its point 70 to either side; the two draws are
                                // mirror images.
                                spriteBatch.Draw(Game1.Assets, center + position - new Vector2(70, 0), new Rectangle(116, 325, 5, 5), Color.Green, 0, new Vector2(2, 2), 4, SpriteEffects.FlipHorizontally, 0);
                                spriteBatch.Draw(Game1.Assets, center + position + new Vector2(70, 0), new Rectangle(116, 325, 5, 5), Color.Green, 0, new Vector2(2, 2), 4, SpriteEffects.None, 0);
                            }
                        }
                        Sprite goalie = home ? HomeGoalie : AwayGoalie;
                        goalie.worldLocation = world + new Vector2(380 * side, 100) - goalie.RelativeCenter;
                        goalie.Draw(spriteBatch);

                        if (home ? HomeTeamReady : AwayTeamReady)
                        {
                            Sprite ready = home ? ReadyHomeSprite : ReadyAwaySprite;
                            ready.worldLocation = world + new Vector2(260 * side, 100) - ready.RelativeCenter;
                            ready.Draw(spriteBatch);
                        }
                    }
                    break;

                case MenuState.ChallengeModeMenu:
                    ChallengeModeMenuSprite.worldLocation = world - new Vector2(64, 30);
                    ChallengeModeMenuSprite.Draw(spriteBatch);
                    for (int i = 0; i < ChallengeModeList.Count; i++)
                        DrawText_Outlined_NoCenter(spriteBatch, ChallengeModeList[i], center + new Vector2(-250, -140) + verticalSpacing * i, 2, i == currentSlot ? Color.Green : Color.Azure, 1);
                    // The selected challenge's goal and what it unlocks.
                    DrawText_Outlined_NoCenter(spriteBatch, ChallengeModeDescriptions[currentSlot], center + new Vector2(-250, 80), 1, Color.Azure, 1);
                    DrawText_Outlined_NoCenter(spriteBatch, ChallengeModeDescriptions2[currentSlot], center + new Vector2(-250, 110), 1, Color.DeepSkyBlue, 1);
                    break;

                case MenuState.TournamentBracket:
                    {
                        // One column per round, each team as its tournament logo; teams knocked
                        // out are greyed, each played match shows the goals beside both teams,
                        // and an arrow marks the player's team while it is still in.
                        DrawText_Outlined(spriteBatch, "tournament", center + new Vector2(0, -330), 2, Color.Azure);
                        List<List<int>> rounds = TournamentManager.rounds;
                        for (int r = 0; r < rounds.Count; r++)
                        {
                            for (int k = 0; k < rounds[r].Count; k++)
                            {
                                int id = rounds[r][k];
                                // Round r's column sits at x -380 + 245r. Its teams spread evenly
                                // over 440 pixels from y -220: with four teams, k = 0 is at -220 +
                                // 0.5 * 110 = -165.
                                Vector2 position = new Vector2(-380 + 245 * r, -220 + (k + .5f) * 440f / rounds[r].Count);
                                // A round counts as played once a later round exists.
                                bool played = r + 1 < rounds.Count;
                                Sprite logo = TeamManager.teamList[id].tournamentLogo;
                                // Teams k and k + 1 (k even) meet in match k / 2, and that match's
                                // winner holds slot k / 2 of the next round. A team that is not
                                // there is greyed.
                                logo.tintColor = played && rounds[r + 1][k / 2] != id ? Color.DarkSlateGray : Color.White;
                                logo.worldLocation = world + position - logo.RelativeCenter;
                                logo.Draw(spriteBatch);
                                if (played)
                                {
                                    // Results use the same pairing, so results[r] needs an entry
                                    // for every match of a played round.
                                    TournamentResult result = TournamentManager.results[r][k / 2];
                                    DrawText_Outlined_NoCenter(spriteBatch, (result.homeTeam == id ? result.homeGoals : result.awayGoals) + "", center + position + new Vector2(105, -12), 2, Color.DeepSkyBlue, 1);
                                }
                                else if (id == TournamentManager.playerTeam && rounds[r].Count > 1)
                                    spriteBatch.Draw(Game1.Assets, center + position - new Vector2(115, 0), new Rectangle(116, 325, 5, 5), Color.Green, 0, new Vector2(2, 2), 4, SpriteEffects.None, 0);
                            }
                        }
                        // The prompt depends on the last round. A single team there is the
                        // champion. If the player's team is missing, it is out. Otherwise the
                        // player's match is next.
                        List<int> last = rounds[rounds.Count - 1];
                        string prompt = "press enter to play your match";
                        if (last.Count == 1) prompt = TeamManager.teamList[last[0]].name + " win the tournament!";
                        else if (!last.Contains(TournamentManager.playerTeam)) prompt = "you are out - press enter to play the next round";
                        DrawText_Outlined(spriteBatch, prompt, center + new Vector2(0, 270), 2, Color.Azure);
                    }
                    break;

                case MenuState.leaderboards:
                    // Left and right switch the board. Entries are the downloaded ranks and
                    // scores; unfilled entries have rank 0.
                    DrawText_Outlined(spriteBatch, "< " + leaderboardText[currentLeaderboard] + " >", center + new Vector2(0, -300), 2, Color.Green);
                    DrawText_Outlined_NoCenterLB(spriteBatch, "global", center + new Vector2(-400, -220), 2, Color.DeepSkyBlue, 1);
                    DrawText_Outlined_NoCenterLB(spriteBatch, "around you", center + new Vector2(60, -220), 2, Color.DeepSkyBlue, 1);
                    // Both columns always show ten rows, so both entry arrays must hold at least
                    // ten entries.
                    for (int i = 0; i < 10; i++)
                    {
                        if (Leaderboards.entriesGlobal10[i].m_nGlobalRank > 0)
                            DrawText_Outlined_NoCenterLB(spriteBatch, Leaderboards.entriesGlobal10[i].m_nGlobalRank + ".  " + Leaderboards.entriesGlobal10[i].m_nScore, center + new Vector2(-400, -170) + verticalSpacing * i, 2, Color.Azure, 1);
                        if (Leaderboards.entriesGlobalUser[i].m_nGlobalRank > 0)
                            DrawText_Outlined_NoCenterLB(spriteBatch, Leaderboards.entriesGlobalUser[i].m_nGlobalRank + ".  " + Leaderboards.entriesGlobalUser[i].m_nScore, center + new Vector2(60, -170) + verticalSpacing * i, 2, Color.Azure, 1);
                    }
                    break;

                case MenuState.exhibitionRecap:
                    {
                        // The final score, then one row per statistic as the tally in Update
                        // reaches it (scorePhase), the violence rating last, and both lineups.
                        drawGoalNumbers(spriteBatch);
                        DrawText_Outlined(spriteBatch, TeamManager.teamList[homeTeam].handle, center + new Vector2(-330, -300), 2, TeamManager.teamList[homeTeam].teamColor);
                        DrawText_Outlined(spriteBatch, TeamManager.teamList[awayTeam].handle, center + new Vector2(330, -300), 2, TeamManager.teamList[awayTeam].teamColor);
                        // The order matches recapText: faceoffs, shots, shot %, passes, checks,
                        // knockdowns, fights, saves, save %.
                        int[] home = { faceOffCounter_home, shotCounter_home, shotPercCounter_home, passCounter_home, checksOffCounter_home, knockdownsffCounter_home, brawlsOffCounter_home, goalieSavesCounter_home, goalieSavesPercCounter_home };
                        int[] away = { faceOffCounter_away, shotCounter_away, shotPercCounter_away, passCounter_away, checksOffCounter_away, knockdownsffCounter_away, brawlsOffCounter_away, goalieSavesCounter_away, goalieSavesPercCounter_away };
                        // Rows appear through scorePhase inclusive, so scorePhase 0 already shows
                        // "faceoffs won", and phase 8 shows all nine rows.
                        for (int i = 0; i < recapText.Length && i <= scorePhase; i++)
                        {
                            // Rows are 34 pixels apart starting at y -200. The label sits in the
                            // middle at scale 1, with the home value 330 left and the away value
                            // 330 right, each lifted 6 pixels.
                            Vector2 row = center + new Vector2(0, -200 + 34 * i);
                            DrawText_Outlined(spriteBatch, recapText[i], row, 1, Color.Azure);
                            DrawText_Outlined(spriteBatch, home[i] + "", row - new Vector2(330, 6), 2, Color.DeepSkyBlue);
                            DrawText_Outlined(spriteBatch, away[i] + "", row + new Vector2(330, -6), 2, Color.DeepSkyBlue);
                        }
                        // The violence rating appears once the tally passes the ninth row.
                        if (scorePhase >= 9)
                            DrawText_Outlined(spriteBatch, "violence rating: " + violenceRatingCounter, center + new Vector2(0, 120), 2, Color.Red);

                        Sprite[] lineUps = { HomeOne, HomeTwo, HomeThree, HomeFour, AwayOne, AwayTwo, AwayThree, AwayFour };
                        for (int i = 0; i < lineUps.Length; i++)
                        {
                            // Home skaters sit at x -460, -365, -270 and -175, and away skaters at
                            // 175, 270, 365 and 460, so the two lineups mirror each other across
                            // the centre.
                            lineUps[i].worldLocation = world + new Vector2(i < 4 ? -460 + 95 * i : 175 + 95 * (i - 4), 250) - lineUps[i].RelativeCenter;
                            lineUps[i].Draw(spriteBatch);
                        }
                        // The continue prompt waits for one more phase after the violence rating.
                        if (scorePhase >= 10)
                            DrawText_Outlined(spriteBatch, "press any key to continue", center + new Vector2(0, 320), 1, Color.Azure);
                    }
                    break;

                case MenuState.Tutorial:
                case MenuState.preGameControls:
                    tutorialScreen.worldLocation = world - new Vector2(512, 384);
                    tutorialScreen.Draw(spriteBatch);
                    // The same screen serves both states; only the pre-game version adds the
                    // current tip under it.
                    if (menuState == MenuState.preGameControls)
                        DrawText_Outlined(spriteBatch, TipManager.currentTip, center + new Vector2(0, 330), 1, Color.Azure);
                    break;

                case MenuState.Options:
                    // Options, special options and the win/loss screen keep their own layout and
                    // draw inside this same batch.
                    OptionsMenu.Draw(spriteBatch);
                    break;

                case MenuState.SpecialOptions:
                    SpecialOptions.Draw(spriteBatch);
                    break;

                case MenuState.WinLossScreen:
                    WinLoss.Draw(spriteBatch);
                    break;
            }
        }
    }
}
