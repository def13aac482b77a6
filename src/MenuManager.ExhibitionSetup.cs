/*
 * Handles menu input for the main, exhibition, tournament, challenge and options screens, and
 * builds the match when an exhibition or challenge game starts. Each input handler first plays the
 * select sound, then branches on menuState and then on currentSlot, reading and writing shared
 * static state such as periodLength, goalieDifficulty, team indices, the mouse and pad team
 * choices and the Home/Away line-up slot objects. The setup screens only record choices;
 * startExhibitionGame later reads them all to configure camera, rink, difficulty, player sizes,
 * overlay, human players, goalies, music and masses before switching the game to play. The
 * remaining helpers scan the mouse and four pad choices to tell which sides have human input.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Collision;
using FarseerPhysics.Controllers;
using FarseerPhysics.Common;
using FarseerPhysics.Common.PhysicsLogic;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Dynamics.Joints;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BloodHockey
{
    static partial class MenuManager
    {
        /// <summary>
        /// Runs on a confirm press. The top-level branches are an else-if chain on menuState, so a
        /// branch that changes menuState never falls through into the new screen's branch in the
        /// same call. Rows not listed for a screen only play the sound. Confirm only cycles values
        /// forward: periodLength wraps within 1..10 and goalieDifficulty within 1..3, and
        /// toggleSelectionDirection is the way to step them backwards.
        /// </summary>
        public static void toggleSelection()
        {

            // sfxVolume is clamped to 0..2 by incrementSelection, so this plays at 0 to 0.6
            // volume.
            Game1.MenuSelect.Play(.3f * sfxVolume, 0, 0);
            if(menuState == MenuState.MainMenu)
            {
                // Main menu rows in order: exhibition, tournament, story, challenge, leaderboards,
                // options, exit.
                if (currentSlot == 0)
                {
                    // currentSlot is left unchanged; it is already 0 here, which is the period
                    // length row of the exhibition screen.
                    menuState = MenuState.ExhibitionMenu1;
                }
                else if(currentSlot == 1)
                {
                    // Resetting currentSlot makes the tournament screen open on its first row
                    // instead of keeping the main menu index 1.
                    menuState = MenuState.TournamentSetup;
                    currentSlot = 0;
                }
                else if (currentSlot == 2)
                {
                    // The menu fades out and Update then hands over to story mode.
                    storyModeSelected = true;
                }
                else if (currentSlot == 3)
                {
                    menuState = MenuState.ChallengeModeMenu;
                    currentSlot = 0;
                }

                else if (currentSlot == 4)
                {
                    // Leaderboard data is loaded before the state change, using whatever
                    // currentLeaderboard already holds.
                    Leaderboards.loadLeaderboardMenu();
                    menuState = MenuState.leaderboards;
                    currentSlot = 0;
                }
                else if (currentSlot == 5)
                {
                    menuState = MenuState.Options;
                    currentSlot = 0;
                }
                else if (currentSlot == 6)
                {
                    Game1.thisGame.Exit();
                }
            }
            else if (menuState == MenuState.ExhibitionMenu1)
            {
                if (currentSlot == 0)
                {
                    // Example: periodLength 10 becomes 11, fails the range check and wraps to 1.
                    periodLength++;
                    if (periodLength > 10) { periodLength = 1; }
                }
                else if (currentSlot == 1)
                {
                    // Example: difficulty 3 becomes 4 and wraps to 1, so repeated confirms cycle
                    // 1, 2, 3, 1.
                    goalieDifficulty++;
                    if (goalieDifficulty > 3) { goalieDifficulty = 1; }
                }

                else if (currentSlot == 2)
                {
                    // SpecialOptions keeps its own slot and scroll offset; both are zeroed so the
                    // screen opens at the top, while currentSlot is left as is.
                    menuState = MenuState.SpecialOptions;
                    SpecialOptions.slot = 0;
                    SpecialOptions.offset = 0;
                }

                else if (currentSlot == 3)
                {
                    currentSlot = 0;
                    menuState = MenuState.ExhibitionMenu2;
                }
                else if(currentSlot == 4)
                {
                    currentSlot = 0;
                    menuState = MenuState.MainMenu;
                }
                
            }
            else if (menuState == MenuState.ExhibitionMenu2)
            {

                // Rows 6 and 7 are checked with separate ifs. Row 6 sets currentSlot to 0 first,
                // so the row 7 check cannot also fire in the same call.
                if (currentSlot == 6)
                {
                    // Backing out clears the team and player selection flags, both cursors and the
                    // controller choice list, so a later visit to this screen starts from nothing.
                    currentSlot = 0;
                    menuState = MenuState.MainMenu;
                    awayPlayersSelected = false;
                    awayTeamSelected = false;
                    homePlayersSelected = false;
                    homeTeamSelected = false;
                    awaySlot = 0;
                    homeSlot = 0;
                    controllerChoiceList.Clear();
                }

                if (currentSlot == 7)
                {
                    // Row 7 launches the match with the settings gathered across both exhibition
                    // screens.
                    startExhibitionGame();
                }
            }
            else if (menuState == MenuState.Options)
            {
                // The back row zeroes currentSlot before the following checks, so the fullscreen
                // and aspect rows cannot also run on that press.
                if (currentSlot == 4)
                {
                    currentSlot = 0;
                    menuState = MenuState.MainMenu;
                }
                if(currentSlot == 3)
                {
                    // The menu flag and the device flag are each inverted rather than one copied
                    // from the other; ApplyChanges makes the device switch take effect.
                    isFullScreen = !isFullScreen;
                Game1.graphics.IsFullScreen = !Game1.graphics.IsFullScreen;
                Game1.graphics.ApplyChanges();
                    }

                else if (currentSlot == 2)
                {
                    // Toggles between 1366x768 and 1024x768; height stays 768 in both. The centre
                    // is (683, 384) or (512, 384), and subtracting it from world point (1122, 457)
                    // gives camera positions (439, 73) or (610, 73), so that point sits at screen
                    // centre either way.
                    if (aspectRatio == AspectRatio.normal)
                    {
                        aspectRatio = AspectRatio.widescreen;
                        Game1.graphics.PreferredBackBufferWidth = 1366;
                        Game1.graphics.PreferredBackBufferHeight = 768;
                        Camera.ViewPortWidth = 1366;
                        Camera.ViewPortHeight = 768;
                        Camera.ScreenCenter = new Vector2(1366 / 2, 768 / 2);
                        Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
                        Game1.graphics.ApplyChanges();

                        // startingPosition sits 50 pixels below the new centre, e.g. (683, 434) in
                        // widescreen; the normal branch sets it in a different order but to the
                        // same offset.
                        startingPosition = Camera.ScreenCenter + new Vector2(0, 50);
                    }
                    else
                    {
                        aspectRatio = AspectRatio.normal;
                        Game1.graphics.PreferredBackBufferWidth = 1024;
                        Game1.graphics.PreferredBackBufferHeight = 768;
                        Camera.ViewPortWidth = 1024;
                        Camera.ViewPortHeight = 768;
                        Camera.ScreenCenter = new Vector2(1024 / 2, 768 / 2);
                        startingPosition = Camera.ScreenCenter + new Vector2(0, 50);
                        Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
                        Game1.graphics.ApplyChanges();
                    }
                }
            }
            else if(menuState == MenuState.Tutorial)
            {
                // Any confirm leaves the tutorial and returns to the main menu with row 1
                // highlighted.
                currentSlot = 1;
                menuState = MenuState.MainMenu;
            }
            else if(menuState == MenuState.TournamentSetup)
            {
                // Row 2 (team choice) has no confirm action here; it is changed only with
                // left/right in toggleSelectionDirection.
                if (currentSlot == 0)
                {
                    periodLength++;
                    if (periodLength > 10) { periodLength = 1; }
                }

                else if (currentSlot == 1)
                {
                    goalieDifficulty++;
                    if (goalieDifficulty > 3) { goalieDifficulty = 1; }
                }

                else if (currentSlot == 3)
                {
                    // Two flags record the tournament entry route: one on SpecialOptions and one
                    // on this class.
                    SpecialOptions.enteredViaTournament = true;
                    menuState = MenuState.SpecialOptions;
                    SpecialOptions.slot = 0;
                    SpecialOptions.offset = 0;

                    enteredCheatOptionsFromTournament = true;
                }

                else if (currentSlot == 4)
                {
                    // The bracket is generated from the team picked on row 2 before the bracket
                    // screen is shown.
                    TournamentManager.generateNewTournament(tournamentTeamChoice);
                    menuState = MenuState.TournamentBracket;
                }
                else if(currentSlot == 5)
                {
                    currentSlot = 1;
                    menuState = MenuState.MainMenu;
                }
            }
            else if (menuState == MenuState.ChallengeModeMenu)
            {
                // Rows 0 to 4 each copy the row number into challengeModeSelection and open the
                // challenge setup screen. currentSlot is not reset, so that screen opens on the
                // same row index; other rows do nothing.
                if (currentSlot == 0)
                {
                    menuState = MenuState.Exhib1_Challenge;
                    challengeModeSelection = 0;
                }

                if (currentSlot == 1)
                {
                    menuState = MenuState.Exhib1_Challenge;
                    challengeModeSelection = 1;
                }
                if (currentSlot == 2)
                {
                    menuState = MenuState.Exhib1_Challenge;
                    challengeModeSelection = 2;
                }
                if (currentSlot == 3)
                {
                    menuState = MenuState.Exhib1_Challenge;
                    challengeModeSelection = 3;
                }
                if (currentSlot == 4)
                {
                    menuState = MenuState.Exhib1_Challenge;
                    challengeModeSelection = 4;
                }
            }
            else if (menuState == MenuState.Exhib1_Challenge)
            {
                if (currentSlot == 0)
                {
                    periodLength++;
                    if (periodLength > 10) { periodLength = 1; }
                }
                else if (currentSlot == 1)
                {
                    goalieDifficulty++;
                    if (goalieDifficulty > 3) { goalieDifficulty = 1; }
                }
                else if (currentSlot == 3)
                {
                    // The player's team becomes home, and the away team comes from a fixed
                    // pairing: 0 and 3, 1 and 6, 2 and 5, 4 and 7, each mapping both ways. A home
                    // index outside 0 to 7 leaves awayTeam at its previous value.
                    currentSlot = 0;
                    menuState = MenuState.Exhib2_Challenge;
                  
                    homeTeam = tournamentTeamChoice;
                    switch (homeTeam)
                    {
                        case 0:
                            awayTeam = 3;
                            break;
                        case 1:
                            awayTeam = 6;
                            break;
                        case 2:
                            awayTeam = 5;
                            break;
                        case 3:
                            awayTeam = 0;
                            break;
                        case 4:
                            awayTeam = 7;
                            break;
                        case 5:
                            awayTeam = 2;
                            break;
                        case 6:
                            awayTeam = 1;
                            break;
                        case 7:
                            awayTeam = 4;
                            break;
                    }

                }

                else if (currentSlot == 4)
                {
                    // Backing out returns to the main menu with currentSlot set to 1.
                    currentSlot = 1;
                    menuState = MenuState.MainMenu;
                }
            }
        }

        /// <summary>
        /// Runs on left or right; right is true for increments. The menuState tests are separate
        /// ifs, but none of the branches changes menuState, so at most one runs. Ranges wrap both
        /// ways: periodLength 1..10, goalieDifficulty 1..3, currentLeaderboard 0..3 and the team
        /// choice 0..teamList count minus 1.
        /// </summary>
        public static void toggleSelectionDirection(bool right)
        {
            Game1.MenuSelect.Play(.3f * sfxVolume, 0, 0);
            if (menuState == MenuState.ExhibitionMenu1)
            {
                if (currentSlot == 0)
                {
                    if (right)
                    {
                        periodLength++;
                        if (periodLength > 10) { periodLength = 1; }
                    }
                    else
                    {
                        // Example: periodLength 1 going left becomes 0 and wraps to 10.
                        periodLength--;
                        if (periodLength < 1) { periodLength = 10; }
                    }
                }
                else if (currentSlot == 1)
                {
                    if (right)
                    {
                        goalieDifficulty++;
                        if (goalieDifficulty > 3) { goalieDifficulty = 1; }
                    }
                    else
                    {
                        goalieDifficulty--;
                        if (goalieDifficulty < 1) { goalieDifficulty = 3; }
                    }
                }

            }
            // Leaderboards ignore currentSlot; left and right step through the four boards.
            if(menuState == MenuState.leaderboards)
            {

                if(right)
                    currentLeaderboard++;
                else
                    currentLeaderboard--;

                // Both bounds are checked after the step, so 3 going right becomes 0 and 0 going
                // left becomes 3.
                if (currentLeaderboard > 3) { currentLeaderboard = 0; }
                if (currentLeaderboard < 0) { currentLeaderboard = 3; }

                // The board list is reloaded for the new index on every step.
                Leaderboards.loadLeaderboardMenu();
            }

            if (menuState == MenuState.TournamentSetup)
            {
                if (currentSlot == 0)
                {
                    if (right)
                    {
                        periodLength++;
                        if (periodLength > 10) { periodLength = 1; }
                    }
                    else
                    {
                        periodLength--;
                        if (periodLength < 1) { periodLength = 10; }
                    }
                }

                else if (currentSlot == 1)
                {

                    if (right)
                    {
                        goalieDifficulty++;
                        if (goalieDifficulty > 3) { goalieDifficulty = 1; }
                    }
                    else
                    {
                        goalieDifficulty--;
                        if (goalieDifficulty < 1) { goalieDifficulty = 3; }
                    }
                }

                else if (currentSlot == 2)
                {

                    if (right)
                    {
                        tournamentTeamChoice++;
                        // Count() - 1 is the last valid index; with 8 teams, right from 7 goes to
                        // 0 and left from 0 goes to 7.
                        if (tournamentTeamChoice > TeamManager.teamList.Count() - 1) { tournamentTeamChoice = 0; }
                    }
                    else
                    {
                        tournamentTeamChoice--;
                        if (tournamentTeamChoice < 0) { tournamentTeamChoice = TeamManager.teamList.Count() - 1; }
                    }
                }

            }

            // The challenge setup screen uses the same rows as the tournament screen: period
            // length, goalie difficulty and team choice.
            if (menuState == MenuState.Exhib1_Challenge)
            {
                if (currentSlot == 0)
                {
                    if (right)
                    {
                        periodLength++;
                        if (periodLength > 10) { periodLength = 1; }
                    }
                    else
                    {
                        periodLength--;
                        if (periodLength < 1) { periodLength = 10; }
                    }
                }
                else if (currentSlot == 1)
                {
                    if (right)
                    {
                        goalieDifficulty++;
                        if (goalieDifficulty > 3) { goalieDifficulty = 1; }
                    }
                    else
                    {
                        goalieDifficulty--;
                        if (goalieDifficulty < 1) { goalieDifficulty = 3; }
                    }
                }
                else if (currentSlot == 2)
                {

                    if (right)
                    {
                        tournamentTeamChoice++;
                        if (tournamentTeamChoice > TeamManager.teamList.Count() - 1) { tournamentTeamChoice = 0; }
                    }
                    else
                    {
                        tournamentTeamChoice--;
                        if (tournamentTeamChoice < 0) { tournamentTeamChoice = TeamManager.teamList.Count() - 1; }
                    }
                }
            }

        }
        /// <summary>
        /// Starts a match from the stored menu choices. The index layout of hockeyPlayerList is
        /// assumed throughout: 0 to 3 home skaters, 4 and 5 the home and away goalies (cast to
        /// Goalie), 6 to 9 away skaters. homeTeam and awayTeam must be valid indices into
        /// TeamManager.teamList, and puckList[0] must exist. Game1.controlState switches to
        /// PlayingGame part-way through; music, goalie mode and mass scaling are set after that
        /// switch within the same call.
        /// </summary>
        public static void startExhibitionGame()
        {
            // Centres world point (1122, 457) on screen, matching the position the aspect ratio
            // toggle uses.
            Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
            // Zoom comes from the current resolution's factor, and the extra zoom is reset to 1.
            Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
            Camera.Zoom = 1;
            StoryManager.introTrack.Stop();
            StoryManager.introTrackVolume = 0;
            // The gate is opened and topWall2 is set to collide with every category.
            Rink.gateClosed = false;
            Rink.topWall2.CollidesWith = Category.All;
            GameManager.currentGameState = GameManager.gameState.warmUp;
            // periodTime is 60 times the chosen length, e.g. periodLength 3 gives 180.
            GameManager.periodTime = 60 * periodLength;

            // Higher difficulty gives lighter goalies: 2.88 for easy, 2 for medium, 1.2 for hard,
            // and every HockeyMan also gets the matching difficulty. A value outside 1..3 changes
            // neither mass nor difficulty.
            if (goalieDifficulty == 1)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2.88f;
                GameManager.hockeyPlayerList[5].body.Mass = 2.88f;
                foreach (HockeyMan hockeyman in GameManager.hockeyPlayerList)
                {
                    hockeyman.changeDifficulty(HockeyMan.Difficulty.easy);
                }
            }
            if (goalieDifficulty == 2)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2f;
                GameManager.hockeyPlayerList[5].body.Mass = 2f;
                foreach (HockeyMan hockeyman in GameManager.hockeyPlayerList)
                {
                    hockeyman.changeDifficulty(HockeyMan.Difficulty.medium);
                }
            }
            if (goalieDifficulty == 3)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 1.2f;
                GameManager.hockeyPlayerList[5].body.Mass = 1.2f;
                foreach (HockeyMan hockeyman in GameManager.hockeyPlayerList)
                {
                    hockeyman.changeDifficulty(HockeyMan.Difficulty.hard);
                }
            }

            // Size codes 0, 1 and 2 map to Skinny, Normal and Fat; any other code leaves that
            // player's size untouched. The home slot objects map in reverse: HomeFour to index 0
            // down to HomeOne to index 3.
            if (HomeFour.size == 0)
                { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Skinny,homeTeam); }
            if (HomeFour.size == 1)
                { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Normal,homeTeam); }
            if (HomeFour.size == 2)
                { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Fat,homeTeam); }

            if (HomeThree.size == 0)
                { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
            if (HomeThree.size == 1)
                { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Normal,homeTeam); }
            if (HomeThree.size == 2)
                { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Fat,homeTeam); }

            if (HomeTwo.size == 0)
                { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Skinny,homeTeam); }
            if (HomeTwo.size == 1)
                { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Normal,homeTeam); }
            if (HomeTwo.size == 2)
                { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Fat,homeTeam); }

            if (HomeOne.size == 0)
                { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Skinny,homeTeam); }
            if (HomeOne.size == 1)
                { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Normal,homeTeam); }
            if (HomeOne.size == 2)
                { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Fat,homeTeam); }

            
            // Away skaters fill indices 6 to 9 in the same reverse order, AwayFour to 6 down to
            // AwayOne to 9, using awayTeam.
            if (AwayFour.size == 0)
                { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Skinny,awayTeam); }
            if (AwayFour.size == 1)
                { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Normal,awayTeam); }
            if (AwayFour.size == 2)
                { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Fat,awayTeam); }

            if (AwayThree.size == 0)
                { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Skinny,awayTeam); }
            if (AwayThree.size == 1)
                { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Normal,awayTeam); }
            if (AwayThree.size == 2)
                { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Fat,awayTeam); }

            if (AwayTwo.size == 0)
                { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Skinny,awayTeam); }
            if (AwayTwo.size == 1)
                { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Normal,awayTeam); }
            if (AwayTwo.size == 2)
                { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Fat,awayTeam); }

            if (AwayOne.size == 0)
                { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Skinny,awayTeam); }
            if (AwayOne.size == 1)
                { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Normal,awayTeam); }
            if (AwayOne.size == 2)
                { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Fat,awayTeam); }

            // Goalies always get the Goalie size, whatever the line-up choices.
            GameManager.hockeyPlayerList[4].setPlayerSize(HockeyMan.CharacterSize.Goalie, homeTeam);
            GameManager.hockeyPlayerList[5].setPlayerSize(HockeyMan.CharacterSize.Goalie, awayTeam);

            // The HUD takes each side's handle and colour from the team list, so both team indices
            // must be in range.
            Overlay.homeHandle = TeamManager.teamList[homeTeam].handle;
            Overlay.awayHandle = TeamManager.teamList[awayTeam].handle;

            Overlay.homeColor = TeamManager.teamList[homeTeam].teamColor;
            Overlay.awayColor = TeamManager.teamList[awayTeam].teamColor;

            // The victory colour indicators store team indices, not colours.
            GameManager.victoryColorIndicator_HOME = homeTeam;
            GameManager.victoryColorIndicator_AWAY = awayTeam;

            // These counters give the next free hockeyPlayerList index per side: home starts at 0,
            // away at 6. Inputs are taken in order mouse, pad 1, pad 2, pad 3, pad 4. Example:
            // mouse home, pad 1 away, pad 2 home gives newPlayer calls with 0, 6 and 1.
            int HomeControllerCount = 0;
            int AwayControllerCount = 0;
            //reset player lists
            GameManager.playerList.Clear();
            // All three player lists are cleared before any newPlayer call below.
            GameManager.AwayPlayerList.Clear();
            GameManager.HomePlayerList.Clear();

            GameManager.hockeyPlayerList[0].isControlled = false;

            // A neutral mouse hides the cursor; this method never sets it visible again.
            if (MouseChoice == TeamChoice.Neutral)
            {
                //mouse is not a recognised input
                Game1.thisGame.IsMouseVisible = false;
            }
            else if (MouseChoice == TeamChoice.Home)
            {
                // The mouse choice creates a player with the keyboard control method.
                GameManager.newPlayer(HomeControllerCount, Player.controlMethod.keyboard, Player.team.home);
                HomeControllerCount++;
            }
            else if (MouseChoice == TeamChoice.Away)
            {
                GameManager.newPlayer(6 + AwayControllerCount, Player.controlMethod.keyboard, Player.team.away);
                AwayControllerCount++;
            }

            // Any pad choice that is neither Neutral nor Home is handled as away.
            if (Pad1Choice != TeamChoice.Neutral)
            {

                if (Pad1Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(HomeControllerCount, Player.controlMethod.gp1, Player.team.home);
                    HomeControllerCount++;
                }
                else
                {
                    GameManager.newPlayer(6 + AwayControllerCount, Player.controlMethod.gp1, Player.team.away);
                    AwayControllerCount++;
                }
            }

            if (Pad2Choice != TeamChoice.Neutral)
            {

                if (Pad2Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(HomeControllerCount, Player.controlMethod.gp2, Player.team.home);
                    HomeControllerCount++;
                }
                else
                {
                    GameManager.newPlayer(6 + AwayControllerCount, Player.controlMethod.gp2, Player.team.away);
                    AwayControllerCount++;
                }
            }

            if (Pad3Choice != TeamChoice.Neutral)
            {

                if (Pad3Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(HomeControllerCount, Player.controlMethod.gp3, Player.team.home);
                    HomeControllerCount++;
                }
                else
                {
                    GameManager.newPlayer(6 + AwayControllerCount, Player.controlMethod.gp3, Player.team.away);
                    AwayControllerCount++;
                }
            }

            if (Pad4Choice != TeamChoice.Neutral)
            {

                if (Pad4Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(HomeControllerCount, Player.controlMethod.gp4, Player.team.home);
                    HomeControllerCount++;
                }
                else
                {
                    GameManager.newPlayer(6 + AwayControllerCount, Player.controlMethod.gp4, Player.team.away);
                    AwayControllerCount++;
                }
            }

            // Runs once all human players have been created.
            GameManager.setPlayersControlled();

            // Only the first home player in playerList order is used; with no home player the puck
            // field keeps its previous value. The away loop below works the same way.
            foreach (Player player in GameManager.playerList)
            {
                if (player.playerTeam == Player.team.home)
                {
                    PhysicsManager.puckList[0].lastHomeControllerIndex = player.id;
                    break;
                }
            }

            foreach (Player player in GameManager.playerList)
            {
                if (player.playerTeam == Player.team.away)
                {
                    PhysicsManager.puckList[0].lastAwayControllerIndex = player.id;
                    break;
                }
            }

            Game1.controlState = Game1.ControlState.PlayingGame;


            Random rnd = new Random();

            // With faderVolume at 0, every listed track's volume product computes to 0.
            MusicManager.faderVolume = 0;
                            MusicManager.TitleTrack.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.Track1.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.Track2.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.Track3.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.Track4.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.fighting.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.intermission.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                            MusicManager.victory.Volume = MusicManager.faderVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume;

                // Next(0, 5) returns 0 to 4.
                MusicManager.playNewTrack(rnd.Next(0, 5));

                // Manual mode is set only for a side with at least one entry in its team list; a
                // side without one keeps whatever mode its goalie already had. Without the option,
                // both goalies are set to automatic.
                if (SpecialOptions.manualGoalies)
                {
                    if (GameManager.HomePlayerList.Count > 0)
                    {
                        (GameManager.hockeyPlayerList[4] as Goalie).mode = global::BloodHockey.Goalie.AIMode.manual;
                    }

                    if (GameManager.AwayPlayerList.Count > 0)
                    {
                        (GameManager.hockeyPlayerList[5] as Goalie).mode = global::BloodHockey.Goalie.AIMode.manual;
                    }


                }
                else
                {
                    (GameManager.hockeyPlayerList[4] as Goalie).mode = global::BloodHockey.Goalie.AIMode.automatic;
                    (GameManager.hockeyPlayerList[5] as Goalie).mode = global::BloodHockey.Goalie.AIMode.automatic;
                }

                // Example: a scale of 150 gives 1.5. The factor multiplies each skater body's mass
                // as it stands after the size calls above; goalies and referees are skipped, so
                // goalie masses stay at the difficulty values.
                float playerWeight = SpecialOptions.playerWeightScale/100f;
                foreach (HockeyMan hockeyman in GameManager.hockeyPlayerList)
                {
                    if (hockeyman.playerSize != HockeyMan.CharacterSize.referee && hockeyman.playerSize != HockeyMan.CharacterSize.Goalie)
                    {
                        hockeyman.body.Mass = hockeyman.body.Mass * playerWeight;
                    }
                }
            }
        

        /// <summary>
        /// Adjusts volume on the options screen only: row 0 music, row 1 sound effects. Each press
        /// moves by 0.05 and the result is clamped to 0..2. The select sound plays before the
        /// change, at the old sfxVolume. Other screens only hear the sound.
        /// </summary>
        public static void incrementSelection(bool right)
        {
            Game1.MenuSelect.Play(.3f * sfxVolume, 0, 0);
            if (menuState == MenuState.Options)
            {
                if (currentSlot == 0)
                {
                    if (right)
                    {
                        // Repeated float steps can drift slightly, so the clamps below decide the
                        // exact end values 0 and 2.
                        MusicManager.optionsMusicVolume += .05f;
                    }
                    else
                    {
                        MusicManager.optionsMusicVolume -= .05f;
                    }
                    if (MusicManager.optionsMusicVolume > 2) { MusicManager.optionsMusicVolume = 2; }
                    if (MusicManager.optionsMusicVolume < 0) { MusicManager.optionsMusicVolume = 0; }
                }
                if (currentSlot == 1)
                {
                    if (right)
                    {
                        sfxVolume += .05f;
                    }
                    else
                    {
                        sfxVolume -= .05f;
                    }
                    if (sfxVolume > 2) { sfxVolume= 2; }
                    if (sfxVolume < 0) { sfxVolume = 0; }
                }
            }

        }

        /// <summary>
        /// Team true means home. Slots 1 to 4 select HomeOne to HomeFour or AwayOne to AwayFour;
        /// any other slot only plays the sound. The size code cycles 0, 1, 2 with wraparound, is
        /// copied to the line-up array at slot - 1, and picks the matching skinny, normal or fat
        /// texture from the side's current team. Example: size 2 going right becomes 3, wraps to 0
        /// and shows the skinny texture.
        /// </summary>
        public static void togglePlayer(bool Team, int slot, bool direction)
        {
            Game1.MenuSelect.Play(.3f * sfxVolume, 0, 0);
            if (Team)
            {
                switch (slot)
                {
                    case 1:
                        if (direction) HomeOne.size++; else HomeOne.size--;
                        if (HomeOne.size > 2) { HomeOne.size = 0; }
                        if (HomeOne.size < 0) { HomeOne.size = 2; }
                        // Slot 1 is stored at line-up index 0.
                        homeLineUp[slot - 1] = HomeOne.size;

                        switch (HomeOne.size)
                        {
                            case 0: HomeOne.Texture = TeamManager.teamList[homeTeam].skinnyTexture; break;
                            case 1: HomeOne.Texture = TeamManager.teamList[homeTeam].normalTexture; break;
                            case 2: HomeOne.Texture = TeamManager.teamList[homeTeam].fatTexture; break;
                        }
                        break;
                    case 2:
                        if (direction) HomeTwo.size++; else HomeTwo.size--;
                        if (HomeTwo.size > 2) { HomeTwo.size = 0; }
                        if (HomeTwo.size < 0) { HomeTwo.size = 2; }
                        homeLineUp[slot - 1] = HomeTwo.size;


                        switch (HomeTwo.size)
                        {
                            case 0: HomeTwo.Texture = TeamManager.teamList[homeTeam].skinnyTexture; break;
                            case 1: HomeTwo.Texture = TeamManager.teamList[homeTeam].normalTexture; break;
                            case 2: HomeTwo.Texture = TeamManager.teamList[homeTeam].fatTexture; break;
                        }
                        break;
                    case 3:
                        if (direction) HomeThree.size++; else HomeThree.size--;
                        if (HomeThree.size > 2) { HomeThree.size = 0; }
                        if (HomeThree.size < 0) { HomeThree.size = 2; }
                        homeLineUp[slot - 1] = HomeThree.size;


                        switch (HomeThree.size)
                        {
                            case 0: HomeThree.Texture = TeamManager.teamList[homeTeam].skinnyTexture; break;
                            case 1: HomeThree.Texture = TeamManager.teamList[homeTeam].normalTexture; break;
                            case 2: HomeThree.Texture = TeamManager.teamList[homeTeam].fatTexture; break;
                        }
                        break;
                    case 4:
                        if (direction) HomeFour.size++; else HomeFour.size--;
                        if (HomeFour.size > 2) { HomeFour.size = 0; }
                        if (HomeFour.size < 0) { HomeFour.size = 2; }
                        homeLineUp[slot - 1] = HomeFour.size;


                        switch (HomeFour.size)
                        {
                            case 0: HomeFour.Texture = TeamManager.teamList[homeTeam].skinnyTexture; break;
                            case 1: HomeFour.Texture = TeamManager.teamList[homeTeam].normalTexture; break;
                            case 2: HomeFour.Texture = TeamManager.teamList[homeTeam].fatTexture; break;
                        }
                        break;
                }
            }
            else
            {
                switch (slot)
                {
                    case 1:
                        if (direction) AwayOne.size++; else AwayOne.size--;
                        if (AwayOne.size > 2) { AwayOne.size = 0; }
                        if (AwayOne.size < 0) { AwayOne.size = 2; }
                        // The away side mirrors the home side but reads textures from awayTeam and
                        // stores into awayLineUp.
                        awayLineUp[slot - 1] = AwayOne.size;


                        switch (AwayOne.size)
                        {
                            case 0: AwayOne.Texture = TeamManager.teamList[awayTeam].skinnyTexture; break;
                            case 1: AwayOne.Texture = TeamManager.teamList[awayTeam].normalTexture; break;
                            case 2: AwayOne.Texture = TeamManager.teamList[awayTeam].fatTexture; break;
                        }
                        break;
                    case 2:
                        if (direction) AwayTwo.size++; else AwayTwo.size--;
                        if (AwayTwo.size > 2) { AwayTwo.size = 0; }
                        if (AwayTwo.size < 0) { AwayTwo.size = 2; }
                        awayLineUp[slot - 1] = AwayTwo.size;


                        switch (AwayTwo.size)
                        {
                            case 0: AwayTwo.Texture = TeamManager.teamList[awayTeam].skinnyTexture; break;
                            case 1: AwayTwo.Texture = TeamManager.teamList[awayTeam].normalTexture; break;
                            case 2: AwayTwo.Texture = TeamManager.teamList[awayTeam].fatTexture; break;
                        }
                        break;
                    case 3:
                        if (direction) AwayThree.size++; else AwayThree.size--;
                        if (AwayThree.size > 2) { AwayThree.size = 0; }
                        if (AwayThree.size < 0) { AwayThree.size = 2; }
                        awayLineUp[slot - 1] = AwayThree.size;


                        switch (AwayThree.size)
                        {
                            case 0: AwayThree.Texture = TeamManager.teamList[awayTeam].skinnyTexture; break;
                            case 1: AwayThree.Texture = TeamManager.teamList[awayTeam].normalTexture; break;
                            case 2: AwayThree.Texture = TeamManager.teamList[awayTeam].fatTexture; break;
                        }
                        break;
                    case 4:
                        if (direction) AwayFour.size++; else AwayFour.size--;
                        if (AwayFour.size > 2) { AwayFour.size = 0; }
                        if (AwayFour.size < 0) { AwayFour.size = 2; }
                        awayLineUp[slot - 1] = AwayFour.size;


                        switch (AwayFour.size)
                        {
                            case 0: AwayFour.Texture = TeamManager.teamList[awayTeam].skinnyTexture; break;
                            case 1: AwayFour.Texture = TeamManager.teamList[awayTeam].normalTexture; break;
                            case 2: AwayFour.Texture = TeamManager.teamList[awayTeam].fatTexture; break;
                        }
                        break;
                }
            }


        }

        /// <summary>
        /// Marks a side ready when neither the mouse nor any pad is assigned to it. It only ever
        /// sets the flags to true; a side with human input is left as it was.
        /// </summary>
        public static void isVsCPU(bool CheckHomeTeam)
        {
            if (CheckHomeTeam)
            {
                bool compare = false;
                if (MouseChoice == TeamChoice.Home)
                    compare = true;

                if (Pad1Choice == TeamChoice.Home)
                    compare = true;

                if (Pad2Choice == TeamChoice.Home)
                    compare = true;

                if (Pad3Choice == TeamChoice.Home)
                    compare = true;

                if (Pad4Choice == TeamChoice.Home)
                    compare = true;

                if (!compare)
                    HomeTeamReady = true;

            }

            else
            {
                bool compare = false;
                if (MouseChoice == TeamChoice.Away)
                    compare = true;

                if (Pad1Choice == TeamChoice.Away)
                    compare = true;

                if (Pad2Choice == TeamChoice.Away)
                    compare = true;

                if (Pad3Choice == TeamChoice.Away)
                    compare = true;

                if (Pad4Choice == TeamChoice.Away)
                    compare = true;

                if (!compare)
                    AwayTeamReady = true;
            }
        }

        /// <summary>
        /// Returns false only when both sides have at least one assigned input; every other case,
        /// including no input assigned at all, returns true.
        /// </summary>
        public static bool isSinglePlayerGame()
        {
            bool temp = false;
            bool home = false;
            if (MouseChoice == TeamChoice.Home)
                home = true;

            if (Pad1Choice == TeamChoice.Home)
                home = true;

            if (Pad2Choice == TeamChoice.Home)
                home = true;

            if (Pad3Choice == TeamChoice.Home)
                home = true;

            if (Pad4Choice == TeamChoice.Home)
                home = true;

            bool away = false;

            if (MouseChoice == TeamChoice.Away)
                away = true;

            if (Pad1Choice == TeamChoice.Away)
                away = true;

            if (Pad2Choice == TeamChoice.Away)
                away = true;

            if (Pad3Choice == TeamChoice.Away)
                away = true;

            if (Pad4Choice == TeamChoice.Away)
                away = true;

            if (home && away)
            {
                temp = false;
            } else temp = true;

            
            return temp;
        }

        /// <summary>
        /// Returns true when any of the five inputs is on the home side; false also covers the case
        /// where no input is assigned to either side.
        /// </summary>
        public static bool whichTeamIsSinglePlayerOn()
        {
            bool home = false;
            if (MouseChoice == TeamChoice.Home)
                home = true;

            if (Pad1Choice == TeamChoice.Home)
                home = true;

            if (Pad2Choice == TeamChoice.Home)
                home = true;

            if (Pad3Choice == TeamChoice.Home)
                home = true;

            if (Pad4Choice == TeamChoice.Home)
                home = true;

            if (home)
                return true;
            else
                return false;
        }
    }
}
