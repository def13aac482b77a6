/*
 * Holds the menus' shared state as static fields, such as the current screen, which team each
 * input device joined, the chosen teams, slots, timers and recap counters, and uses it in
 * startChallengeGame5 to start a match. startChallengeGame5 reads homeTeam, awayTeam,
 * goalieDifficulty, periodLength, the size values of HomeOne to AwayFour and the five TeamChoice
 * fields. It writes the results into GameManager, Camera, Rink, Overlay, the first puck and the
 * music. GameManager.hockeyPlayerList needs at least ten entries: skaters at indexes 0–3 and 6–9,
 * goalies at 4 and 5. The method ends by switching Game1.controlState to PlayingGame.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Collision;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics.Contacts;

namespace BloodHockey
{
    static partial class MenuManager
    {
        public enum playerOneMethod {Mouse_Keyboard, GamePad1, CPU, Gp1_and_Gp2}
        public enum playerTwoMethod { CPU, GamePad2, GamePad1, Gp3, Gp3_and_Gp4}
        public enum AspectRatio { normal, widescreen}
        public enum MenuState {MainMenu, ExhibitionMenu1, ExhibitionMenu2, Options, Tutorial, exhibitionRecap, SpecialOptions, ExhibitionMenu3, leaderboards, 
            ExhibitionMenu2_Story, ExhibitionMenu3_Story, TournamentSetup, TournamentBracket, WinLossScreen, preGameControls, ChallengeModeMenu, Exhib1_Challenge, Exhib2_Challenge, Exhib3_Challenge }
        public enum TeamChoice { Neutral, Home, Away }
        /// <summary>
        /// Starts on MainMenu; the MenuState values are the screens the menu can show.
        /// </summary>
        public static MenuState menuState = MenuState.MainMenu;

        /// <summary>
        /// Fixed screen point (512, 384) paired with a 40-pixel downward step that has no
        /// horizontal part.
        /// </summary>
        public static Vector2 startingPosition = new Vector2(512, 384);
        public static Vector2 verticalSpacing = new Vector2(0, 40);

        public static List<string> MainMenuText = new List<string>();
        public static List<string> OptionMenuText = new List<string>();
        public static List<string> ExhibitionMenuText = new List<string>();
        public static List<string> ExtendedExhibitionMenuText = new List<string>();
        public static List<string> TutorialMenuText = new List<string>();
        public static List<string> ChallengeModeList = new List<string>();
        public static List<string> ChallengeModeDescriptions = new List<string>();
        public static List<string> ChallengeModeDescriptions2 = new List<string>();
        public static List<string> ChallengeModeDescriptions3 = new List<string>();
        public static List<string> ChallengeMode_Exhib1Text = new List<string>();

        public static List<string> TournamentMenuText = new List<string>();

        public static int currentSlot = 0;
        public static int currentLeaderboard = 0;
        public static bool storyModeMode = false;
        public static bool enteredCheatOptionsFromTournament = false;
        public static int challengeModeSelection = 0;


        public static playerOneMethod playerOne = playerOneMethod.Mouse_Keyboard;
        public static playerTwoMethod playerTwo = playerTwoMethod.CPU;

        public static AspectRatio aspectRatio = AspectRatio.normal;

        public static float sfxVolume = 1.0f;
        public static bool isFullScreen = true;

        public static List<Sprite> spriteList = new List<Sprite>();

        //1v1 player choices
        public static TeamChoice MouseChoice = TeamChoice.Neutral;
        /// <summary>
        /// Neutral means startChallengeGame5 creates no player for that pad; Home or Away gives the
        /// pad a skater on that side.
        /// </summary>
        public static TeamChoice Pad1Choice = TeamChoice.Neutral;
        public static TeamChoice Pad2Choice = TeamChoice.Neutral;
        public static TeamChoice Pad3Choice = TeamChoice.Neutral;
        public static TeamChoice Pad4Choice = TeamChoice.Neutral;

        //text bar variables
        public static Random rand = new Random();
        /// <summary>
        /// Three bars stacked with no gap: each is 5 high, starting at y 150, 155 and 160, with
        /// widths 9, 18 and 27, growing by 9 each time.
        /// </summary>
        public static Rectangle redBar = new Rectangle(150, 150, 9, 5);
        public static Rectangle yellowBar = new Rectangle(150, 155, 18, 5);
        public static Rectangle greenBar = new Rectangle(150, 160, 27, 5);

        public static List<TeamChoice> controllerChoiceList = new List<TeamChoice>();
        public static bool homeTeamSelected = false;
        public static bool awayTeamSelected = false;
        public static bool homePlayersSelected = false;
        public static bool awayPlayersSelected = false;
        public static bool teamsSelected = false;
        public static bool playersSelected = false;

        public static int homeSlot = 0;
        public static int awaySlot = 0;

        /// <summary>
        /// Indexes into TeamManager.teamList for textures, overlay handles and colors, so both must
        /// be valid list indexes when a match starts.
        /// </summary>
        public static int homeTeam = 0;
        public static int awayTeam = 1;

        public static int tournamentTeamChoice = 0;

        /// <summary>
        /// Treated as minutes: startChallengeGame5 sets periodTime to 60 * periodLength, so the
        /// default 3 gives 180.
        /// </summary>
        public static int periodLength = 3;
        /// <summary>
        /// Only 1, 2 and 3 are handled by startChallengeGame5; any other value leaves goalie mass
        /// and player difficulty as they were.
        /// </summary>
        public static int goalieDifficulty = 1;

        public static bool storyModeSelected = false;
        public static float faderIntoStoryMode = 1; 

        public static Color dankGreen = new Color(19, 157, 8);
        public static Color textualBlue = new Color(91, 168, 255);


        public static int numberOfPlayers = 4;
        public static List<int> homeLineUp = new List<int>();
        public static List<int> awayLineUp = new List<int>();
        public static int HomeLineUpSlot = 0;
        public static int AwayLineUpSlot = 0;
        public static bool HomeTeamReady = false;
        public static bool AwayTeamReady = false;

        public static float gameCountdownTimer = 2f;
        public static float gameCountDownTime = 2f;
        public static float delayInputTimer = 0.0f;
        public static int scorePhase = -1;

        public static float scoreIncrementTimer = 0f;
        public static float scoreIncrementTime = 0.02f;
        public static float scoreDelayTimer = 0f;
        public static float scoreDelayTime = 0.5f;
        public static float scoreDelayTimer2 = 0f;
        public static float scoreDelayTime2 = 0.5f;

        public static int faceOffCounter_home = 0;
        public static int shotCounter_home = 0;
        public static int shotPercCounter_home = 0;
        public static int passCounter_home = 0;
        public static int checksOffCounter_home = 0;
        public static int knockdownsffCounter_home = 0;
        public static int brawlsOffCounter_home = 0;
        public static int goalieSavesCounter_home = 0;
        public static int goalieSavesPercCounter_home = 0;
        public static int stepScale = 1;

        public static int faceOffCounter_away = 0;
        public static int shotCounter_away = 0;
        public static int shotPercCounter_away = 0;
        public static int passCounter_away = 0;
        public static int checksOffCounter_away = 0;
        public static int knockdownsffCounter_away = 0;
        public static int brawlsOffCounter_away = 0;
        public static int goalieSavesCounter_away = 0;
        public static int goalieSavesPercCounter_away = 0;

        public static int violenceRatingCounter = 0;
        public static int stepSize = 1;

        public static bool phase1 = false;
        public static bool phase2 = false;
        public static bool phase3 = false;
        public static bool phase4 = false;
        public static bool phase5 = false;
        public static bool phase6 = false;
        public static bool phase7 = false;
        public static bool phase8 = false;
        public static bool phase9 = false;
        public static bool phase10 = false;

        public static float introTrackFader = 0.1f;

        /// <summary>
        /// Runs its steps in this order: challenge flag, goalie textures, camera, intro music, rink
        /// wall, game state and period time, difficulty, body sizes, overlay, human player
        /// assignment, puck controller indexes, control state, then a random music track.
        /// </summary>
        public static void startChallengeGame5()
        {
            // Set before anything else so the rest of the game can tell this match is the fifth
            // challenge.
            GameManager.ChallengeMode5_Enabled = true;
            HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;
            AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;

            // Offsets the fixed point (1122, 457) by Camera.ScreenCenter to place the camera on
            // that spot of the rink, with zoom reset to 1.
            Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
            Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
            Camera.Zoom = 1f;

            // Stops the intro track and zeroes its stored volume so it does not carry over into
            // the match.
            StoryManager.introTrack.Stop();
            StoryManager.introTrackVolume = 0f;

            // Opens the gate flag and lets topWall2 collide with every category.
            BloodHockey.Rink.gateClosed = false;
            BloodHockey.Rink.topWall2.CollidesWith = Category.All;


            GameManager.currentGameState = GameManager.gameState.warmUp;
            // The period is measured in seconds, e.g. periodLength 3 gives 180f.
            GameManager.periodTime = 60f * periodLength;

            //set goalie difficulty
            if (goalieDifficulty == 1)
            {
                // Lower goalie mass goes with higher difficulty: 2.88 for easy, 2 for medium, 1.2
                // for hard, applied to both goalies at indexes 4 and 5. changeDifficulty is called
                // on every player in the list, not only the goalies. The three checks are separate
                // ifs, so at most one matches.
                GameManager.hockeyPlayerList[4].body.Mass = 2.88f;
                GameManager.hockeyPlayerList[5].body.Mass = 2.88f;
                foreach (HockeyMan player in GameManager.hockeyPlayerList)
                    player.changeDifficulty(HockeyMan.Difficulty.easy);
            }

            if (goalieDifficulty == 2)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2f;
                GameManager.hockeyPlayerList[5].body.Mass = 2f;
                foreach (HockeyMan player in GameManager.hockeyPlayerList)
                    player.changeDifficulty(HockeyMan.Difficulty.medium);
            }
            if (goalieDifficulty == 3)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 1.2f;
                GameManager.hockeyPlayerList[5].body.Mass = 1.2f;
                foreach (HockeyMan player in GameManager.hockeyPlayerList)
                    player.changeDifficulty(HockeyMan.Difficulty.hard);
            }
            //goalie difficulty

            //set forward size
            if (MenuManager.HomeFour.size == 0)
                GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            // Home slots map in reverse order: HomeFour sets index 0, HomeThree index 1, HomeTwo
            // index 2 and HomeOne index 3. A size of 0 gives Skinny, 1 Normal and 2 Fat, and any
            // other value leaves that skater's size unchanged.
            if (MenuManager.HomeFour.size == 1)
                GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (MenuManager.HomeFour.size == 2)
                GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            if (MenuManager.HomeThree.size == 0)
                GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (MenuManager.HomeThree.size == 1)
                GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (MenuManager.HomeThree.size == 2)
                GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            if (MenuManager.HomeTwo.size == 0)
                GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (MenuManager.HomeTwo.size == 1)
                GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (MenuManager.HomeTwo.size == 2)
                GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            if (MenuManager.HomeOne.size == 0)
                GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (MenuManager.HomeOne.size == 1)
                GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (MenuManager.HomeOne.size == 2)
                GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);



            // Away slots also map in reverse: AwayFour sets index 6, AwayThree 7, AwayTwo 8 and
            // AwayOne 9, with the same 0/1/2 size mapping as the home side.
            if (MenuManager.AwayFour.size == 0)
                GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (MenuManager.AwayFour.size == 1)
                GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (MenuManager.AwayFour.size == 2)
                GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            if (MenuManager.AwayThree.size == 0)
                GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (MenuManager.AwayThree.size == 1)
                GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (MenuManager.AwayThree.size == 2)
                GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            if (MenuManager.AwayTwo.size == 0)
                GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (MenuManager.AwayTwo.size == 1)
                GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (MenuManager.AwayTwo.size == 2)
                GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            if (MenuManager.AwayOne.size == 0)
                GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (MenuManager.AwayOne.size == 1)
                GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (MenuManager.AwayOne.size == 2)
                GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);




            // Goalies always get the Goalie size whatever the menu choices, each with its own team
            // index.
            GameManager.hockeyPlayerList[4].setPlayerSize(HockeyMan.CharacterSize.Goalie, homeTeam);
            GameManager.hockeyPlayerList[5].setPlayerSize(HockeyMan.CharacterSize.Goalie, awayTeam);
            //set forward size

            //other stuff
            Overlay.homeHandle = TeamManager.teamList[homeTeam].handle;
            // Overlay shows the handle and team color of the chosen teams, looked up by the same
            // indexes as the goalie textures.
            Overlay.awayHandle = TeamManager.teamList[awayTeam].handle;

            Overlay.homeColor = TeamManager.teamList[homeTeam].teamColor;
            Overlay.awayColor = TeamManager.teamList[awayTeam].teamColor;

            // The victory color indicators store the team indexes themselves, not colors.
            GameManager.victoryColorIndicator_HOME = homeTeam;
            GameManager.victoryColorIndicator_AWAY = awayTeam;
            //other stuff

            //clear players
            int skaterCounter1 = 0;
            // Separate running counts per side: home skaters get indexes 0, 1, 2…, and away
            // skaters get 6 plus their count, so 6, 7, 8…
            int skaterCounter2 = 0;

            // The three player lists are emptied and skater 0 loses control before newPlayer is
            // called for this match's devices.
            GameManager.playerList.Clear();
            GameManager.AwayPlayerList.Clear();
            GameManager.HomePlayerList.Clear();
            GameManager.hockeyPlayerList[0].isControlled = false;


            // Devices are taken in a fixed order: mouse/keyboard, then pads 1 to 4. With
            // MouseChoice Home and Pad2Choice Home, the keyboard gets index 0 and gp2 gets index
            // 1. A Neutral mouse only hides the cursor.
            if (MenuManager.MouseChoice == MenuManager.TeamChoice.Neutral)
            {
                Game1.thisGame.IsMouseVisible = false;
            }
            else if (MenuManager.MouseChoice == MenuManager.TeamChoice.Home)
            {
                GameManager.newPlayer(skaterCounter1, Player.controlMethod.keyboard, Player.team.home);
                skaterCounter1++;
            }
            else if (MenuManager.MouseChoice == MenuManager.TeamChoice.Away)
            {
                GameManager.newPlayer(6 + skaterCounter2, Player.controlMethod.keyboard, Player.team.away);
                skaterCounter2++;
            }

            // For each pad, Neutral is ruled out first, so the else branch is the Away choice.
            if (MenuManager.Pad1Choice != MenuManager.TeamChoice.Neutral)
            {
                if (MenuManager.Pad1Choice == MenuManager.TeamChoice.Home)
                {
                    GameManager.newPlayer(skaterCounter1, Player.controlMethod.gp1, Player.team.home);
                    skaterCounter1++;
                }
                else
                {
                    GameManager.newPlayer(6 + skaterCounter2, Player.controlMethod.gp1, Player.team.away);
                    skaterCounter2++;
                }
            }
            if (MenuManager.Pad2Choice != MenuManager.TeamChoice.Neutral)
            {
                if (MenuManager.Pad2Choice == MenuManager.TeamChoice.Home)
                {
                    GameManager.newPlayer(skaterCounter1, Player.controlMethod.gp2, Player.team.home);
                    skaterCounter1++;
                }
                else
                {
                    GameManager.newPlayer(6 + skaterCounter2, Player.controlMethod.gp2, Player.team.away);
                    skaterCounter2++;
                }

            }
            if (MenuManager.Pad3Choice != MenuManager.TeamChoice.Neutral)
            {
                if (MenuManager.Pad3Choice == MenuManager.TeamChoice.Home)
                {
                    GameManager.newPlayer(skaterCounter1, Player.controlMethod.gp3, Player.team.home);
                    skaterCounter1++;
                }
                else
                {
                    GameManager.newPlayer(6 + skaterCounter2, Player.controlMethod.gp3, Player.team.away);
                    skaterCounter2++;
                }

            }
            if (MenuManager.Pad4Choice != MenuManager.TeamChoice.Neutral)
            {
                if (MenuManager.Pad4Choice == MenuManager.TeamChoice.Home)
                {
                    GameManager.newPlayer(skaterCounter1, Player.controlMethod.gp4, Player.team.home);
                    skaterCounter1++;
                }
                else
                {
                    GameManager.newPlayer(6 + skaterCounter2, Player.controlMethod.gp4, Player.team.away);
                    skaterCounter2++;
                }
            }

            // Called only after every newPlayer call so that it sees the full set of human
            // players.
            GameManager.setPlayersControlled();
            // The puck's last home controller becomes the id of the first home player in
            // playerList, and break stops at that first match. If no home player exists, the value
            // stays as it was; the away loop below works the same way.
            foreach (Player p in GameManager.playerList)
            {
                if (p.playerTeam == Player.team.home)
                {
                    PhysicsManager.puckList[0].lastHomeControllerIndex = p.id;
                    break;
                }
            }
            foreach (Player p in GameManager.playerList)
            {
                if (p.playerTeam == Player.team.away)
                {
                    PhysicsManager.puckList[0].lastAwayControllerIndex = p.id;
                    break;
                }
            }

            // Switching to PlayingGame comes after all setup, so gameplay starts with players,
            // sizes and difficulty already in place.
            Game1.controlState = Game1.ControlState.PlayingGame;

            //set initial music
            Random rand = new Random();
            // A local Random hides the static rand; Next(0, 5) excludes 5, so the track index is 0
            // to 4. After this, only the home goalie at index 4 is switched to manual mode. The as
            // cast there needs that entry to be a Goalie, or setting mode throws.
            MusicManager.playNewTrack(rand.Next(0, 5));

            //set goalie in manual mode
            (GameManager.hockeyPlayerList[4] as Goalie).mode = Goalie.AIMode.manual;
        }


    }
}
