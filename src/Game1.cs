using System;
using System.IO;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.DebugView;
using System.Collections.Generic;
using System.Linq;

namespace BloodHockey
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Chooses which branch runs in Update and Draw; a value with no branch only calls
        /// Controller.Update, SteamManager.Update and the base methods.
        /// </summary>
        public enum ControlState { Menu,PlayingGame,StoryMode,intro};
        public static ControlState controlState=ControlState.Menu;
        

        /// <summary>
        /// Static so the options menu and other managers can change resolution and full screen
        /// through the static methods below.
        /// </summary>
        public static GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Static copy of the running game, set in Initialize, for ExitGame and inFocus.
        /// </summary>
        public static Game thisGame;

        /// <summary>
        /// _fps is set once a second from _total_frames, which Draw raises each frame and Update
        /// clears.
        /// </summary>
        public static int _fps = 0;
        public static int _total_frames = 0;
        public static float _elapsed_time = 0f;

        public static SpriteFont font9,font2,font3;
        public static World world;
        public static World storyWorld;

        public static bool debug =false;
        public static int debugInt1=0;
        public static int debugInt2=0;
        public static int debugInt3 = 0;

        public static RenderTarget2D lightsTarget, mainTarget;
        public static Effect lightingEffect;
        /// <summary>
        /// Vertical shift for the title backdrop layers; setResolution sets it to half the height
        /// beyond 768.
        /// </summary>
        public static float yOffset = 0;

        public static DebugViewXNA physicsDebug;
        public static DebugViewFlags debugFlags;

        public static List<Sprite> testList = new List<Sprite>();

        public static float xResOffset = 0;
        public static float yResOffset = 0;

        public static Random rand = new Random();
        
        public static DisplayModeCollection supportedDisplayModes;

        public static KeyboardState keyState;

        public static Texture2D Normal, Fat, Skinny, Logo, Goalie, GoalieRed, Referee;
        public static Texture2D FinalScreenTemplate;
        public static Texture2D NormalRed, SkinnyRed, FatRed;
        public static Texture2D NorthKoreaScreen, NorthKoreaAssets, NorthKoreaAssets2;
        public static Texture2D RussiaScreen, RussiaAssets;
        public static Texture2D FinlandAssets, FinlandScreen;
        public static Texture2D CanadaScreen, CanadaAssets;
        public static Texture2D GermanyScreen, GermanyAssets;
        public static Texture2D SwedenScreen, SwedenAssets;
        public static Texture2D CzechiaScreen1, CzechiaScreen2, CzechiaScreen3, CzechiaScreen4, CzechiaAssets;
        public static Texture2D USAAssets, USAScreen;

        public static Texture2D NormalTan, NormalGreen, NormalBlack;
        public static Texture2D SkinnyTan, SkinnyGreen, SkinnyBlack;
        public static Texture2D FatTan, FatBlack, FatGreen;
        public static Texture2D GoalieGreen, GoalieTan, GoalieBlack;
        public static Texture2D ArenaAssets;
        public static Texture2D NormalWhite, NormalPink, NormalTeal;
        public static Texture2D FatWhite, FatPink, FatTeal;
        public static Texture2D SkinnyWhite, SkinnyTeal, SkinnyPink;

        public static Texture2D Spectators, titleScreen_blank, newFont;
        public static Texture2D Office, resurfacerRiot, Assets, Zamboni;
        public static Texture2D FlagFINLAND,FlagRUSSIA,FlagCanada,FlagUSA,FlagSweden;
        public static Texture2D lightMask,ZLightMask;
        public static Texture2D goalNumbers;
        public static Texture2D GameOverTexture_fog;
        public static Texture2D ShowerProtag,ShowerSkinny,ShowerNormal,ShowerFat,ShowerNormal2;
        public static Texture2D FlagCZECHIA, FlagNORTHKOREA, FlagGERMANY;
        
        //StoryMode
        public static Texture2D PurposeAssignmentCenter, PaperworkFacility_, PPFAssets, PPFDeskLayer, TvTexture, TvTexture2, HoldingCell_,MenuElements;
        public static Texture2D ReadyText,OverTimeText;

        public static Texture2D FinnishSpectator, FinnishSpectator2, FinnishSpectatorFat, FinnishSpectatorFat2, FinnishSpectatorSkinny, FinnishSpectatorSkinny2;

        public static Texture2D standsTopWallRiot;
        public static Effect scanLines;
        public static Effect blur;

        //Arena things
        public static Texture2D corner, RinkTexture,standsTop,standsTopWall,BottomWall,Bounds, titleScreen, TutorialScreen, ScoreBoard;
        public static Texture2D EntranceCover;

        public static Texture2D goalText;

        public static Texture2D mainCharacter, miscCharacters, GoonTexture, miscCharacters2,coach;
        public static Texture2D GoalieWhite,GoaliePink,GoalieTeal;

        public static Texture2D intro1, intro2, intro3, intro4, intro5, intro6, intro7, intro8;

        public static Texture2D winnerText, GameOverTexture,GameOverText;
        public static Texture2D ShowerTexture;

        public static Texture2D MurderSequence_BlackBuildingLayer;
        public static Texture2D MurderSequence_MainLayer;

        public static Sprite intro1a, intro1b, intro2a, intro2b,intro3a, intro3b, intro4a, intro4b, intro5a, intro5b;
        public static Sprite intro6a, intro6b, intro7a, intro7b, intro8a,intro8b;

        public static Sprite drone1, drone2, drone3;

        public static Texture2D testTexture, borderTexture;

        /// <summary>
        /// Static body field; no code in this file assigns it.
        /// </summary>
        public static Body body;

        public static SoundEffect shoot, charge, ricochet, smack, playerHit, skateSound, maintheme, stunned, fallen, shotCharge;
        public static SoundEffect swipe, CoachSmack, puckSlap, checkSound, MenuBloop, MenuSelect, gateClose;
        public static SoundEffect endOfPeriod, pause, introSkip;
        public static SoundEffect cpuBleepBloop, needleDraw, startled, scoreBlip, scoreFinalBlip, scoreAppear, tutorialGoal;
        public static SoundEffect Smash1, Smash2, Smash3, Smash4, Smash5;
        public static SoundEffect Tbloop, Tselect;
        public static SoundEffect flatline, bleedOut, pop, skeeters;
        public static SoundEffectInstance themeInstance;

        public static SoundEffect TitleTrack;
        public static SoundEffect Track1, Track2, Track3, Track4, goalTrack, intermissionTrack, fightTrack, victoryTrack, introTrack;
        public static SoundEffect hellevator;
        public static SoundEffect puckRecovery, refWhistle, punch, textBlip, poke, pokepoke, success, shredding, computerSuccess, computerError;
        public static SoundEffect phoneRing, printerSound, countdownBloops, alarm;
        public static SoundEffect deathSound, KOEchoed;
        public static SoundEffect PowerUpPunch;
        public static SoundEffect punchLearned;
        public static SoundEffect fearTrack, leanIn, doorOpen, coachLeanIn;

        public static SoundEffect teamReady, gameOverMusic, engine, Tank, Explosion1, WeinerBounce, WeinerEject;

        /// <summary>
        /// Only the graphics manager and content root are set here; the device is not ready until
        /// Initialize runs.
        /// </summary>
        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        /// 

        protected override void Initialize()
        {
            // Stored first, because the static helpers used below may reach the game through
            // thisGame.
            thisGame = this;
            // Resolutions and saved options are loaded before the world and camera are set up,
            // since the camera zoom below reads ViewManager.currentResolution.
            ViewManager.populateResolutions();
            OptionsMenu.loadOptionData();

            // Top-down rink, so both worlds have zero gravity.
            world = new World(new Vector2(0, 0));
            // 25 display pixels make one simulation unit; every ToSimUnits and ToDisplayUnits call
            // depends on this ratio, so it is set before any body is made.
            ConvertUnits.SetDisplayUnitToSimUnitRatio(25);

            storyWorld = new World(new Vector2(0, 0));

            physicsDebug = new DebugViewXNA(world);
            physicsDebug.AppendFlags(DebugViewFlags.DebugPanel);
            physicsDebug.DefaultShapeColor = Color.DarkBlue;
            // The debug view needs the graphics device and content manager, so this runs in
            // Initialize and not in the constructor.
            physicsDebug.LoadContent(graphics.GraphicsDevice, Content);
            physicsDebug.TextColor = Color.Black;

            ViewManager.initialize();

            // The game starts on the menu, so the menu zoom is used and not the in-game zoom.
            Camera.ResolutionZoom = ViewManager.currentResolution.menuZoom;
            IsMouseVisible = false;
            GameManager.currentGameState = GameManager.gameState.movingIntoPosition;

            // Replaces the system cursor on the Windows Forms window behind the XNA game window;
            // the cursor file must be present under Content\Cursor. Windows only: elsewhere the
            // window is no Windows Forms form.
#if WINDOWS
            System.Windows.Forms.Cursor cursor = NativeMethods.LoadCustomCursor("Content\\Cursor\\cursor.cur");
            System.Windows.Forms.Form form = (System.Windows.Forms.Form)System.Windows.Forms.Form.FromHandle(Window.Handle);

            form.Cursor = cursor;
#else
            // No custom cursor here, so the system cursor is shown instead.
            IsMouseVisible = true;
#endif
            
            // base.Initialize calls LoadContent, so everything above is ready before any content
            // is loaded.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // testTexture and Normal load the same asset; the content manager gives back the same
            // cached texture for both.
            testTexture = Content.Load<Texture2D>("Textures\\MASTER-Normal");
            Normal = Content.Load<Texture2D>("Textures\\MASTER-Normal");
            Fat = Content.Load<Texture2D>("Textures\\MASTER-FAT");
            Skinny = Content.Load<Texture2D>("Textures\\MASTER-Skinny");
            RinkTexture = Content.Load<Texture2D>("Textures\\Rink");
            standsTop = Content.Load<Texture2D>("Textures\\standsTop");
            standsTopWall = Content.Load<Texture2D>("Textures\\standsTopWall");
            BottomWall = Content.Load<Texture2D>("Textures\\BottomWall");
            Bounds = Content.Load<Texture2D>("Textures\\Bounds");
            goalText = Content.Load<Texture2D>("Textures\\GoalText");
            corner = Content.Load<Texture2D>("Textures\\Corner");
            Logo = Content.Load<Texture2D>("Textures\\Logo");
            Assets = Content.Load<Texture2D>("Textures\\Master-Assets");
            Goalie = Content.Load<Texture2D>("Textures\\goalie");
            GoalieRed = Content.Load<Texture2D>("Textures\\goalie-Red");
            NormalRed = Content.Load<Texture2D>("Textures\\MASTER-NormalRed");
            SkinnyRed = Content.Load<Texture2D>("Textures\\MASTER-SkinnyRed");
            FatRed = Content.Load<Texture2D>("Textures\\MASTER-FatRed");
            Referee = Content.Load<Texture2D>("Textures\\Master-Ref");
            Spectators = Content.Load<Texture2D>("Textures\\Spectators");
            TutorialScreen = Content.Load<Texture2D>("Textures\\TutorialScreen");
            ScoreBoard = Content.Load<Texture2D>("Textures\\ScoreBoard");
            FlagFINLAND = Content.Load<Texture2D>("Textures\\FlagFINLAND");
            FlagRUSSIA = Content.Load<Texture2D>("Textures\\FlagRUSSIA");

            EntranceCover = Content.Load<Texture2D>("Textures\\EntranceCover");
            ZLightMask = Content.Load<Texture2D>("Textures\\MASTER-ZLightMask");
            Zamboni = Content.Load<Texture2D>("Textures\\MASTER-IceResurfacer");

            newFont = Content.Load<Texture2D>("Textures\\Master-FontUpdate");
            titleScreen_blank = Content.Load<Texture2D>("Textures\\TitleScreen_Blank");

            NormalTan = Content.Load<Texture2D>("Textures\\MASTER-NormalTan");
            NormalBlack = Content.Load<Texture2D>("Textures\\MASTER-NormalBlack");
            NormalGreen = Content.Load<Texture2D>("Textures\\MASTER-NormalGreen");
            NormalPink = Content.Load<Texture2D>("Textures\\MASTER-NormalPink");
            NormalTeal = Content.Load<Texture2D>("Textures\\MASTER-NormalTeal");
            NormalWhite = Content.Load<Texture2D>("Textures\\MASTER-NormalWhite");

            GoalieWhite = Content.Load<Texture2D>("Textures\\GoalieWhite");
            GoaliePink = Content.Load<Texture2D>("Textures\\GoaliePink");
            GoalieTeal = Content.Load<Texture2D>("Textures\\GoalieTeal");

            SkinnyTan = Content.Load<Texture2D>("Textures\\MASTER-SkinnyTan");
            SkinnyBlack = Content.Load<Texture2D>("Textures\\MASTER-SkinnyBlack");
            SkinnyGreen = Content.Load<Texture2D>("Textures\\MASTER-SkinnyGreen");
            SkinnyWhite = Content.Load<Texture2D>("Textures\\MASTER-SkinnyWhite");
            SkinnyPink = Content.Load<Texture2D>("Textures\\MASTER-SkinnyPink");
            SkinnyTeal = Content.Load<Texture2D>("Textures\\MASTER-SkinnyTeal");

            FatTeal = Content.Load<Texture2D>("Textures\\MASTER-FatTeal");
            FatPink = Content.Load<Texture2D>("Textures\\MASTER-FatPink");
            FatWhite = Content.Load<Texture2D>("Textures\\MASTER-FatWhite");
            FatTan = Content.Load<Texture2D>("Textures\\MASTER-FatTan");
            FatBlack = Content.Load<Texture2D>("Textures\\MASTER-FatBlack");
            FatGreen = Content.Load<Texture2D>("Textures\\MASTER-FatGreen");

            standsTopWallRiot = Content.Load<Texture2D>("Textures\\standsTopWallRiot");

            GoalieTan = Content.Load<Texture2D>("Textures\\goalieTan");
            GoalieBlack = Content.Load<Texture2D>("Textures\\goalieBlack");
            GoalieGreen = Content.Load<Texture2D>("Textures\\goalieGreen");

            NorthKoreaScreen = Content.Load<Texture2D>("Textures\\WinLoss\\NorthKorea");
            NorthKoreaAssets = Content.Load<Texture2D>("Textures\\WinLoss\\NorthKoreaAssets");
            NorthKoreaAssets2= Content.Load<Texture2D>("Textures\\WinLoss\\NorthKoreaAssets2");

            RussiaScreen = Content.Load<Texture2D>("Textures\\WinLoss\\Russia");
            RussiaAssets = Content.Load<Texture2D>("Textures\\WinLoss\\RussiaAssets");

            FinlandScreen = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenFinland");
            FinlandAssets = Content.Load<Texture2D>("Textures\\WinLoss\\FinlandAssets");

            CanadaScreen = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenCanada");
            CanadaAssets = Content.Load<Texture2D>("Textures\\WinLoss\\CanadaAssets");

            USAScreen = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenUSA");
            USAAssets = Content.Load<Texture2D>("Textures\\WinLoss\\USAAssets");

            GermanyScreen = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenGermany");
            GermanyAssets = Content.Load<Texture2D>("Textures\\WinLoss\\GermanyAssets");

            SwedenScreen = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenSweden");
            SwedenAssets = Content.Load<Texture2D>("Textures\\WinLoss\\SwedenAssets");

            CzechiaScreen1 = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenCzechia_1");
            CzechiaScreen2 = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenCzechia_2");
            CzechiaScreen3 = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenCzechia_3");
            CzechiaScreen4 = Content.Load<Texture2D>("Textures\\WinLoss\\FinalScreenCzechia_4");
            CzechiaAssets = Content.Load<Texture2D>("Textures\\WinLoss\\CzechiaAssets");

            FlagCanada = Content.Load<Texture2D>("Textures\\FlagCANADA");
            FlagSweden = Content.Load<Texture2D>("Textures\\FlagSWEDEN");
            FlagUSA = Content.Load<Texture2D>("Textures\\FlagUSA");

            TvTexture = Content.Load<Texture2D>("Textures\\TVBackgroundTEST");
            TvTexture2 = Content.Load<Texture2D>("Textures\\TVBackgroundTEST_BlackLayer");

            FlagCZECHIA = Content.Load<Texture2D>("Textures\\FlagCzechRepublic");
            FlagNORTHKOREA = Content.Load<Texture2D>("Textures\\FlagNorthKorea");
            FlagGERMANY = Content.Load<Texture2D>("Textures\\FlagGermany");

            resurfacerRiot = Content.Load<Texture2D>("Textures\\ResurfacerRiot");

            intro1 = Content.Load<Texture2D>("Textures\\IntroLayers\\1");
            intro2 = Content.Load<Texture2D>("Textures\\IntroLayers\\2");
            intro3 = Content.Load<Texture2D>("Textures\\IntroLayers\\3");
            intro4 = Content.Load<Texture2D>("Textures\\IntroLayers\\4");
            intro5 = Content.Load<Texture2D>("Textures\\IntroLayers\\5");
            intro6 = Content.Load<Texture2D>("Textures\\IntroLayers\\6");
            intro7 = Content.Load<Texture2D>("Textures\\IntroLayers\\7");
            intro8 = Content.Load<Texture2D>("Textures\\IntroLayers\\8");

            MenuElements = Content.Load<Texture2D>("Textures\\MenuItems\\Master_characterSelection");
            winnerText = Content.Load<Texture2D>("Textures\\MenuItems\\WinnerText");
            ReadyText = Content.Load<Texture2D>("Textures\\MenuItems\\ReadyText");
            
            lightingEffect = Content.Load<Effect>("Effects\\lightingEffect");
            lightMask = Content.Load<Texture2D>("Textures\\lightMask");
            goalNumbers = Content.Load<Texture2D>("Textures\\GoalNumbers");

            //StoryMode
            PurposeAssignmentCenter = Content.Load<Texture2D>("Textures\\StoryMode\\PurposeAssignmentOffice");
            coach = Content.Load<Texture2D>("Textures\\StoryMode\\Coach");
            PaperworkFacility_ = Content.Load<Texture2D>("Textures\\StoryMode\\PaperworkProcessingFacility");

            PPFDeskLayer = Content.Load<Texture2D>("Textures\\StoryMode\\deskLayer");
            MurderSequence_MainLayer = Content.Load<Texture2D>("Textures\\StoryMode\\MurderSequence_MainLayer");
            MurderSequence_BlackBuildingLayer = Content.Load<Texture2D>("Textures\\StoryMode\\MurderSequence_BlackBuildingLayer");
            PPFAssets = Content.Load<Texture2D>("Textures\\StoryMode\\PPFAssets");
            GoonTexture = Content.Load<Texture2D>("Textures\\StoryMode\\Goon");
            ShowerTexture = Content.Load<Texture2D>("Textures\\StoryMode\\Shower");
            ArenaAssets = Content.Load<Texture2D>("Textures\\StoryMode\\ArenaAssets");
            ShowerProtag = Content.Load<Texture2D>("Textures\\StoryMode\\ShowerProtag");
            ShowerSkinny = Content.Load<Texture2D>("Textures\\StoryMode\\ShowerSkinny");
            ShowerNormal = Content.Load<Texture2D>("Textures\\StoryMode\\ShowerNormal");
            ShowerNormal2 = Content.Load<Texture2D>("Textures\\StoryMode\\ShowerNormal2");
            ShowerFat = Content.Load<Texture2D>("Textures\\StoryMode\\ShowerFat");
            FinnishSpectator = Content.Load<Texture2D>("Textures\\StoryMode\\FinnishSpectator");
            FinnishSpectator2 = Content.Load<Texture2D>("Textures\\StoryMode\\FinnishSpectator2");
            FinnishSpectatorFat = Content.Load<Texture2D>("Textures\\StoryMode\\FinnishSpectatorFat");
            FinnishSpectatorFat2 = Content.Load<Texture2D>("Textures\\StoryMode\\FinnishSpectatorFat2");
            FinnishSpectatorSkinny = Content.Load<Texture2D>("Textures\\StoryMode\\FinnishSpectatorSkinny");
            FinnishSpectatorSkinny2 = Content.Load<Texture2D>("Textures\\StoryMode\\FinnishSpectatorSkinny2");
            miscCharacters = Content.Load<Texture2D>("Textures\\StoryMode\\MiscCharacters");
            miscCharacters2 = Content.Load<Texture2D>("Textures\\StoryMode\\MiscCharacters2");
            GameOverTexture = Content.Load<Texture2D>("Textures\\StoryMode\\GameOverMockup");
            GameOverTexture_fog = Content.Load<Texture2D>("Textures\\StoryMode\\GameOver_fog");
            mainCharacter = Content.Load<Texture2D>("Textures\\StoryMode\\Master-MainCharacter");
            HoldingCell_ = Content.Load<Texture2D>("Textures\\StoryMode\\HoldingCell");
            GameOverText = Content.Load<Texture2D>("Textures\\StoryMode\\GameOverText");
            Office = Content.Load<Texture2D>("Textures\\StoryMode\\Office");
            OverTimeText = Content.Load<Texture2D>("Textures\\MenuItems\\OverTimeText");

            shoot = Content.Load<SoundEffect>("Sound\\hit");
            charge = Content.Load<SoundEffect>("Sound\\charge");
            ricochet = Content.Load<SoundEffect>("Sound\\ricochet");
            smack = Content.Load<SoundEffect>("Sound\\smack");
            playerHit = Content.Load<SoundEffect>("Sound\\playerhit");
            skateSound = Content.Load<SoundEffect>("Sound\\skateSound");
            checkSound = Content.Load<SoundEffect>("Sound\\Check1");
            punch = Content.Load<SoundEffect>("Sound\\punch1");
            MenuBloop = Content.Load<SoundEffect>("Sound\\MenuBloop");
            MenuSelect = Content.Load<SoundEffect>("Sound\\MenuSelect");
            gateClose = Content.Load<SoundEffect>("Sound\\gateClose");

            endOfPeriod = Content.Load<SoundEffect>("Sound\\endOfPeriod");
            pause = Content.Load<SoundEffect>("Sound\\pause");
            success = Content.Load<SoundEffect>("Sound\\SuccessTEMP");
            teamReady = Content.Load<SoundEffect>("Sound\\Ready");
            deathSound = Content.Load<SoundEffect>("Sound\\deathsoundSlow");
            KOEchoed = Content.Load<SoundEffect>("Sound\\KOEchoed");
            PowerUpPunch = Content.Load<SoundEffect>("Sound\\PowerUpPunch");
            Tank = Content.Load<SoundEffect>("Sound\\Tank");
            Explosion1 = Content.Load<SoundEffect>("Sound\\Explosion1");
            skeeters = Content.Load<SoundEffect>("Sound\\skeeters");

            Tbloop = Content.Load<SoundEffect>("Sound\\TournamentBloop");
            Tselect = Content.Load<SoundEffect>("Sound\\TournamentSelect");

            Smash1 = Content.Load<SoundEffect>("Sound\\Smash1");
            Smash2 = Content.Load<SoundEffect>("Sound\\Smash2");
            Smash3 = Content.Load<SoundEffect>("Sound\\Smash3");
            Smash4 = Content.Load<SoundEffect>("Sound\\Smash4");
            Smash5 = Content.Load<SoundEffect>("Sound\\Smash5");

            flatline = Content.Load<SoundEffect>("Sound\\flatline");
            bleedOut = Content.Load<SoundEffect>("Sound\\BleedOut");
            pop = Content.Load<SoundEffect>("Sound\\pop");

            tutorialGoal = Content.Load<SoundEffect>("Sound\\TutorialGoal");

            scoreBlip = Content.Load<SoundEffect>("Sound\\Score_Blip");
            scoreFinalBlip = Content.Load<SoundEffect>("Sound\\Score_BlipFinal");
            scoreAppear = Content.Load<SoundEffect>("Sound\\Score_Appear");
            


            CoachSmack = Content.Load<SoundEffect>("Sound\\CoachSmack");
            startled = Content.Load<SoundEffect>("Sound\\Startled");
            alarm = Content.Load<SoundEffect>("Sound\\Alarm2");
            countdownBloops = Content.Load<SoundEffect>("Sound\\Timerbloop");
            WeinerBounce = Content.Load<SoundEffect>("Sound\\WeinerBounce");
            WeinerEject = Content.Load<SoundEffect>("Sound\\WeinerEject");

            engine = Content.Load<SoundEffect>("Sound\\Engine1");

            textBlip = Content.Load<SoundEffect>("Sound\\TextBlip");
            poke = Content.Load<SoundEffect>("Sound\\Poke");
            cpuBleepBloop = Content.Load<SoundEffect>("Sound\\CPUBleepBloops");
            pokepoke = Content.Load<SoundEffect>("Sound\\PokePoke");
            shredding = Content.Load<SoundEffect>("Sound\\Shredder1");
            computerSuccess = Content.Load<SoundEffect>("Sound\\Success1");
            computerError = Content.Load<SoundEffect>("Sound\\Failure1");
            phoneRing = Content.Load<SoundEffect>("Sound\\PhoneRing1");
            printerSound = Content.Load<SoundEffect>("Sound\\Printer1");
            coachLeanIn = Content.Load<SoundEffect>("Sound\\CoachLeanIn");

            font2 = Content.Load<SpriteFont>("Fonts\\Font2");
            font3 = Content.Load<SpriteFont>("Fonts\\font3");
            
            TitleTrack = Content.Load<SoundEffect>("Music\\SBH-OST-TitleScreen");
            Track1 = Content.Load<SoundEffect>("Music\\SBH-OST-Track1");
            Track2 = Content.Load<SoundEffect>("Music\\SBH-OST-Track2");
            Track3 = Content.Load<SoundEffect>("Music\\SBH-OST-Track3");
            Track4 = Content.Load<SoundEffect>("Music\\SBH-OST-Track4");
            gameOverMusic = Content.Load<SoundEffect>("Music\\SBH-OST-GameOver");
            fearTrack = Content.Load<SoundEffect>("Music\\SBH-OST-Fear");

            introTrack = Content.Load<SoundEffect>("Music\\intro");

            goalTrack = Content.Load<SoundEffect>("Music\\SBH-OST-GoalTrack");
            victoryTrack = Content.Load<SoundEffect>("Music\\SBH-OST-Victory");
            intermissionTrack = Content.Load<SoundEffect>("Music\\SBH-OST-Intermission");
            fightTrack = Content.Load<SoundEffect>("Music\\SBH-OST-Fighting");

            hellevator = Content.Load<SoundEffect>("Music\\SBH-OST-Hellevator");
            puckRecovery = Content.Load<SoundEffect>("Sound\\PuckRecovery3");
            stunned = Content.Load<SoundEffect>("Sound\\stunned");
            fallen= Content.Load<SoundEffect>("Sound\\Fallen");
            swipe = Content.Load<SoundEffect>("Sound\\Swipe3");
            puckSlap = Content.Load<SoundEffect>("Sound\\puckSlap");
            refWhistle = Content.Load<SoundEffect>("Sound\\Whistle");
            needleDraw = Content.Load<SoundEffect>("Sound\\NeedleDraw");
            leanIn = Content.Load<SoundEffect>("Sound\\LeanIn");
            doorOpen = Content.Load<SoundEffect>("Sound\\DoorOpening");
            introSkip = Content.Load<SoundEffect>("Sound\\Intro-skipSound");
            punchLearned = Content.Load<SoundEffect>("Sound\\PunchLearned");
            shotCharge = Content.Load<SoundEffect>("Sound\\shotCharge");

            // The font texture is given to TextManager before the managers that draw text are set
            // up.
            TextManager.AlphabetTexture = Content.Load<Texture2D>("Textures\\MASTER-FontUpdate");
            // MenuManager and GameManager are set up before the players, since the players take
            // start positions from GameManager's face-off tables and go into its lists.
            MenuManager.initialize();
            GameManager.initialize();

            // Ten bodies are made once and reused: indexes 0 to 3 are home skaters, 4 and 5 the
            // goalies, 6 to 9 away skaters, and the referee is added after them. Code that uses
            // indexBeingControlled relies on this order.
            HockeyMan player1 = new HockeyMan(new Vector2(1100, 100), Skinny, new Rectangle(0, 0,25 ,25), Vector2.Zero, BodyType.Dynamic, 0, HockeyMan.Team.home, true);
            GameManager.hockeyPlayerList.Add(player1);
            // Skaters are parked far off the rink at about (-5000,-5000) with small gaps between
            // them, so they do not collide before a match moves them to their face-off spots.
            player1.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -5000));
            player1.worldLocation = new Vector2(-5000, -5000);
            player1.direction = HockeyMan.CharacterDirection.right;
            player1.effect = SpriteEffects.FlipHorizontally;
            player1.playerSize = HockeyMan.CharacterSize.Skinny;
            player1.startingPosition = GameManager.FaceOffPositionsLeft1[0];
            // The second argument is 0 for home skaters and 1 for away skaters.
            player1.setPlayerSize(HockeyMan.CharacterSize.Skinny, 0);
            
            HockeyMan player2 = new HockeyMan(new Vector2(1140, 100), Normal, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 1, HockeyMan.Team.home, true);
            GameManager.hockeyPlayerList.Add(player2);
            player2.body.Position = ConvertUnits.ToSimUnits(new Vector2(-4900, -5000));
            player2.worldLocation = new Vector2(-5000, -5000);
            player2.direction = HockeyMan.CharacterDirection.right;
            player2.effect = SpriteEffects.FlipHorizontally;
            player2.playerSize = HockeyMan.CharacterSize.Normal;
            player2.startingPosition = GameManager.FaceOffPositionsLeft1[1];
            player2.setPlayerSize(HockeyMan.CharacterSize.Normal, 0);
            // ringOverride is set for some players only; the values here are 1, 2 and 3.
            player2.ringOverride = 1;
            
            HockeyMan player3 = new HockeyMan(new Vector2(1180, 100), Fat, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 2, HockeyMan.Team.home , true);
            GameManager.hockeyPlayerList.Add(player3);
            player3.body.Position = ConvertUnits.ToSimUnits(new Vector2(-4800, -5000));
            player3.worldLocation = new Vector2(-5000, -5000);
            player3.direction = HockeyMan.CharacterDirection.right;
            player3.effect = SpriteEffects.FlipHorizontally;
            player3.playerSize = HockeyMan.CharacterSize.Fat;
            player3.startingPosition = GameManager.FaceOffPositionsLeft1[2];
            player3.setPlayerSize(HockeyMan.CharacterSize.Fat, 0);
            
            
            HockeyMan player4 = new HockeyMan(new Vector2(1240, 100), Normal, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 3, HockeyMan.Team.home, true);
            GameManager.hockeyPlayerList.Add(player4);
            player4.body.Position = ConvertUnits.ToSimUnits(new Vector2(-4700, -5000));
            player4.worldLocation = new Vector2(-5000, -5000);
            player4.direction = HockeyMan.CharacterDirection.right;
            player4.effect = SpriteEffects.FlipHorizontally;
            player4.playerSize = HockeyMan.CharacterSize.Normal;
            player4.startingPosition = GameManager.FaceOffPositionsLeft1[3];
            player4.setPlayerSize(HockeyMan.CharacterSize.Normal, 0);


            // Goalies are kinematic, so the solver does not push them; their motion comes from
            // their own code.
            Goalie goalie = new Goalie(new Vector2(240, 458), Goalie, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Kinematic,  4, HockeyMan.Team.home, false);
            GameManager.hockeyPlayerList.Add(goalie);
            goalie.playerSize = HockeyMan.CharacterSize.Goalie;

            Goalie goalie2 = new Goalie(new Vector2(240, 458), GoalieRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Kinematic, 5, HockeyMan.Team.away, false);
            GameManager.hockeyPlayerList.Add(goalie2);
            // The away goalie is moved to centerPosition2 and its body is placed there, since both
            // goalies are made at the same start point.
            goalie2.centerPosition = goalie2.centerPosition2;
            goalie2.body.Position = ConvertUnits.ToSimUnits(goalie2.centerPosition);
            goalie2.fudge = 4;
            goalie2.playerSize = HockeyMan.CharacterSize.Goalie;
            

            HockeyMan player5 = new HockeyMan(new Vector2(1100, 300), SkinnyRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player5);
            player5.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4900));
            player5.worldLocation = new Vector2(-5000, -5000);
            player5.playerSize = HockeyMan.CharacterSize.Skinny;
            player5.startingPosition = GameManager.FaceOffPositionsRight1[0];
            player5.setPlayerSize(HockeyMan.CharacterSize.Skinny, 1);
            player5.ringOverride = 2;
            

            HockeyMan player6 = new HockeyMan(new Vector2(1140, 300), FatRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 7, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player6);
            player6.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4800));
            player6.worldLocation = new Vector2(-5000, -5000);
            player6.playerSize = HockeyMan.CharacterSize.Fat;
            player6.startingPosition = GameManager.FaceOffPositionsRight1[1];
            player6.setPlayerSize(HockeyMan.CharacterSize.Fat, 1);
            player6.ringOverride = 3;
            

            HockeyMan player7 = new HockeyMan(new Vector2(1180, 300), NormalRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 8, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player7);
            player7.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4700));
            player7.worldLocation = new Vector2(-5000, -5000);
            player7.startingPosition = GameManager.FaceOffPositionsRight1[2];
            player7.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);
            

            HockeyMan player8 = new HockeyMan(new Vector2(1240, 300), FatRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 9, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player8);
            player8.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4600));
            player8.worldLocation = new Vector2(-5000, -5000);
            player8.startingPosition = GameManager.FaceOffPositionsRight1[3];
            player8.setPlayerSize(HockeyMan.CharacterSize.Fat, 1);
            // Here playerSize is set after setPlayerSize, the other way round from the other
            // skaters.
            player8.playerSize = HockeyMan.CharacterSize.Fat;
            

            // The referee takes a source rectangle at x = 50 on the referee sheet and is kept in
            // the player list, which is why Draw skips it by size.
            Ref Ref1 = new Ref(new Vector2(0, 0), Referee, new Rectangle(50, 0, 25, 25));
            GameManager.hockeyPlayerList.Add(Ref1);
            Ref1.direction = HockeyMan.CharacterDirection.down;
            Ref1.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4500));

            // Rink and the text, overlay and options systems are set up after all players exist.
            Rink.initialize();
            TextManager.Initialize();
            Overlay.Initialize();
            OptionsMenu.Initialize();
            
            // Teams are filled after the players exist.
            TeamManager.populateTeams();

            // Starts the puck at (1122,457), the point that changeVideoShit also uses to centre
            // the camera.
            Puck puck = new Puck(new Vector2(1122, 457), Assets, new Rectangle(25, 0, 25, 25), Vector2.Zero, BodyType.Dynamic);
            
            PhysicsManager.puckList.Add(puck);
            
            // One human player on gamepad 1 for the home team is made before control is handed out
            // and a new game is started.
            GameManager.newPlayer(0, Player.controlMethod.gp1, Player.team.home);
            GameManager.setPlayersControlled();
            // Makes 90 spectators.
            SpectatorManager.populateSpectators(90);
            MusicManager.initialize();
            // Music starts at zero fader volume.
            MusicManager.faderVolume = 0;
            GameManager.triggerNewGame();

            SpecialOptions.populateSpecialOptions();

            //RenderTargets
            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            // Both targets are the size of the back buffer; setResolution makes them again
            // whenever the back buffer size changes.
            lightsTarget = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight);
            mainTarget = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight);
            // Switches back to the back buffer so drawing does not stay pointed at one of the new
            // targets.
            graphics.GraphicsDevice.SetRenderTarget(null);


            // Each title layer is a 400x192 strip drawn at scale 4, so 1600x768 pixels; the a and
            // b copies start 1600 apart and scroll side by side as a loop.
            intro1a = new Sprite(new Vector2(0, Camera.Position.Y), intro1, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro1a.relativeCenter = new Vector2(0, 0);
            intro1a.scale = 4;
            intro1b = new Sprite(new Vector2(1600, 0), intro1, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro1b.relativeCenter = new Vector2(0, 0);
            intro1b.scale = 4;

            intro2a = new Sprite(Vector2.Zero, intro2, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro2a.relativeCenter = new Vector2(0, 0);
            intro2a.scale = 4;
            intro2b = new Sprite(new Vector2(1600, 0), intro2, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro2b.relativeCenter = new Vector2(0, 0);
            intro2b.scale = 4;

            intro3a = new Sprite(Vector2.Zero, intro3, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro3a.relativeCenter = new Vector2(0, 0);
            intro3a.scale = 4;
            intro3b = new Sprite(new Vector2(1600, 0), intro3, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro3b.relativeCenter = new Vector2(0, 0);
            intro3b.scale = 4;

            intro4a = new Sprite(Vector2.Zero, intro4, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro4a.relativeCenter = new Vector2(0, 0);
            intro4a.scale = 4;
            intro4b = new Sprite(new Vector2(1600, 0), intro4, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro4b.relativeCenter = new Vector2(0, 0);
            intro4b.scale = 4;

            intro5a = new Sprite(Vector2.Zero, intro5, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro5a.relativeCenter = new Vector2(0, 0);
            intro5a.scale = 4;
            intro5b = new Sprite(new Vector2(1600, 0), intro5, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro5b.relativeCenter = new Vector2(0, 0);
            intro5b.scale = 4;

            intro6a = new Sprite(Vector2.Zero, intro6, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro6a.relativeCenter = new Vector2(0, 0);
            intro6a.scale = 4;
            intro6b = new Sprite(new Vector2(1600, 0), intro6, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro6b.relativeCenter = new Vector2(0, 0);
            intro6b.scale = 4;

            intro7a = new Sprite(Vector2.Zero, intro7, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro7a.relativeCenter = new Vector2(0, 0);
            intro7a.scale = 4;
            intro7b = new Sprite(new Vector2(1600, 0), intro7, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro7b.relativeCenter = new Vector2(0, 0);
            intro7b.scale = 4;

            intro8a = new Sprite(Vector2.Zero, intro8, new Rectangle(0, 0, 400, 192), Vector2.Zero);
            intro8a.relativeCenter = new Vector2(0, 0);
            intro8a.scale = 4;
            // intro8b takes a 342-wide strip, but Update never moves it and Draw never draws it.
            intro8b = new Sprite(Vector2.Zero, intro8, new Rectangle(0, 0, 342, 192), Vector2.Zero);
            intro8b.relativeCenter = new Vector2(0, 0);
            intro8b.scale = 4;

            // The two frames sit side by side at x 225 and 250 on the asset sheet, switching every
            // 0.05 s.
            drone1 = new Sprite(Vector2.Zero, Assets, new Rectangle(225, 350, 25, 25), new Vector2(100, 0));
            drone1.scale = 4;
            // Drones 1 and 2 start just inside the left edge flying right; drone 3 starts at the
            // right edge flying left.
            drone1.worldLocation = Camera.ScreenCenter + new Vector2(-Camera.ViewPortWidth / 2 + 2,-100);
            drone1.AddFrame(new Rectangle(250, 350, 25, 25));
            drone1.frameTime = .05f;
            drone1.effects = SpriteEffects.FlipHorizontally;

            drone2 = new Sprite(Vector2.Zero, Assets, new Rectangle(225, 350, 25, 25), new Vector2(70, 0));
            drone2.scale = 4;
            drone2.worldLocation = Camera.ScreenCenter + new Vector2(-Camera.ViewPortWidth / 2 + 8, -200);
            drone2.AddFrame(new Rectangle(250, 350, 25, 25));
            drone2.effects = SpriteEffects.FlipHorizontally;
            drone2.frameTime = .05f;

            drone3 = new Sprite(Vector2.Zero, Assets, new Rectangle(225, 350, 25, 25), new Vector2(-80, 0));
            drone3.scale = 4;
            drone3.worldLocation = Camera.ScreenCenter + new Vector2(Camera.ViewPortWidth/2, -300);
            drone3.AddFrame(new Rectangle(250, 350, 25, 25));
            drone3.frameTime = .05f;

            // One instance of the intro track is made up front and given to StoryManager to play.
            StoryManager.introTrack = introTrack.CreateInstance();

            // Steam is started after all content, since SteamManager.Update runs every frame from
            // now on.
            SteamManager.start();

            StoryManager.isControllerConnected();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// game-specific content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

      
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Controllers are read every frame in every state, before the state-specific work.
            Controller.Update(gameTime);

            

            // Physics and match logic run only during play; when the in-game options menu is up,
            // everything is paused, including the camera and music.
            if (controlState == ControlState.PlayingGame&&GameManager.currentGameState!=GameManager.gameState.Menu)
            {
                // The step is clamped to 1/30 s so a long frame or a large timeScale cannot push
                // the physics world forward in one big jump. Example: a 0.1 s hitch at timeScale 1
                // steps only 0.0333 s.
                world.Step(Math.Min((float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale, (1f / 30f)));
                _elapsed_time += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (_elapsed_time >= 1000f)
                {
                    _fps = _total_frames;
                    _total_frames = 0;
                    _elapsed_time = 0;
                }

                
                // Skaters, goalies and the referee all share this list and are updated in it.
                foreach (HockeyMan h in GameManager.hockeyPlayerList)
                {
                    h.Update(gameTime);
                    if (h.body.LinearVelocity.Length() >= 15)
                    {
                        // LinearVelocity is a Vector2 struct returned by value, so Normalize and
                        // the multiply below act on a copy; the body's velocity is not changed by
                        // these two lines.
                        h.body.LinearVelocity.Normalize();
                        h.body.LinearVelocity *= ConvertUnits.ToSimUnits(20);
                    }
                }

                // Pucks are updated after players in the same frame.
                foreach (Puck p in PhysicsManager.puckList)
                {
                    p.Update(gameTime);
                }

                foreach (Ref r in GameManager.refList)
                {
                    r.Update(gameTime);
                }

                ParticleManager.Update(gameTime);
                TextManager.Update(gameTime);

                // The keyboard is read after the object updates, so those updates see last frame's
                // keyState, and GameManager and the camera see this frame's.
                keyState = Keyboard.GetState();

                GameManager.update(gameTime);
                Camera.update(gameTime);
                SpectatorManager.Update(gameTime);
                Overlay.Update(gameTime);
                MusicManager.Update(gameTime);
            }

            else if (controlState == ControlState.Menu)
            {
                MenuManager.Update(gameTime);
                Camera.update(gameTime);

                // Every layer is moved left at its own speed, faster for nearer layers, to give
                // parallax; since velocity is reset each frame, other code cannot change the
                // speed.
                intro1a.velocity = new Vector2(-3, 0);
                intro1a.Update(gameTime);
                // When a strip's left edge passes one strip width (1600) beyond the left edge of
                // the menu view, it jumps to the right edge of the view, so the two copies keep
                // covering the screen.
                if (intro1a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 -Camera.virtualWidth/2)
                    intro1a.worldLocation = new Vector2((Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2), 0);
                // Layers follow the camera vertically with yOffset added, so they stay in view
                // under any resolution.
                intro1a.worldLocation = new Vector2(intro1a.worldLocation.X, Camera.Position.Y + yOffset);

                intro1b.velocity = new Vector2(-3, 0);
                intro1b.Update(gameTime);
                if (intro1b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro1b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro1b.worldLocation = new Vector2(intro1b.worldLocation.X, Camera.Position.Y + yOffset);

                intro2a.velocity = new Vector2(-5, 0);
                intro2a.Update(gameTime);
                if (intro2a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro2a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro2a.worldLocation = new Vector2(intro2a.worldLocation.X, Camera.Position.Y + yOffset);

                intro2b.velocity = new Vector2(-5, 0);
                intro2b.Update(gameTime);
                if (intro2b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro2b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro2b.worldLocation = new Vector2(intro2b.worldLocation.X, Camera.Position.Y + yOffset);

                intro3a.velocity = new Vector2(-12, 0);
                intro3a.Update(gameTime);
                if (intro3a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro3a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro3a.worldLocation = new Vector2(intro3a.worldLocation.X, Camera.Position.Y + yOffset);

                intro3b.velocity = new Vector2(-12, 0);
                intro3b.Update(gameTime);
                if (intro3b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro3b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro3b.worldLocation = new Vector2(intro3b.worldLocation.X, Camera.Position.Y + yOffset);

                intro4a.velocity = new Vector2(-7, 0);
                intro4a.Update(gameTime);
                if (intro4a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro4a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro4a.worldLocation = new Vector2(intro4a.worldLocation.X, Camera.Position.Y + yOffset);

                intro4b.velocity = new Vector2(-7, 0);
                intro4b.Update(gameTime);
                if (intro4b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro4b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro4b.worldLocation = new Vector2(intro4b.worldLocation.X, Camera.Position.Y + yOffset);

                intro5a.velocity = new Vector2(-10, 0);
                intro5a.Update(gameTime);
                if (intro5a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro5a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro5a.worldLocation = new Vector2(intro5a.worldLocation.X, Camera.Position.Y + yOffset);

                intro5b.velocity = new Vector2(-10, 0);
                intro5b.Update(gameTime);
                if (intro5b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro5b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro5b.worldLocation = new Vector2(intro5b.worldLocation.X, Camera.Position.Y + yOffset);

                intro6a.velocity = new Vector2(-15, 0);
                intro6a.Update(gameTime);
                if (intro6a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro6a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro6a.worldLocation = new Vector2(intro6a.worldLocation.X, Camera.Position.Y + yOffset);

                intro6b.velocity = new Vector2(-15, 0);
                intro6b.Update(gameTime);
                if (intro6b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro6b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro6b.worldLocation = new Vector2(intro6b.worldLocation.X, Camera.Position.Y + yOffset);

                intro7a.velocity = new Vector2(-20, 0);
                intro7a.Update(gameTime);
                if (intro7a.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro7a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro7a.worldLocation = new Vector2(intro7a.worldLocation.X, Camera.Position.Y + yOffset);

                intro7b.velocity = new Vector2(-20, 0);
                intro7b.Update(gameTime);
                if (intro7b.worldLocation.X <= Camera.Position.X + Camera.ScreenCenter.X - 1600 - Camera.virtualWidth / 2)
                    intro7b.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X + Camera.virtualWidth / 2, 0);
                intro7b.worldLocation = new Vector2(intro7b.worldLocation.X, Camera.Position.Y + yOffset);

                // The front layer does not scroll; it is held at a fixed 684 left of the screen
                // centre.
                intro8a.worldLocation = new Vector2(Camera.Position.X + Camera.ScreenCenter.X - 684, Camera.Position.Y + yOffset);

                drone1.Update(gameTime);
                drone2.Update(gameTime);
                drone3.Update(gameTime);

                // A drone that leaves the view by more than 100 px turns round, flips its sprite
                // and moves to a random height, so each one keeps crossing the screen. rand.Next
                // leaves out the upper bound.
                if (drone1.worldLocation.X < Camera.Position.X - 100)
                {
                    drone1.velocity = new Vector2(100, 0);
                    drone1.effects = SpriteEffects.FlipHorizontally;
                    // Each return trip is a bit faster in one way than the other: 100 right and
                    // 110 left here.
                    drone1.worldLocation = new Vector2(drone1.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-200, 200));
                }

                else if (drone1.worldLocation.X > Camera.Position.X + Camera.ViewPortWidth + 100)
                {
                    drone1.velocity = new Vector2(-110, 0);
                    drone1.effects = SpriteEffects.None;
                    drone1.worldLocation = new Vector2(drone1.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-200, 200));
                }

                if (drone2.worldLocation.X < Camera.Position.X - 100)
                {
                    drone2.velocity = new Vector2(70, 0);
                    drone2.effects = SpriteEffects.FlipHorizontally;
                    drone2.worldLocation = new Vector2(drone2.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-300, 200));
                }

                else if (drone2.worldLocation.X > Camera.Position.X + Camera.ViewPortWidth + 100)
                {
                    drone2.velocity = new Vector2(-80, 0);
                    drone2.effects = SpriteEffects.None;
                    drone2.worldLocation = new Vector2(drone2.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-300, 200));
                }

                if (drone3.worldLocation.X < Camera.Position.X - 100)
                {
                    drone3.velocity = new Vector2(80, 0);
                    drone3.effects = SpriteEffects.FlipHorizontally;
                    // Drone 3 always comes back between 500 and 100 above the screen centre,
                    // keeping it higher than the other two.
                    drone3.worldLocation = new Vector2(drone3.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-500, -100));
                }

                else if (drone3.worldLocation.X > Camera.Position.X + Camera.ViewPortWidth + 100)
                {
                    drone3.velocity = new Vector2(-90, 0);
                    drone3.effects = SpriteEffects.None;
                    drone3.worldLocation = new Vector2(drone3.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-500, -100));
                }
            }

            else if (controlState == ControlState.StoryMode)
            {
                // Story mode steps its own world, separate from the match world, with the same
                // 1/30 s clamp, so physics from the two modes never share bodies.
                storyWorld.Step(Math.Min((float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale, (1f / 30f)));
                StoryManager.UpdateScene(gameTime);
                

                keyState = Keyboard.GetState();

                // In story mode the frame counter is run only with debug on.
                if (debug)
                {
                    _elapsed_time += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (_elapsed_time >= 1000f)
                    {
                        _fps = _total_frames;
                        _total_frames = 0;
                        _elapsed_time = 0;
                    }
                }
            }

            else if (controlState == ControlState.intro)
            {
                intro1a.velocity = new Vector2(-3, 0);
                intro1a.Update(gameTime);
                // The intro loop uses fixed world bounds: a strip that passes -1368 jumps back to
                // 1368, with no camera offset, since the intro is drawn with no transform.
                if (intro1a.worldLocation.X <= -1368) intro1a.worldLocation = new Vector2(1368, 0);

                intro1b.velocity = new Vector2(-3, 0);
                intro1b.Update(gameTime);
                if (intro1b.worldLocation.X <= -1368) intro1b.worldLocation = new Vector2(1368, 0);

                intro2a.velocity = new Vector2(-5, 0);
                intro2a.Update(gameTime);
                if (intro2a.worldLocation.X <= -1368) intro2a.worldLocation = new Vector2(1368, 0);

                intro2b.velocity = new Vector2(-5, 0);
                intro2b.Update(gameTime);
                if (intro2b.worldLocation.X <= -1368) intro2b.worldLocation = new Vector2(1368, 0);

                intro3a.velocity = new Vector2(-12, 0);
                intro3a.Update(gameTime);
                if (intro3a.worldLocation.X <= -1368) intro3a.worldLocation = new Vector2(1368, 0);

                intro3b.velocity = new Vector2(-12, 0);
                intro3b.Update(gameTime);
                if (intro3b.worldLocation.X <= -1368) intro3b.worldLocation = new Vector2(1368, 0);

                intro4a.velocity = new Vector2(-7, 0);
                intro4a.Update(gameTime);
                if (intro4a.worldLocation.X <= -1368) intro4a.worldLocation = new Vector2(1368, 0);

                intro4b.velocity = new Vector2(-7, 0);
                intro4b.Update(gameTime);
                if (intro4b.worldLocation.X <= -1368) intro4b.worldLocation = new Vector2(1368, 0);

                intro5a.velocity = new Vector2(-10, 0);
                intro5a.Update(gameTime);
                if (intro5a.worldLocation.X <= -1368) intro5a.worldLocation = new Vector2(1368, 0);

                intro5b.velocity = new Vector2(-10, 0);
                intro5b.Update(gameTime);
                if (intro5b.worldLocation.X <= -1368) intro5b.worldLocation = new Vector2(1368, 0);

                intro6a.velocity = new Vector2(-15, 0);
                intro6a.Update(gameTime);
                if (intro6a.worldLocation.X <= -1368) intro6a.worldLocation = new Vector2(1368, 0);

                intro6b.velocity = new Vector2(-15, 0);
                intro6b.Update(gameTime);
                if (intro6b.worldLocation.X <= -1368) intro6b.worldLocation = new Vector2(1368, 0);

                intro7a.velocity = new Vector2(-20, 0);
                intro7a.Update(gameTime);
                if (intro7a.worldLocation.X <= -1368) intro7a.worldLocation = new Vector2(1368, 0);

                intro7b.velocity = new Vector2(-20, 0);
                intro7b.Update(gameTime);
                if (intro7b.worldLocation.X <= -1368) intro7b.worldLocation = new Vector2(1368, 0);

                drone1.Update(gameTime);
                drone2.Update(gameTime);
                drone3.Update(gameTime);

                if (drone1.worldLocation.X < Camera.Position.X - 100)
                {
                    drone1.velocity = new Vector2(100, 0);
                    drone1.effects = SpriteEffects.FlipHorizontally;
                    drone1.worldLocation = new Vector2(drone1.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-200, 200));
                }

                else if (drone1.worldLocation.X > Camera.Position.X + Camera.ViewPortWidth + 100)
                {
                    drone1.velocity = new Vector2(-110, 0);
                    drone1.effects = SpriteEffects.None;
                    drone1.worldLocation = new Vector2(drone1.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-200, 200));
                }

                if (drone2.worldLocation.X < Camera.Position.X - 100)
                {
                    drone2.velocity = new Vector2(70, 0);
                    drone2.effects = SpriteEffects.FlipHorizontally;
                    drone2.worldLocation = new Vector2(drone2.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-300, 200));
                }

                else if (drone2.worldLocation.X > Camera.Position.X + Camera.ViewPortWidth + 100)
                {
                    drone2.velocity = new Vector2(-80, 0);
                    drone2.effects = SpriteEffects.None;
                    drone2.worldLocation = new Vector2(drone2.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-300, 200));
                }

                if (drone3.worldLocation.X < Camera.Position.X - 100)
                {
                    drone3.velocity = new Vector2(80, 0);
                    drone3.effects = SpriteEffects.FlipHorizontally;
                    drone3.worldLocation = new Vector2(drone3.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-500, -100));
                }

                else if (drone3.worldLocation.X > Camera.Position.X + Camera.ViewPortWidth + 100)
                {
                    drone3.velocity = new Vector2(-90, 0);
                    drone3.effects = SpriteEffects.None;
                    drone3.worldLocation = new Vector2(drone3.worldLocation.X, Camera.Position.Y + Camera.ScreenCenter.Y + rand.Next(-500, -100));
                }
            }

            // Steam is updated once a frame in every state, after the state's own work.
            SteamManager.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            #region Draw part 1

            // The light map is drawn only when lights are off; with lights on, lightsTarget keeps
            // its last contents, and the lighting shader below is not applied either, so the old
            // map goes unused.
            graphics.GraphicsDevice.SetRenderTarget(lightsTarget);
            if (!GameManager.lightsOn)
            {
                
                // Clears the light map to a dark blue that rises toward white as GameManager.fader
                // goes from 0 to 1. Example: fader 0 gives (32,25,75); fader 1 gives
                // (255,255,255); fader 0.5 gives (143,140,165).
                graphics.GraphicsDevice.Clear(new Color(32+(int)(223*GameManager.fader),25+(int)(230*GameManager.fader),75+(int)(180*GameManager.fader)));
                // The light map is drawn additively, so overlapping glow sprites and spotlight
                // cones brighten each other instead of covering one another.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, SamplerState.PointClamp, DepthStencilState.None, null, null, Camera._transform);

                // Goalies and the referee get no glow or spotlight; only skaters are lit on the
                // dark rink.
                for (int x = 0; x < GameManager.hockeyPlayerList.Count; x++)
                {
                    if (GameManager.hockeyPlayerList[x].playerSize != HockeyMan.CharacterSize.Goalie && GameManager.hockeyPlayerList[x].playerSize != HockeyMan.CharacterSize.referee)
                    {
                        GameManager.hockeyPlayerList[x].calculateTrailVector();
                        // Four faint copies offset by 4 px around the centre copy below, each at
                        // 0.25 alpha, build a soft halo; the 0.9 alpha copy at (-36,-36) is the
                        // sharp core of the glow.
                        spriteBatch.Draw(GameManager.hockeyPlayerList[x].Texture, Camera.Transform(GameManager.hockeyPlayerList[x].worldLocation) + new Vector2(-32, -32), GameManager.hockeyPlayerList[x].Source, Color.Azure * .25f, 0, Vector2.Zero, 4, GameManager.hockeyPlayerList[x].effect, 0);
                        spriteBatch.Draw(GameManager.hockeyPlayerList[x].Texture, Camera.Transform(GameManager.hockeyPlayerList[x].worldLocation) + new Vector2(-40, -40), GameManager.hockeyPlayerList[x].Source, Color.Azure * .25f, 0, Vector2.Zero, 4, GameManager.hockeyPlayerList[x].effect, 0);
                        spriteBatch.Draw(GameManager.hockeyPlayerList[x].Texture, Camera.Transform(GameManager.hockeyPlayerList[x].worldLocation) + new Vector2(-32, -40), GameManager.hockeyPlayerList[x].Source, Color.Azure * .25f, 0, Vector2.Zero, 4, GameManager.hockeyPlayerList[x].effect, 0);
                        spriteBatch.Draw(GameManager.hockeyPlayerList[x].Texture, Camera.Transform(GameManager.hockeyPlayerList[x].worldLocation) + new Vector2(-40, -32), GameManager.hockeyPlayerList[x].Source, Color.Azure * .25f, 0, Vector2.Zero, 4, GameManager.hockeyPlayerList[x].effect, 0);
                        spriteBatch.Draw(GameManager.hockeyPlayerList[x].Texture, Camera.Transform(GameManager.hockeyPlayerList[x].worldLocation) + new Vector2(-36, -36), GameManager.hockeyPlayerList[x].Source, Color.Azure * .9f, 0, Vector2.Zero, 4, GameManager.hockeyPlayerList[x].effect, 0);

                        // Challenge mode 3 turns off the cones from the top of the screen but
                        // keeps the lightMask circle under each skater.
                        if (!GameManager.ChallengeMode3_Enabled)
                        {
                            // Three cones nested from wide and faint (300, 0.3) to narrow and
                            // bright (160, 0.9) add up under additive blending to a falloff that
                            // is brightest at the centre.
                            spotlightManager.renderSpotlight(spriteBatch, new Vector2(Camera.ScreenCenter.X, 0), Camera.Transform(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[x].body.Position)) + GameManager.hockeyPlayerList[x].trailVector, 300, .3f);
                            spotlightManager.renderSpotlight(spriteBatch, new Vector2(Camera.ScreenCenter.X, 0), Camera.Transform(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[x].body.Position)) + GameManager.hockeyPlayerList[x].trailVector, 220, .6f);
                            spotlightManager.renderSpotlight(spriteBatch, new Vector2(Camera.ScreenCenter.X, 0), Camera.Transform(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[x].body.Position)) + GameManager.hockeyPlayerList[x].trailVector, 160, .9f);
                        }
                        // The lightMask is drawn from a 50x50 source at scale 4, so it covers
                        // 200x200 screen pixels around the skater, shifted by trailVector, which
                        // calculateTrailVector sets just above.
                        spriteBatch.Draw(lightMask, Camera.Transform(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[x].body.Position)) - new Vector2(lightMask.Width / 2 - 24, lightMask.Height / 2 - 26) + GameManager.hockeyPlayerList[x].trailVector,
                           new Rectangle?(new Rectangle(0, 0, 50, 50)), Color.Azure * .8f, 0f, new Vector2(25, 25), 4f, SpriteEffects.None, 0f);
                    }
                }

                spriteBatch.End();
            }
            #endregion

            #region Draw part 2

            // Switching back to the back buffer before drawing the scene lets lightsTarget be read
            // as a texture later in this frame.
            graphics.GraphicsDevice.SetRenderTarget(null);
            // Counts drawn frames; Update turns this count into _fps once each 1000 ms of elapsed
            // time has gathered.
            _total_frames++;

            if (controlState == ControlState.PlayingGame)
            {
                #region playing draw

                graphics.GraphicsDevice.SetRenderTarget(mainTarget);
                graphics.GraphicsDevice.Clear(Color.Black);
                // The scene is drawn into mainTarget first so the whole frame can be passed
                // through the lighting shader in one draw.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.None, null, null, Camera._transform);

                Rink.Draw(spriteBatch);



                foreach (HockeyMan p in GameManager.hockeyPlayerList)
                {
                    p.drawReflection(spriteBatch);
                }
                // The batch is restarted here, so reflections are drawn and flushed before the
                // highlighter, particles and players go on top.
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.None, null, null, Camera._transform);
                // The highlighter is shown only when player 1 uses a gamepad and the skater they
                // control has the puck; indexBeingControlled must be a valid index into
                // hockeyPlayerList.
                if (GameManager.playerList[0].controlBeingUsed == Player.controlMethod.gamepad && GameManager.hockeyPlayerList[GameManager.playerList[0].indexBeingControlled].hasPuck)
                    Controller.drawPlayerHighlighter(spriteBatch, GameManager.hockeyPlayerList[GameManager.playerList[0].indexBeingControlled].team, GameManager.playerList[0].indexBeingControlled);

                ParticleManager.Draw(spriteBatch);

                foreach (Puck p in PhysicsManager.puckList) p.Draw(spriteBatch);

                Rink.DrawNetBottoms(spriteBatch);
                // Sorting the draw list by Y before drawing makes skaters lower on screen cover
                // those above them.
                GameManager.hockeyPlayerDrawList = GameManager.hockeyPlayerDrawList.OrderBy(x => x.worldLocation.Y).ToList();
                // Zambonis are drawn in two halves, bottom before the players and top after them,
                // so players can appear between the two halves.
                foreach (Zamboni j in GameManager.Zambonis)
                {
                    j.DrawBottom(spriteBatch);
                }
                if (GameManager.currentGameState == GameManager.gameState.tutorialMode)
                {
                    Tutorial.coach.drawReflection(spriteBatch);
                    Tutorial.coach.DrawShadow(spriteBatch);
                    Tutorial.coach.Draw(spriteBatch);
                }

                foreach (HockeyMan p in GameManager.hockeyPlayerDrawList)
                {
                    p.Draw(spriteBatch);
                }
                foreach (Zamboni j in GameManager.Zambonis)
                {
                    j.DrawTop(spriteBatch);
                }
                Rink.DrawNetTops(spriteBatch);
                Rink.DrawBottomWall(spriteBatch);

                GameManager.Draw(spriteBatch);

                
                spriteBatch.End();

                graphics.GraphicsDevice.SetRenderTarget(null);
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                
                if (!GameManager.lightsOn)
                {
                // The shader receives the light map as its mask; the pass is applied inside an
                // Immediate batch, so it affects the mainTarget draw that follows.
                lightingEffect.Parameters["lightMask"].SetValue(lightsTarget);
                lightingEffect.CurrentTechnique.Passes[0].Apply();
                }
                graphics.GraphicsDevice.SetRenderTarget(null);
                // mainTarget is drawn with no camera transform, because the camera was already
                // applied when the scene was drawn into it.
                spriteBatch.Draw(mainTarget, Vector2.Zero, Color.White);
                spriteBatch.End();

                // Text and the overlay are drawn after the lit scene, so the lighting shader never
                // darkens them.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, null, null, Camera._transform);
                TextManager.Draw(spriteBatch);

                GameManager.DrawLargeText(spriteBatch);
                Overlay.Draw(spriteBatch);
                if (GameManager.currentGameState == GameManager.gameState.Menu)
                {
                    OptionsMenu.Draw(spriteBatch);
                }

                spriteBatch.End();
                #endregion


                #region Debug venomus

                if (debug == true)
                {
                    // The debug view works in simulation units, so the projection is the viewport
                    // size converted with the 25-pixels-per-unit ratio set in Initialize.
                    Matrix projection = Matrix.CreateOrthographicOffCenter(
                        0f,
                        ConvertUnits.ToSimUnits(GraphicsDevice.Viewport.Width),
                        ConvertUnits.ToSimUnits( GraphicsDevice.Viewport.Height),
                        0f,
                        0f,
                        1f);

                    Matrix view = Camera.GetViewMatrix(Vector2.One);
                    physicsDebug.RenderDebugData(ref projection, ref view);
                }
                #endregion
            }



            else if (controlState == ControlState.Menu)
            {
                graphics.GraphicsDevice.Clear(Color.Black);
                // The menu uses the camera's menu transform, which goes with the menu zoom set by
                // setResolution.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.None, null, null, Camera._menuTransform);

                // Order here is depth: layer 1 is at the back and 8 at the front, and each drone
                // is drawn between layers so it passes behind the nearer ones.
                intro1a.Draw(spriteBatch);
                intro1b.Draw(spriteBatch);

                intro2a.Draw(spriteBatch);
                intro2b.Draw(spriteBatch);

                intro3a.Draw(spriteBatch);
                intro3b.Draw(spriteBatch);
                drone3.Draw(spriteBatch);

                intro4a.Draw(spriteBatch);
                intro4b.Draw(spriteBatch);
                drone2.Draw(spriteBatch);

                intro5a.Draw(spriteBatch);
                intro5b.Draw(spriteBatch);
                drone1.Draw(spriteBatch);

                intro6a.Draw(spriteBatch);
                intro6b.Draw(spriteBatch);

                intro7a.Draw(spriteBatch);
                intro7b.Draw(spriteBatch);

                // intro8b is never drawn here; the front layer is only intro8a, which the menu
                // update pins to the camera.
                intro8a.Draw(spriteBatch);


                MenuManager.Draw(spriteBatch);

                spriteBatch.End();
            }

            else if (controlState == ControlState.StoryMode)
            {
                graphics.GraphicsDevice.Clear(Color.Black);

                // DrawScene must leave a SpriteBatch open; the End below closes it.
                StoryManager.DrawScene(spriteBatch);

                spriteBatch.End();

                if (StoryManager.paused)
                {
                    // The pause menu is drawn without a camera transform, so it stays fixed on
                    // screen.
                    spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, null, null);
                    

                    StoryManager.drawOptionsMenu(spriteBatch);

                    spriteBatch.End();
                }

                if (debug == true)
                {
                    Matrix projection = Matrix.CreateOrthographicOffCenter(
                        0f,
                        ConvertUnits.ToSimUnits(GraphicsDevice.Viewport.Width),
                        ConvertUnits.ToSimUnits(GraphicsDevice.Viewport.Height),
                        0f,
                        0f,
                        1f);

                    Matrix view = Camera.GetViewMatrix(Vector2.One);
                    physicsDebug.RenderDebugData(ref projection, ref view);
                }
            }

            else if (controlState == ControlState.intro)
            {
                // In the intro the layers are drawn with no transform, in the same back-to-front
                // order as the menu.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.None, null, null);

                intro1a.Draw(spriteBatch);
                intro1b.Draw(spriteBatch);

                intro2a.Draw(spriteBatch);
                intro2b.Draw(spriteBatch);

                intro3a.Draw(spriteBatch);
                intro3b.Draw(spriteBatch);
                drone3.Draw(spriteBatch);

                intro4a.Draw(spriteBatch);
                intro4b.Draw(spriteBatch);
                drone2.Draw(spriteBatch);

                intro5a.Draw(spriteBatch);
                intro5b.Draw(spriteBatch);
                drone1.Draw(spriteBatch);

                intro6a.Draw(spriteBatch);
                intro6b.Draw(spriteBatch);

                intro7a.Draw(spriteBatch);
                intro7b.Draw(spriteBatch);

                intro8a.Draw(spriteBatch);

                spriteBatch.End();
            }

            base.Draw(gameTime);

            #endregion
        }


        //These are for the Options menu to use
        public static void ToggleScreen()
        {
            graphics.ToggleFullScreen();
            graphics.ApplyChanges();
        }
        
        public static void ExitGame()
        {
            thisGame.Exit();
        }

        public static bool isFullScreen()
        {
            return graphics.IsFullScreen;
        }

        /// <summary>
        /// Only applies pending graphics changes; the caller sets SynchronizeWithVerticalRetrace
        /// before calling this.
        /// </summary>
        public static void toggleVSync()
        {
            graphics.ApplyChanges();
        }

        public static bool inFocus()
        {
            // False while the window does not have focus.
            return thisGame.IsActive;
        }

        #region Misc Functions
        
        /// <summary>
        /// Draws text from the newFont sheet at 4 * scale. The start is moved left by 20 * scale
        /// for each character after the first, then each letter moves right by its source width
        /// minus 1 pixel, times 4 * scale. Example: scale 1, "ab" starts 20 px left of location,
        /// and b is drawn 32 px right of a.
        /// </summary>
        public static void drawStringOverlay(SpriteBatch spriteBatch, string text,Vector2 location,int scale,Color color)
        {
            int xOffset = 0;
            for (int x = 0; x < text.Length; x++)
            {
                Rectangle letterRec = getLetterRectangle(text[x]);
                spriteBatch.Draw(newFont, (location - new Vector2((20 * text.Length * scale - 20 * (scale)), 0)) + new Vector2(xOffset, 0),new Rectangle?(letterRec),color,0,Vector2.Zero,4 * scale,SpriteEffects.None,1);
                xOffset += (letterRec.Width - 1) * 4 * scale;
            }
        }

        /// <summary>
        /// Letters are matched case-insensitively. The glyphs sit on a 10x10 grid, six to a row, on
        /// the font sheet; widths differ per glyph, for example 4 for '!' and 10 for 'm'. Any
        /// character not listed returns a 32x32 rectangle elsewhere on the sheet.
        /// </summary>
        public static Rectangle getLetterRectangle(char ch)
        {
            ch = Char.ToLower(ch);
            if (ch == 'a')
                return new Rectangle(0, 0, 9, 10);
            else if (ch == 'b')
                return new Rectangle(10, 0, 9, 10);
            else if (ch == 'c')
                return new Rectangle(20, 0, 9, 10);
            else if (ch == 'd')
                return new Rectangle(30, 0, 9, 10);
            else if (ch == 'e')
                return new Rectangle(40, 0, 9, 10);
            else if (ch == 'f')
                return new Rectangle(50, 0, 9, 10);
            else if (ch == 'g')
                return new Rectangle(0, 10, 9, 10);
            else if (ch == 'h')
                return new Rectangle(10, 10, 9, 10);
            else if (ch == 'i')
                return new Rectangle(20, 10, 8, 10);
            else if (ch == 'j')
                return new Rectangle(30, 10, 9, 10);
            else if (ch == 'k')
                return new Rectangle(40, 10, 9, 10);
            else if (ch == 'l')
                return new Rectangle(50, 10, 9, 10);
            else if (ch == 'm')
                return new Rectangle(0, 20, 10, 10);
            else if (ch == 'n')
                return new Rectangle(10, 20, 8, 10);
            else if (ch == 'o')
                return new Rectangle(20, 20, 8, 10);
            else if (ch == 'p')
                return new Rectangle(30, 20, 9, 10);
            else if (ch == 'q')
                return new Rectangle(40, 20, 9, 10);
            else if (ch == 'r')
                return new Rectangle(50, 20, 9, 10);
            else if (ch == 's')
                return new Rectangle(0, 30, 9, 10);
            else if (ch == 't')
                return new Rectangle(10, 30, 10, 10);
            else if (ch == 'u')
                return new Rectangle(20, 30, 8, 10);
            else if (ch == 'v')
                return new Rectangle(30, 30, 9, 10);
            else if (ch == 'w')
                return new Rectangle(40, 30, 10, 10);
            else if (ch == 'x')
                return new Rectangle(50, 30, 9, 10);
            else if (ch == 'y')
                return new Rectangle(0, 40, 8, 10);
            else if (ch == 'z')
                return new Rectangle(10, 40, 9, 10);
            else if (ch == '!')
                return new Rectangle(20, 40, 4, 10);
            else if (ch == '0')
                return new Rectangle(30, 40, 9, 10);
            else if (ch == '1')
                return new Rectangle(40, 40, 8, 10);
            else if (ch == '2')
                return new Rectangle(50, 40, 9, 10);
            else if (ch == '3')
                return new Rectangle(0, 50, 9, 10);
            else if (ch == '4')
                return new Rectangle(10, 50, 8, 10);
            else if (ch == '5')
                return new Rectangle(20, 50, 9, 10);
            else if (ch == '6')
                return new Rectangle(30, 50, 9, 10);
            else if (ch == '7')
                return new Rectangle(40, 50, 9, 10);
            else if (ch == '8')
                return new Rectangle(50, 50, 8, 10);
            else if (ch == '9')
                return new Rectangle(0, 60, 9, 10);
            else if (ch == ' ')
                return new Rectangle(10, 60, 6, 10);
            else return new Rectangle(32, 192, 32, 32);

        }

        /// <summary>
        /// Puts both copies of every scrolling layer back at 0 and 1600. Does nothing before
        /// LoadContent has made the sprites; the null check on intro1a stands for all of them.
        /// </summary>
        public static void resetIntroLayerSprites()
        {
            if (intro1a != null)
            {
                intro1a.worldLocation = new Vector2(0, 0);
                intro1b.worldLocation = new Vector2(1600, 0);

                intro2a.worldLocation = new Vector2(0, 0);
                intro2b.worldLocation = new Vector2(1600, 0);

                intro3a.worldLocation = new Vector2(0, 0);
                intro3b.worldLocation = new Vector2(1600, 0);

                intro4a.worldLocation = new Vector2(0, 0);
                intro4b.worldLocation = new Vector2(1600, 0);

                intro5a.worldLocation = new Vector2(0, 0);
                intro5b.worldLocation = new Vector2(1600, 0);

                intro6a.worldLocation = new Vector2(0, 0);
                intro6b.worldLocation = new Vector2(1600, 0);

                intro7a.worldLocation = new Vector2(0, 0);
                intro7b.worldLocation = new Vector2(1600, 0);
            }
        }

        /// <summary>
        /// Reads width, height and a full-screen flag (1 means full screen) from three lines of
        /// debug.txt in the app folder. int.Parse throws on a missing or non-number line, and the
        /// file is never closed here.
        /// </summary>
        public static void changeVideoShit()
        {
            StreamReader debugSR = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\debug.txt");
            string temp = debugSR.ReadLine();
            string temp2 = debugSR.ReadLine();
            string temp3 = debugSR.ReadLine();

            int temp2Int = int.Parse(temp);
            int temp3Int = int.Parse(temp2);
            int temp4Int = int.Parse(temp3);

            debugInt1 = temp2Int;
            debugInt2 = temp3Int;
            debugInt3 = temp4Int;

            graphics.PreferredBackBufferWidth = temp2Int;
            graphics.PreferredBackBufferHeight = temp3Int;
            if (temp4Int == 1) graphics.IsFullScreen = true;
            else graphics.IsFullScreen = false;
            Camera.ViewPortWidth = temp2Int;
            Camera.ViewPortHeight = temp3Int;
            // Centres the camera on (1122,457), the puck's start point. Example: 1280x720 gives
            // ScreenCenter (640,360) and Position (482,97).
            Camera.ScreenCenter = new Vector2(temp2Int / 2, temp3Int / 2);
            Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
            graphics.PreferMultiSampling = false;


            

            graphics.SynchronizeWithVerticalRetrace = true;
            graphics.ApplyChanges();
        }

        /// <summary>
        /// Sets the back buffer to the base size and the camera to the resolution size, with the
        /// menu zoom outside a game and the in-game zoom during one.
        /// </summary>
        public static void setResolution(Resolution res)
        {
            graphics.PreferredBackBufferWidth = res.baseWidth;
            graphics.PreferredBackBufferHeight = res.baseHeight;
            graphics.IsFullScreen = ViewManager.isFullScreen;
            Camera.ViewPortWidth = res.width;
            Camera.ViewPortHeight = res.height;
            Camera.ScreenCenter = new Vector2(res.width / 2, res.height / 2);
            if (GameManager.currentGameState == GameManager.gameState.NotInAGame)
            {
                Camera.ResolutionZoom = res.menuZoom;
                
            }
            else {
                Camera.ResolutionZoom = res.zoomFactor;
                
            }
            // This changes lower-case Camera.position, not Camera.Position as used elsewhere.
            Camera.position = Vector2.Zero;
            graphics.PreferMultiSampling = false;

            
            ViewManager.currentResolution = res;
            ViewManager.resolutionID = res.id;
            OptionsMenu.setCurrentResolutionSupportedSlot();

            // Both targets are made again at the new back buffer size, since Draw uses them at
            // full screen size. The old targets are not disposed here.
            lightsTarget = new RenderTarget2D(graphics.GraphicsDevice, res.baseWidth, res.baseHeight);
            mainTarget = new RenderTarget2D(graphics.GraphicsDevice, res.baseWidth, res.baseHeight);

            graphics.SynchronizeWithVerticalRetrace = ViewManager.vSync;

            // The device is reset by ApplyChanges; everything after this that depends on size uses
            // the new values.
            graphics.ApplyChanges();

            // The virtual sizes are the view in world units at each zoom. Example: width 1920 at
            // menu zoom 2 gives virtualWidth 960.
            Camera.virtualWidth = res.width * (1f / res.menuZoom);
            Camera.virtualHeight = res.height * (1f / res.menuZoom);

            Camera.virtualWidthGame = res.width * (1f / res.zoomFactor);
            Camera.virtualHeightGame = res.height * (1f / res.zoomFactor);

            
            // Offsets centre content built for 1024x768. Example: 1920x1080 gives y offset 156 and
            // x offset 448.
            yOffset = ((res.height - 768) / 2f);
            Camera.yResolutionOffset = ((res.height - 768) / 2f);
            Camera.xResolutionOffset = ((res.width - 1024) / 2f);
            MenuManager.startingPosition = new Vector2(res.width / 2, res.height / 2);
            // The camera transform is rebuilt from the new zoom and offsets before the title
            // layers are placed back at their start.
            Camera.get_transformation();
            resetIntroLayerSprites();
        }

        /// <summary>
        /// Picks the first listed resolution that matches the desktop mode exactly and applies it.
        /// Returns false and changes nothing if none matches.
        /// </summary>
        public static bool tryToGetNativeResolution()
        {
            int curDisWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            int curDisHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            bool foundMatch = false;

            foreach (Resolution r in ViewManager.resolutionList)
            {
                if (r.width == curDisWidth && r.height == curDisHeight)
                {
                    setResolution(r);
                    foundMatch = true;
                    break;
                }
            }

            return foundMatch;
        }

        #endregion
    }
}
