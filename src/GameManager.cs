/*
 * Runs a hockey match as a static state machine. update eases the rink lights, runs the period
 * clock, then advances whichever gameState is current using time scaled by timeScale. The trigger
 * methods (new game, warm-up, face-off, goal, brawl, intermission, end of game) reset the men,
 * puck, lights and music and then switch the state. Everything is public static data shared with
 * the rest of the game, and most logic reaches men by fixed slots in hockeyPlayerList. initialize
 * must run first because it builds the face-off spots, the puck-drop sprite and the countdown
 * sound, and Draw and DrawLargeText render the puck drop and the fight and goal banners.
 */
#region

using System;
using System.Collections.Generic;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace BloodHockey
{
    /// <summary>
    /// The class holds no instance state. Every field is public and static, so values carry over
    /// from one match to the next until a trigger method or another class overwrites them. Nothing
    /// here serializes access, so any reader sees whatever the last writer left.
    /// </summary>
    internal static class GameManager
    {
        /// <summary>
        /// update does per-state work only for fightCelebration, intermission, playingFighting,
        /// playingNormal, playingGoal, movingIntoPosition, playingFaceOff, warmUp, endOfGame,
        /// tutorialMode and Riot. In every other state update still eases the fader and checks
        /// whether periodTime has gone negative, but nothing else runs.
        /// </summary>
        public enum gameState
        {
            Menu,
            Options,
            warmUp,
            playingNormal,
            playingFaceOff,
            playingGoal,
            playingFighting,
            playingPeriodRest,
            playingZamboni,
            movingIntoPosition,
            fightCelebration,
            intermission,
            endOfGame,
            /// <summary>
            /// triggerNewGame leaves the match in this state after its warm-up reset, and update
            /// has no branch for it.
            /// </summary>
            NotInAGame,
            /// <summary>
            /// While in this state update hands the frame to Tutorial.update and Draw hands drawing
            /// to Tutorial.draw. None of the match logic runs, apart from the fader and the
            /// period-clock check.
            /// </summary>
            tutorialMode,
            /// <summary>
            /// Same as tutorialMode, but handled by Riot.Update and Riot.Draw.
            /// </summary>
            Riot
        }

        /// <summary>
        /// Every man on the ice, in a fixed order that the code indexes directly. Slots 0–3 are
        /// home skaters, 4 and 5 are goalies (cast to Goalie), 6–9 are away skaters, 10 is the man
        /// the warm-up brings in last, and 11–26 are extra men for challenge modes 1 and 3. Most
        /// methods assume at least 11 entries, challenge 1 needs 15 and challenge 3 needs 27.
        /// </summary>
        public static List<HockeyMan> hockeyPlayerList = new List<HockeyMan>();

        public static List<HockeyMan> hockeyPlayerDrawList = new List<HockeyMan>();

        /// <summary>
        /// spawnZambonis fills this list at the start of an intermission. removeZambonis disposes
        /// each body and empties it. The intermission logic in update only sends element 0 toward
        /// the exit.
        /// </summary>
        public static List<Zamboni> Zambonis = new List<Zamboni>();

        public static List<Goalie> goalieList = new List<Goalie>();

        //PlayerCharacter
        public static List<Player> playerList = new List<Player>();

        public static List<Ref> refList = new List<Ref>();
        /// <summary>
        /// One shared generator for every random choice in this class: the fight loser who is
        /// injured, the face-off deflection and strength, the Zamboni frame offset, the exit lanes
        /// and the skipIntro scatter.
        /// </summary>
        public static Random rand = new Random();

        public static List<Player> HomePlayerList = new List<Player>();
        public static List<Player> AwayPlayerList = new List<Player>();

        //True when the home team won the last fight
        public static bool FightWinner = true;

        /// <summary>
        /// Chooses which branch of update and Draw runs. Change it through a trigger method where
        /// one exists, because those also reset the men and puck into the shape the new state
        /// expects.
        /// </summary>
        public static GameManager.gameState currentGameState = GameManager.gameState.playingNormal;

        //debug
        public static bool debugBreakaway = false;

        //This is for the challenge modes that will be unlocked
        public static bool ChallengeMode1_Enabled = false;

        /// <summary>
        /// Each flag turns on one challenge. Modes 1 and 3 change the fight thresholds and the
        /// extra men's face-off spots. At game end, every enabled mode sets its achievement when
        /// home leads.
        /// </summary>
        public static bool ChallengeMode2_Enabled = false;
        public static bool ChallengeMode3_Enabled = false;
        public static bool ChallengeMode4_Enabled = false;
        public static bool ChallengeMode5_Enabled = false;

        /// <summary>
        /// dt in update is multiplied by this, so the period clock and every celebration,
        /// intermission, warm-up, fight and face-off timer speeds up or slows down with it.
        /// </summary>
        public static float timeScale = 1f; //1 is regular time ( 0.5 is slow, 2 is faster )

        //HUD
        public static int homeGoals = 0;

        /// <summary>
        /// Goal totals. triggerGoalSequence adds one per goal and triggerNewGame zeroes them. The
        /// overtime, end-of-game and CleanUpGame checks compare them.
        /// </summary>
        public static int awayGoals = 0;
        /// <summary>
        /// Periods 1–3 are timed. Period 4 is reached only with a tied score, its clock does not
        /// run, and its first goal ends the game. triggerIntermission moves the value forward, and
        /// reaching 5 also ends the game.
        /// </summary>
        public static int period = 1;
        /// <summary>
        /// The starting value is 300, but triggerIntermission replaces it with 60 ×
        /// MenuManager.periodLength. Once it drops below 0, update calls triggerIntermission in any
        /// state.
        /// </summary>
        public static float periodTime = 5 * 60; // seconds per period
        public static TimeSpan time = new TimeSpan(0, 6, 0);
        /// <summary>
        /// Shared by the goal celebration and the fight celebration. Both count it up to
        /// celebrationThreshold (6 s) and then set it back to 0. DrawLargeText reads it to choose
        /// the goal banner frame.
        /// </summary>
        public static float celebrationTimer = 0f;
        public static float celebrationThreshold = 6f;

        public static bool goalSequence = false;

        //FaceOff
        public static GameManager.PuckDirection puckDirection;

        //Rink logic only
        public static int victoryColorIndicator_HOME = 0;

        /// <summary>
        /// With victoryColorIndicator_HOME, these choose which TeamManager.teamList flag and which
        /// text row DrawLargeText shows for a home or away goal. Only values 0–7 draw anything.
        /// </summary>
        public static int victoryColorIndicator_AWAY = 0;
        /// <summary>
        /// triggerGoalSequence sets this to the scoring side (true = home). DrawLargeText uses it
        /// to pick which indicator to read.
        /// </summary>
        public static bool victoryHome = true;

        /// <summary>
        /// The update fight branch recomputes this every frame while enough men are standing. It
        /// starts at a point near centerPosition.
        /// </summary>
        public static Vector2 fightLocation = new Vector2(1122, 457);

        public static bool goalDetected;

        public static bool ricochetDebug;

        //coord for Left team
        public static List<Vector2> FaceOffPositionsLeft1 = new List<Vector2>();

        /// <summary>
        /// initialize fills only FaceOffPositionsLeft1 and FaceOffPositionsRight1. The 2 and 3
        /// lists are never filled in this class.
        /// </summary>
        public static List<Vector2> FaceOffPositionsLeft2 = new List<Vector2>();
        public static List<Vector2> FaceOffPositionsLeft3 = new List<Vector2>();

        //coord for Right team
        public static List<Vector2> FaceOffPositionsRight1 = new List<Vector2>();

        public static List<Vector2> FaceOffPositionsRight2 = new List<Vector2>();
        public static List<Vector2> FaceOffPositionsRight3 = new List<Vector2>();

        //FaceOff Test counters
        public static int homeCounter = 0;

        /// <summary>
        /// The fight logic in update declares locals with these same names. It counts into those
        /// locals and never changes these two fields.
        /// </summary>
        public static int awayCounter = 0;

        //FaceOff Logic
        public static float angleBetweenPosts = 0;

        public static Vector2 debugV1 = Vector2.Zero;
        public static Vector2 debugV2 = Vector2.Zero;

        //FaceOff Test Logic
        public static int rightBias = 8;

        /// <summary>
        /// The center face-off spot in display units. Every spot built in initialize is an offset
        /// from it.
        /// </summary>
        public static Vector2 centerPosition = new Vector2(1120, 460);
        /// <summary>
        /// The entrance point 75 units above the rink's top edge. Warm-up drops each man in here
        /// and skipIntro scatters late men around it.
        /// </summary>
        public static Vector2 rinkEntranceSpawnLocation = new Vector2(1120, -75);

        //Lighting system
        public static bool goalTargeted = false;

        //this is for the lights going off (or on eventually)
        public static bool lightsOn = false;

        /// <summary>
        /// Rink brightness. Each frame update eases it toward faderMax while fading is true and
        /// toward 0 otherwise.
        /// </summary>
        public static float fader = 0f;
        public static float faderMax = 1f;

        /// <summary>
        /// The fraction of the remaining gap the fader closes per scaled second. The worked timing
        /// is in update.
        /// </summary>
        public static float faderRate = 1f;

        /// <summary>
        /// true while the lights come up (letThereBeLight), false while they go dark (makeItDark).
        /// </summary>
        public static bool fading = true;

        /// <summary>
        /// Seconds spent in movingIntoPosition without everyone arriving. At 12 s, update teleports
        /// the skater-size men to their spots.
        /// </summary>
        public static float bugFixingTimer = 0f;
        /// <summary>
        /// initialize sets both points from the away center spot. Start is Right1[0] + (-58, -66)
        /// and finish is Right1[0] + (-58, -16), so the sprite drops straight down 50 units. With
        /// the default spots, Right1[0] = (1168, 460), start = (1110, 394) and finish = (1110,
        /// 444).
        /// </summary>
        public static Vector2 puckSpriteStartingPosition = new Vector2(0, 0);
        public static Vector2 puckSpriteFinishPosition = new Vector2(0, 0);

        //Fight
        public static float brawlTimer = 0f;

        /// <summary>
        /// The weight per second that update moves from fightStartLocation to the fighters'
        /// average. At 25, the move is complete after 4 s (25 × 4 = 100).
        /// </summary>
        public static float brawlRateDecay = 25f;
        /// <summary>
        /// triggerBrawl sets this to where the brawl began. fightLocationAveraged holds the
        /// midpoint of the two teams' standing men.
        /// </summary>
        public static Vector2 fightStartLocation = new Vector2(0, 0);
        public static Vector2 fightLocationAveraged = new Vector2(0, 0);

        //puck drop
        public static float puckDropDelayTimer = 0f;

        /// <summary>
        /// Seconds the puck-drop sprite waits at its start before it is given a downward velocity.
        /// </summary>
        public static float puckDropDelayTime = .5f;

        //center activate
        public static float centerActivateTimer = 0f;

        /// <summary>
        /// Seconds after the drop before men 0, 6 and 10 collide again and the two centers may take
        /// the puck.
        /// </summary>
        public static float centerActivateTime = .3f;

        //HOME goals
        public static Vector2 HomeGoalVLineStart = new Vector2(240 - 60, 356); //centerGoalLine

        public static Vector2 HomeGoalVLineEnd = new Vector2(240 - 60, 564);

        public static Vector2 HomeGoalHLineStart = new Vector2(120, 450); //centerGoalLine
        public static Vector2 HomeGoalHLineEnd = new Vector2(270, 450);
        public static Vector2 HomeGoalHAlertnate1 = new Vector2(40, 450); //centerGoalLine
        public static Vector2 HomeGoalHAlertnate2 = new Vector2(350, 450);
        public static Vector2 HomeGoalVAlertnate1 = new Vector2(180, 200); //centerGoalLine
        public static Vector2 HomeGoalVAlertnate2 = new Vector2(180, 720);

        //AWAY goals
        public static Vector2 AwayGoalVLineStart = new Vector2(2000 + 68, 356);

        public static Vector2 AwayGoalVLineEnd = new Vector2(2000 + 68, 564);

        public static Vector2 AwayGoalHLineStart = new Vector2(1978, 450);
        public static Vector2 AwayGoalHLineEnd = new Vector2(2128, 450);
        public static Vector2 AwayGoalHAlertnate1 = new Vector2(1898, 450);
        public static Vector2 AwayGoalHAlertnate2 = new Vector2(2208, 450);
        public static Vector2 AwayGoalVAlertnate1 = new Vector2(2068, 200);
        public static Vector2 AwayGoalVAlertnate2 = new Vector2(2068, 720);

        //temp goal
        public static Vector2 GoalCenterSpotHome = new Vector2(216, 461);

        public static Vector2 GoalCenterSpotAway = new Vector2(2028, 461);

        //END-GOALS

        //HalfTheGoalsHeight/10 is number of steps 50 is all the wway to the wall
        public static int HalfTheGoalsHeight = 80;

        //WarmUp positions
        public static float warmUpTimer = 0f;

        public static float warmUpTime = 1f;
        /// <summary>
        /// The step index of the warm-up script in update. It only moves forward, so each spawn and
        /// event fires once even though its time condition stays true on later frames.
        /// </summary>
        public static int warmUpCounter = 0;

        //end of game
        public static float endOfGameTimer = 0f;

        public static float endOfGameThreshold = 10f;

        //intermission
        public static float intermissionTimer = 0f;

        /// <summary>
        /// Intermission length in seconds. The first Zamboni is sent to the exit 10 s before the
        /// end (at 21.2 s), and the face-off begins at 31.2 s.
        /// </summary>
        public static float intermissionTime = 31.2f;
        /// <summary>
        /// Crease spots the goalies are moved to at each intermission. Which goalie gets which spot
        /// depends on the period.
        /// </summary>
        public static Vector2 GoalieCenterPositionHome = new Vector2(242, 458);
        public static Vector2 GoalieCenterPositionAway = new Vector2(2008, 458);

        /// <summary>
        /// Must run once before update, Draw or any trigger method, because they read the face-off
        /// lists, puckDropSprite and countdownBloops built here. A second call appends four more
        /// spots to each list. The code only reads indexes 0–3, so it keeps using the first set.
        /// </summary>
        public static void initialize()
        {
            //initialize the FaceOffs

            //LEFT SIDE

            FaceOffPositionsLeft1.Add(centerPosition + new Vector2(-40, 0));       //Winger in center
            // The spot order (center, defense, two wingers) must match the right-side list.
            // triggerIntermission gives skater k of each team element k of one list or the other.
            FaceOffPositionsLeft1.Add(centerPosition + new Vector2(-240, 0));      //D-man
            FaceOffPositionsLeft1.Add(centerPosition + new Vector2(-100, 170));    //Winger upper
            FaceOffPositionsLeft1.Add(centerPosition + new Vector2(-100, -170));   //Winger lower

            //RIGHT SIDE

            FaceOffPositionsRight1.Add(centerPosition + new Vector2(40 + rightBias, 0));
            // The right side mirrors the left, but every x offset also gets rightBias. With a bias
            // of 8, the away center sits at x = 1120 + 48 = 1168 instead of 1160, and the defense
            // at 1368.
            FaceOffPositionsRight1.Add(centerPosition + new Vector2(240 + rightBias, 0));
            FaceOffPositionsRight1.Add(centerPosition + new Vector2(100 + rightBias, 170));
            FaceOffPositionsRight1.Add(centerPosition + new Vector2(100 + rightBias, -170));

            //================================Face Off  Sprite====================================
            puckDropSprite = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
            // The sprite uses source rectangle (25, 0, 25, 25) of Game1.Assets and is drawn at
            // scale 4.
            puckDropSprite.Scale = 4;
            // Both drop points come from FaceOffPositionsRight1[0], so these lines must run after
            // the right-side list has been filled.
            puckSpriteStartingPosition = FaceOffPositionsRight1[0] + new Vector2(-45 - 13, -66);
            puckSpriteFinishPosition = FaceOffPositionsRight1[0] + new Vector2(-45 - 13, -16);

            //==================================COUNTDOWN BLOOPS==================================
            countdownBloops = Game1.countdownBloops.CreateInstance();
        }

        /// <summary>
        /// A single reusable instance. update checks its State before each Play, so a countdown
        /// beep is not restarted while it is still sounding.
        /// </summary>
        public static SoundEffectInstance countdownBloops;

        /// <summary>
        /// The shared puck-drop sprite. triggerGoalSequence and the face-off setup reset it, the
        /// playingFaceOff branch moves it, and Draw shows it.
        /// </summary>
        public static Sprite puckDropSprite;

        /// <summary>
        /// Advances the match once per frame. It always eases the fader and checks the period
        /// clock, then runs the block for the current state. The fight-celebration, intermission
        /// and fighting blocks are separate if statements and the rest form an else-if chain, so a
        /// state switch made in one of the first blocks can let a later block run in the same
        /// frame.
        /// </summary>
        public static void update(GameTime gameTime)
        {
            // The scaled step. At 60 frames per second and timeScale 0.5, each frame advances
            // every timer by about 0.0083 s.
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds * timeScale;

            //========================Handle the Rink fader========================================
            if (fading)
            {
                // Lerp moves the fader dt × faderRate of the way toward faderMax each frame, which
                // is an exponential approach. From 0 at 60 fps with rate 1, each frame closes 1/60
                // of the gap. Reaching 0.96 takes about ln(0.04) / ln(59/60) ≈ 191 frames, roughly
                // 3.2 s.
                fader = MathHelper.Lerp(fader, faderMax, dt * faderRate);
                if (fader >= 0.96f)
                {
                    // lightsOn turns true once the fader is nearly full. Only makeItDark and
                    // letThereBeLight set it false again.
                    lightsOn = true;
                }
            }
            else
            {
                // Going dark uses the same easing toward 0, so about 3.2 s takes the fader from
                // full to 4% at rate 1.
                fader = MathHelper.Lerp(fader, 0, dt * faderRate);
            }

            // Fight celebration: winners and losers hold their poses for celebrationThreshold
            // seconds, then everyone is sent back to the face-off spots.
            if (currentGameState == GameManager.gameState.fightCelebration)
            {
                foreach (HockeyMan h in hockeyPlayerList)
                {
                    // Injured men keep their state. Everyone else is set again every frame, so any
                    // animation state applied elsewhere is overwritten until the celebration ends.
                    if (h.state != HockeyMan.CharacterState.injured)
                    {
                        // FightWinner true means home won. Home men get fightWin and all others
                        // get fightLoss. When false, away men win and all others lose. A man whose
                        // team is referee gets fightLoss either way.
                        if (FightWinner)
                        {
                            if (h.team == HockeyMan.Team.home)
                                h.state = HockeyMan.CharacterState.fightWin;
                            else
                                h.state = HockeyMan.CharacterState.fightLoss;
                        }
                        else
                        {
                            if (h.team == HockeyMan.Team.away)
                                h.state = HockeyMan.CharacterState.fightWin;
                            else
                                h.state = HockeyMan.CharacterState.fightLoss;
                        }
                    }
                }

                // Counts scaled seconds since the fight was decided. The fight branch reset it to
                // 0 at that moment.
                celebrationTimer += dt;

                if (celebrationTimer >= celebrationThreshold)
                {
                    // Music goes back to normal: the fight music stops and fadingIn is set to
                    // true, undoing the fadingIn = false set when the fight was decided.
                    MusicManager.stopFightMusic();
                    MusicManager.fadingIn = true;

                    celebrationTimer = 0f;

                    // This reset does the same per-man work as triggerFaceOff(true), without the
                    // whistle, lights, gate and music calls. Waypoints and aggro are cleared,
                    // shots are cancelled, and every uninjured man is routed to his
                    // startingPosition.
                    foreach (HockeyMan h in hockeyPlayerList)
                    {
                        h.wayPoints.Clear();
                        h.aggroMode = false;
                        h.aggroTimer = 0f;
                        // Injured men get no waypoint and keep their collisions. Their waypoint
                        // list was just cleared, so movingIntoPosition does not wait for them.
                        if (h.state != HockeyMan.CharacterState.injured)
                            h.state = HockeyMan.CharacterState.skating;
                        h.isShotCooldown = false;
                        h.shooting = false;
                        h.ShotCooldownTimer = 0f;
                        h.currentFrame = 0;
                        if (h.state != HockeyMan.CharacterState.injured)
                        {
                            h.wayPoints.Add(new WayPoint(h.startingPosition, true, WayPoint.Target.none));
                            // Collisions are off for the walk so the men pass through each other.
                            // movingIntoPosition turns them back on once everyone has arrived.
                            h.body.CollidesWith = Category.None;
                        }
                    }

                    // The face-off timers and the drop sprite's motion are zeroed so the next drop
                    // starts its delay from the beginning.
                    puckDropDelayTimer = 0f;
                    centerActivateTimer = 0f;
                    puckDropSprite.velocity = Vector2.Zero;

                    // Assumes PhysicsManager.puckList has at least one entry. Element 0 is the
                    // only puck this class touches.
                    PhysicsManager.puckList[0].idleTimer = 0f;

                    // Because this switch happens before the else-if chain, the movingIntoPosition
                    // block runs later in this same call.
                    currentGameState = GameManager.gameState.movingIntoPosition;
                    // The puck is hidden and parked near the center. playingFaceOff makes it
                    // visible again when the drop sprite lands.
                    PhysicsManager.puckList[0].doDraw = false;

                    PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));//reset puck position
                }
            }

            // Intermission: the Zambonis resurface while skaters leave through the top. At
            // intermissionTime everyone is placed above the rink and a face-off begins.
            if (currentGameState == GameManager.gameState.intermission)
            {
                // Counts scaled seconds since triggerIntermission set it to 0. skipIntermission
                // can jump it straight to the end.
                intermissionTimer += dt;

                foreach (Zamboni z in Zambonis)
                {
                    // Zambonis receive the raw gameTime, so timeScale does not reach them through
                    // this call.
                    z.Update(gameTime);
                }

                foreach (HockeyMan h in hockeyPlayerList)
                {
                    // Only skater sizes are handled here. Goalies and the referee-size man stay
                    // where they are during the break.
                    if (h.playerSize == HockeyMan.CharacterSize.Skinny || h.playerSize == HockeyMan.CharacterSize.Normal || h.playerSize == HockeyMan.CharacterSize.Fat)
                    {
                        // A skater whose exit waypoints have taken him above y = -100 is parked
                        // off-screen at (-500, -500 - 100 × playerIndex). Each index gets its own
                        // slot 100 apart, so skater 3 lands at (-500, -800) and skater 9 at (-500,
                        // -1400).
                        if (ConvertUnits.ToDisplayUnits(h.body.Position.Y) <= -100)
                        {
                            h.wayPoints.Clear();
                            // Velocity is zeroed along with the waypoints so the parked body stays
                            // put instead of drifting.
                            h.body.LinearVelocity = Vector2.Zero;
                            h.body.Position = ConvertUnits.ToSimUnits(new Vector2(-500, -500 - h.playerIndex * 100));
                        }
                    }
                }

                // From 10 s before the end (21.2 s with the default 31.2), the first Zamboni is
                // told to leave. The exiting check stops generateExitWaypoints from being called
                // again once that Zamboni is already exiting. An empty list is skipped.
                if (intermissionTimer >= intermissionTime - 10)
                {
                    if (Zambonis.Count > 0)
                    {
                        if (!Zambonis[0].exiting)
                            Zambonis[0].generateExitWaypoints();
                    }
                }

                // End of the break. The top wall is made solid again here; triggerIntermission
                // opened it.
                if (intermissionTimer >= intermissionTime)
                {
                    //Zamboni exit
                    Rink.topWall2.CollidesWith = Category.All;

                    // Skater-size men are lined up above the rink at (720 + 100 × playerIndex,
                    // 50), so skater 0 starts at x = 720 and skater 9 at x = 1620. triggerFaceOff
                    // then routes them to their new starting spots.
                    foreach (HockeyMan h in hockeyPlayerList)
                    {
                        if (h.playerSize == HockeyMan.CharacterSize.Normal || h.playerSize == HockeyMan.CharacterSize.Fat || h.playerSize == HockeyMan.CharacterSize.Skinny)
                        {
                            h.body.Position = ConvertUnits.ToSimUnits(new Vector2(720 + h.playerIndex * 100, 50));
                        }
                    }
                    // Music stops and the Zambonis are disposed before triggerFaceOff switches to
                    // movingIntoPosition. The else-if chain below then handles that state in this
                    // same frame.
                    MusicManager.stopIntermissionMusic();

                    removeZambonis();
                    triggerFaceOff(true); //sets guys to skating start below rink
                }
            }

            //Tracks the fight location and decides who won the fight
            if (currentGameState == GameManager.gameState.playingFighting)
            {
                // Per-team sums of display positions and head counts, taken over men who are still
                // standing.
                Vector2 averagePosition1 = new Vector2(0, 0);
                Vector2 averagePosition2 = new Vector2(0, 0);
                int counter1 = 0;
                int counter2 = 0;

                // brawlTimer also drives the fight banner in DrawLargeText. It is set back to 0
                // when the fight is decided.
                brawlTimer += dt;
                //getting average poitions of oppo fighting
                foreach (HockeyMan h in hockeyPlayerList)
                {
                    // Fallen men, injured men and goalie-size men are left out. Home men go into
                    // the first average, and everyone else, any referee-team man included, goes
                    // into the second.
                    if (h.state != HockeyMan.CharacterState.fallen)
                        if (h.state != HockeyMan.CharacterState.injured)
                            if (h.playerSize != HockeyMan.CharacterSize.Goalie)
                            {
                                if (h.team == HockeyMan.Team.home)
                                {
                                    averagePosition1 += ConvertUnits.ToDisplayUnits(h.body.Position);
                                    counter1++;
                                }
                                else
                                {
                                    averagePosition2 += ConvertUnits.ToDisplayUnits(h.body.Position);
                                    counter2++;
                                }
                            }
                }

                // Both sides need at least one man standing, which also keeps the divisions below
                // from dividing by zero. Otherwise fightLocation keeps its last value.
                if (counter2 > 0 && counter1 > 0)
                {
                    // Multiplying by 1/count turns each sum into a mean. For example, home men at
                    // x = 1000 and 1100 give a mean x of 1050.
                    averagePosition1 *= (1f / counter1);

                    averagePosition2 *= (1f / counter2);

                    // The midpoint of the two team means.
                    fightLocationAveraged = (averagePosition2 + averagePosition1) * 0.5f;
                    // The weight w = brawlTimer × brawlRateDecay goes to the average and 100 - w
                    // to the start point, and the sum is divided by their total, which is always
                    // 100. With a rate of 25: at 1 s the result is 75% start and 25% average, at 2
                    // s it is halfway, and from 4 s on w ≥ 100 so the else branch uses the average
                    // alone.
                    if ((100f - (brawlTimer * brawlRateDecay)) > 0)
                    {
                        fightLocation = ((fightStartLocation * (100f - (brawlTimer * brawlRateDecay))) + (fightLocationAveraged * (0f + (brawlTimer * brawlRateDecay)))) / ((100f - (brawlTimer * brawlRateDecay)) + (0f + (brawlTimer * brawlRateDecay)));
                    }
                    else
                        fightLocation = fightLocationAveraged;
                }

                // Counts of fallen or injured men per team. Referee-team men are in neither count.
                int homeCounter = 0;
                int awayCounter = 0;
                foreach (HockeyMan h in hockeyPlayerList)
                {
                    if (h.team == HockeyMan.Team.away)
                        if (h.state == HockeyMan.CharacterState.fallen || h.state == HockeyMan.CharacterState.injured)
                            awayCounter++;
                    if (h.team == HockeyMan.Team.home)
                        if (h.state == HockeyMan.CharacterState.fallen || h.state == HockeyMan.CharacterState.injured)
                            homeCounter++;
                }

                // The number of downed men that ends a fight depends on the mode: challenge 1
                // needs exactly 8 away or 4 home, challenge 3 needs exactly 12 of either, and
                // otherwise exactly 4 of either. The away count is tested first, so if both sides
                // hit their number on the same frame, home wins.
                if (ChallengeMode1_Enabled)
                {
                    if (awayCounter == 8 || homeCounter == 4)
                    {
                        // The timers are cleared and the stick particles added by triggerBrawl are
                        // removed. The else-if chain has no fightCelebration branch, so the
                        // celebration starts on the next frame.
                        celebrationTimer = 0f;

                        brawlTimer = 0f;
                        ParticleManager.sticks.Clear();

                        currentGameState = GameManager.gameState.fightCelebration;

                        // Candidates for the single lasting injury the losing side takes.
                        List<HockeyMan> loserPlayerList = new List<HockeyMan>();

                        // Away reached its count, so home is the winner.
                        if (awayCounter == 8)
                        {
                            FightWinner = true;

                            // The win is recorded for home, and the MusicManager flags are set
                            // with fadingIn false. The celebration end sets fadingIn back to true.
                            StatsManager.addFightWin(StatsManager.Team.Home);

                            MusicManager.fadeVolume = true;
                            MusicManager.fadingIn = false;
                            // Losers are drawn only from away slots 7, 8 and 9, so the center in
                            // slot 6 is never picked. Men already injured are skipped, and if all
                            // three are injured nobody new is hurt.
                            for (int loserRandomIndex = 0; loserRandomIndex < 3; loserRandomIndex++)
                            {
                                if (hockeyPlayerList[7 + loserRandomIndex].state != HockeyMan.CharacterState.injured)
                                    loserPlayerList.Add(hockeyPlayerList[7 + loserRandomIndex]);
                            }
                            if (loserPlayerList.Count > 0)
                            {
                                // rand.Next's upper bound is exclusive, so every candidate can be
                                // chosen. With two candidates, Next(0, 2) gives 0 or 1.
                                loserPlayerList[rand.Next(0, loserPlayerList.Count)].state = HockeyMan.CharacterState.injured;
                            }
                        }
                        else
                        {
                            // Away won. The steps are the same with the winner flag false, the
                            // stat credited to away, and the loser drawn from home slots 1, 2 and
                            // 3.
                            FightWinner = false;

                            StatsManager.addFightWin(StatsManager.Team.Away);

                            MusicManager.fadeVolume = true;
                            MusicManager.fadingIn = false;
                            for (int loserRandomIndex = 0; loserRandomIndex < 3; loserRandomIndex++)
                            {
                                if (hockeyPlayerList[1 + loserRandomIndex].state != HockeyMan.CharacterState.injured)
                                    loserPlayerList.Add(hockeyPlayerList[1 + loserRandomIndex]);
                            }
                            if (loserPlayerList.Count > 0)
                            {
                                // The home center in slot 0 is never injured by a lost fight.
                                loserPlayerList[rand.Next(0, loserPlayerList.Count)].state = HockeyMan.CharacterState.injured;
                            }
                        }
                    }
                }
                else if (ChallengeMode3_Enabled)
                {
                    // Challenge 3 uses 12 for both sides. Slots 11–26 are filled with extra men in
                    // that mode.
                    if (awayCounter == 12 || homeCounter == 12)
                    {
                        celebrationTimer = 0f;

                        brawlTimer = 0f;
                        ParticleManager.sticks.Clear();

                        currentGameState = GameManager.gameState.fightCelebration;

                        List<HockeyMan> loserPlayerList = new List<HockeyMan>();

                        // Same winner and injury handling as in challenge 1, but the threshold
                        // here is 12.
                        if (awayCounter == 12)
                        {
                            FightWinner = true;

                            StatsManager.addFightWin(StatsManager.Team.Home);

                            MusicManager.fadeVolume = true;
                            MusicManager.fadingIn = false;
                            // The loser pool is still only away slots 7–9, so the extra challenge
                            // men are never injured this way.
                            for (int loserRandomIndex = 0; loserRandomIndex < 3; loserRandomIndex++)
                            {
                                if (hockeyPlayerList[7 + loserRandomIndex].state != HockeyMan.CharacterState.injured)
                                    loserPlayerList.Add(hockeyPlayerList[7 + loserRandomIndex]);
                            }
                            if (loserPlayerList.Count > 0)
                            {
                                loserPlayerList[rand.Next(0, loserPlayerList.Count)].state = HockeyMan.CharacterState.injured;
                            }
                        }
                        else
                        {
                            FightWinner = false;

                            StatsManager.addFightWin(StatsManager.Team.Away);

                            MusicManager.fadeVolume = true;
                            MusicManager.fadingIn = false;
                            // Home loser pool, slots 1–3, as in the other modes.
                            for (int loserRandomIndex = 0; loserRandomIndex < 3; loserRandomIndex++)
                            {
                                if (hockeyPlayerList[1 + loserRandomIndex].state != HockeyMan.CharacterState.injured)
                                    loserPlayerList.Add(hockeyPlayerList[1 + loserRandomIndex]);
                            }
                            if (loserPlayerList.Count > 0)
                            {
                                loserPlayerList[rand.Next(0, loserPlayerList.Count)].state = HockeyMan.CharacterState.injured;
                            }
                        }
                    }
                }
                else if (awayCounter == 4 || homeCounter == 4)
                {
                    // Default mode: the first side with exactly four men fallen or injured loses,
                    // with the same stat, music and injury steps.
                    celebrationTimer = 0f;

                    brawlTimer = 0f;
                    ParticleManager.sticks.Clear();

                    currentGameState = GameManager.gameState.fightCelebration;

                    List<HockeyMan> loserPlayerList = new List<HockeyMan>();

                    // Home wins when the away count reached four.
                    if (awayCounter == 4)
                    {
                        FightWinner = true;

                        StatsManager.addFightWin(StatsManager.Team.Home);

                        MusicManager.fadeVolume = true;
                        MusicManager.fadingIn = false;
                        // Same away loser pool, slots 7–9, with already-injured men skipped.
                        for (int loserRandomIndex = 0; loserRandomIndex < 3; loserRandomIndex++)
                        {
                            if (hockeyPlayerList[7 + loserRandomIndex].state != HockeyMan.CharacterState.injured)
                                loserPlayerList.Add(hockeyPlayerList[7 + loserRandomIndex]);
                        }
                        if (loserPlayerList.Count > 0)
                        {
                            loserPlayerList[rand.Next(0, loserPlayerList.Count)].state = HockeyMan.CharacterState.injured;
                        }
                    }
                    else
                    {
                        FightWinner = false;

                        StatsManager.addFightWin(StatsManager.Team.Away);

                        MusicManager.fadeVolume = true;
                        MusicManager.fadingIn = false;
                        // Home loser pool, slots 1–3.
                        for (int loserRandomIndex = 0; loserRandomIndex < 3; loserRandomIndex++)
                        {
                            if (hockeyPlayerList[1 + loserRandomIndex].state != HockeyMan.CharacterState.injured)
                                loserPlayerList.Add(hockeyPlayerList[1 + loserRandomIndex]);
                        }
                        if (loserPlayerList.Count > 0)
                        {
                            loserPlayerList[rand.Next(0, loserPlayerList.Count)].state = HockeyMan.CharacterState.injured;
                        }
                    }
                }
            }

            //trigger new state if time thing is 0.

            if (periodTime < 0)
            {
                // Runs in any state. Once the clock is negative the period ends.
                // triggerIntermission sets periodTime back to a positive length, so this fires
                // once per expiry.
                triggerIntermission();
            }

            // Normal play: run the clock, beep through the last five seconds, and re-enable the
            // centers shortly after the drop.
            if (currentGameState == GameManager.gameState.playingNormal)
            {
                // The clock only runs in periods 1–3. In period 4 it stays where it is, so only a
                // goal can end that period.
                if (period < 4)
                    periodTime -= dt;

                //====================Countdown Bloops!=======================
                if (periodTime <= 5 && periodTime >= 4.8 && countdownBloops.State != SoundState.Playing)
                {
                    // Beep volume is one fifth of the player's sound-effect volume.
                    countdownBloops.Volume = MenuManager.sfxVolume * 0.2f;
                    countdownBloops.Play();
                }
                else if (periodTime <= 4 && periodTime >= 3.8 && countdownBloops.State != SoundState.Playing)
                {
                    countdownBloops.Volume = MenuManager.sfxVolume * 0.2f;
                    countdownBloops.Play();
                }
                else if (periodTime <= 3 && periodTime >= 2.8 && countdownBloops.State != SoundState.Playing)
                {
                    countdownBloops.Volume = MenuManager.sfxVolume * 0.2f;
                    countdownBloops.Play();
                }
                else if (periodTime <= 2 && periodTime >= 1.8 && countdownBloops.State != SoundState.Playing)
                {
                    countdownBloops.Volume = MenuManager.sfxVolume * 0.2f;
                    countdownBloops.Play();
                }
                else if (periodTime <= 1 && periodTime >= 0.8 && countdownBloops.State != SoundState.Playing)
                {
                    countdownBloops.Volume = MenuManager.sfxVolume * 0.2f;
                    countdownBloops.Play();
                }
                //===============================================================

                centerActivateTimer += dt;

                // Once centerActivateTime (0.3 s) has passed since the drop, the two centers in
                // slots 0 and 6 may take the puck and, along with man 10, collide again. This
                // repeats every frame afterward with the same result.
                if (centerActivateTimer >= centerActivateTime)
                {
                    hockeyPlayerList[0].canGetPuck = true;
                    hockeyPlayerList[6].canGetPuck = true;

                    hockeyPlayerList[0].body.CollidesWith = Category.All;
                    hockeyPlayerList[6].body.CollidesWith = Category.All;
                    hockeyPlayerList[10].body.CollidesWith = Category.All;
                }
            }
            else if (currentGameState == GameManager.gameState.playingGoal)
            {
                // Goal celebration: flags animate, and after celebrationThreshold seconds a new
                // face-off starts.
                celebrationTimer += dt;

                // Every team's flag sprite is animated, not only the two playing, because
                // DrawLargeText may draw any of them. The sprites get the raw gameTime.
                foreach (Team t in TeamManager.teamList)
                {
                    t.flagSprite.Update(gameTime);
                }

                if (celebrationTimer >= celebrationThreshold)
                {
                    celebrationTimer = 0f;

                    // triggerFaceOff switches to movingIntoPosition, and this else-if chain does
                    // not reach that state until the next frame.
                    triggerFaceOff(true);
                }
            }
            else if (currentGameState == GameManager.gameState.movingIntoPosition)
            {
                // Moving into position: wait until every skater-size and referee-size man has used
                // up his waypoints, then set up the drop.
                bool playersIntoPosition = true;

                // Keeps the puck's idle timer at 0 while the men skate into place.
                PhysicsManager.puckList[0].idleTimer = 0f;

                bugFixingTimer += dt;

                foreach (HockeyMan h in hockeyPlayerList)
                {
                    // Goalies are not waited on. Injured men had their waypoints cleared by the
                    // face-off setup, so they do not hold this up either.
                    if (h.playerSize == HockeyMan.CharacterSize.Normal || h.playerSize == HockeyMan.CharacterSize.Skinny || h.playerSize == HockeyMan.CharacterSize.Fat || h.playerSize == HockeyMan.CharacterSize.referee)
                        if (h.wayPoints.Count > 0)
                            playersIntoPosition = false;
                }

                if (playersIntoPosition)
                {
                    // Everyone is in place. Collisions come back for all men, then are turned off
                    // again for the two centers and man 10 so nobody touches the puck during the
                    // drop. playingNormal restores them after centerActivateTime.
                    bugFixingTimer = 0f;

                    foreach (HockeyMan h in hockeyPlayerList)
                    {
                        h.body.CollidesWith = Category.All;
                    }

                    hockeyPlayerList[0].canGetPuck = false;
                    hockeyPlayerList[6].canGetPuck = false;

                    hockeyPlayerList[0].body.CollidesWith = Category.None;
                    hockeyPlayerList[6].body.CollidesWith = Category.None;
                    hockeyPlayerList[10].body.CollidesWith = Category.None;

                    // The drop sprite goes back to its start above the away center spot.
                    puckDropSprite.worldLocation = puckSpriteStartingPosition;

                    Game1.refWhistle.Play(0.6f * MenuManager.sfxVolume, 0f, 0f);

                    // Reset before the drop. If nothing sets it to left or right before the sprite
                    // lands, the landing applies no force and records no face-off win.
                    puckDirection = GameManager.PuckDirection.none;

                    // If a team's center is not under human control, that team's first Player in
                    // playerList is passed to Controller.cyclePlayer. Only the first matching
                    // Player per team is passed, and teams with no Player are skipped.
                    if (!hockeyPlayerList[0].isControlled)
                    {
                        foreach (Player p in GameManager.playerList)
                        {
                            if (p.playerTeam == Player.team.home)
                            {
                                Controller.cyclePlayer(p);
                                break;
                            }
                        }
                    }
                    if (!hockeyPlayerList[6].isControlled)
                    {
                        foreach (Player p in GameManager.playerList)
                        {
                            if (p.playerTeam == Player.team.away)
                            {
                                Controller.cyclePlayer(p);
                                break;
                            }
                        }
                    }

                    // playingFaceOff begins on the next frame, because this chain has already
                    // taken the movingIntoPosition branch.
                    currentGameState = GameManager.gameState.playingFaceOff;

                    //Face each team toward the side it attacks this period
                    foreach (HockeyMan h in hockeyPlayerList)
                    {
                        // Facing: home attacks right in periods 1 and 3 (sprite flipped, direction
                        // right) and left in 2 and 4. Away does the opposite. Anyone not on the
                        // home team, a referee-team man included, takes the away facing.
                        if (h.team == HockeyMan.Team.home)
                        {
                            if (period == 1 || period == 3)
                            {
                                h.effect = SpriteEffects.FlipHorizontally;
                                h.direction = HockeyMan.CharacterDirection.right;
                            }
                            else
                            {
                                h.direction = HockeyMan.CharacterDirection.left;
                                h.effect = SpriteEffects.None;
                            }
                        }
                        else
                        {
                            if (period == 2 || period == 4)
                            {
                                h.effect = SpriteEffects.FlipHorizontally;
                                h.direction = HockeyMan.CharacterDirection.right;
                            }
                            else
                            {
                                h.direction = HockeyMan.CharacterDirection.left;
                                h.effect = SpriteEffects.None;
                            }
                        }

                        // Referee-size men are then turned to face down. This overrides the
                        // direction but keeps the sprite effect just set.
                        if (h.playerSize == HockeyMan.CharacterSize.referee)
                        {
                            h.direction = HockeyMan.CharacterDirection.down;
                        }
                    }
                }
                else
                {
                    // Fallback after 12 s of waiting: skater-size men are teleported to their
                    // starting spots, with waypoints cleared and velocity zeroed. The referee-size
                    // man is not moved, so the wait only ends once his own waypoints are done.
                    if (bugFixingTimer >= 12f)
                    {
                        bugFixingTimer = 0f;

                        foreach (HockeyMan h in hockeyPlayerList)
                        {
                            if (h.playerSize == HockeyMan.CharacterSize.Normal || h.playerSize == HockeyMan.CharacterSize.Skinny || h.playerSize == HockeyMan.CharacterSize.Fat)
                            {
                                h.wayPoints.Clear();
                                h.body.Position = ConvertUnits.ToSimUnits(h.startingPosition);
                                h.body.LinearVelocity = Vector2.Zero;
                            }
                        }
                    }
                }
            }
            else if (currentGameState == GameManager.gameState.playingFaceOff)
            {
                // The drop sprite is updated with the raw gameTime, then its position is checked
                // against the finish spot.
                puckDropSprite.Update(gameTime);

                puckDropDelayTimer += dt;

                // After puckDropDelayTime (0.5 s), the sprite gets a downward velocity of 100 (y
                // grows down the screen). The same value is set again on every later frame.
                if (puckDropDelayTimer >= puckDropDelayTime)
                {
                    puckDropSprite.velocity = new Vector2(0, 100);
                }

                // The drop ends when the sprite is within 2 units of the finish spot, 50 units
                // below where it started.
                if (Vector2.Distance(puckDropSprite.WorldLocation, puckSpriteFinishPosition) <= 2)
                {
                    puckDropDelayTimer = 0f;

                    // The puck goes live: visible and not idle. The center timer is restarted so
                    // the centers stay out of play for centerActivateTime.
                    currentGameState = GameManager.gameState.playingNormal;

                    PhysicsManager.puckList[0].idleTimer = 0f;
                    PhysicsManager.puckList[0].isIdle = false;
                    PhysicsManager.puckList[0].doDraw = true;
                    centerActivateTimer = 0f;
                    //Get ready to move anything close to the puck into the play area
                    foreach (HockeyMan h in hockeyPlayerList)
                    {
                        // Uninjured men return to skating. Every non-referee-size man that
                        // amINearestAlly reports as nearest to the puck gets a waypoint whose
                        // target is the puck.
                        if (h.state != HockeyMan.CharacterState.injured)
                            h.state = HockeyMan.CharacterState.skating;
                        if (h.playerSize != HockeyMan.CharacterSize.referee)
                        {
                            if (h.amINearestAlly(PhysicsManager.puckList[0].body.Position))
                                h.wayPoints.Add(new WayPoint(Vector2.Zero, false, WayPoint.Target.puck));
                        }
                    }

                    //apply the amount of force the puck drop gave the puck....
                    if (puckDirection == GameManager.PuckDirection.left)
                    {
                        // The deviation is a whole number of degrees from -80 to 79, since Next's
                        // upper bound is exclusive. It rotates the base direction -X; for example,
                        // 30° gives (-cos 30°, -sin 30°) ≈ (-0.87, -0.5).
                        float deviation = rand.Next(-80, 80);

                        Matrix rotationMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(deviation));
                        Vector2 forceVector = Vector2.Transform(-Vector2.UnitX, rotationMatrix);

                        // The strength is a whole number from 35 to 54. With 40, the 30° example
                        // becomes a one-off force of about (-34.6, -20) in simulation units.
                        forceVector *= rand.Next(35, 55);

                        PhysicsManager.puckList[0].body.ApplyForce(forceVector);
                        // The slap sound plays at 90% of the effect volume as the force is
                        // applied.
                        Game1.puckSlap.Play(0.9f * MenuManager.sfxVolume, 0f, 0f);
                        //added faceoff wins
                        if (period == 1 || period == 3)
                        {
                            // A puck sent left counts as a home face-off win in periods 1 and 3
                            // and as an away win in periods 2 and 4. The right branch credits the
                            // opposite side.
                            StatsManager.addFaceOff(StatsManager.Team.Home);
                        }
                        else
                        {
                            StatsManager.addFaceOff(StatsManager.Team.Away);
                        }
                    }
                    else if (puckDirection == GameManager.PuckDirection.right)
                    {
                        // Right: the same random spread and strength, but based on +X. For
                        // example, 30° gives about (0.87, 0.5) before scaling.
                        float deviation = rand.Next(-80, 80);

                        Matrix rotationMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(deviation));
                        Vector2 forceVector = Vector2.Transform(Vector2.UnitX, rotationMatrix);

                        forceVector *= rand.Next(35, 55);

                        PhysicsManager.puckList[0].body.ApplyForce(forceVector);
                        Game1.puckSlap.Play(0.9f * MenuManager.sfxVolume, 0f, 0f);
                        //added faceoff wins
                        if (period == 1 || period == 3)
                        {
                            StatsManager.addFaceOff(StatsManager.Team.Away);
                        }
                        else
                        {
                            StatsManager.addFaceOff(StatsManager.Team.Home);
                        }
                    }
                }
            }
            else if (currentGameState == GameManager.gameState.warmUp)
            {
                // Warm-up script: one man enters per second from the entrance, then the gate
                // closes and man 10 moves and turns before the face-off at 20 s.
                warmUpTimer += dt;

                //make the dudes spawn when the timer is reached
                if (warmUpTimer >= 1f)
                {
                    // Each step checks its time and the counter value the previous step left, so
                    // every step fires once and in order. If one frame jumps several seconds, all
                    // steps now due fire in that same frame, still in order.
                    if (warmUpCounter == 0)
                    {
                        // Home skaters 0–3 get their 40-waypoint loops and drop in at the entrance
                        // at 1, 2, 3 and 4 s.
                        addHomeWarmupWaypoints(0);
                        hockeyPlayerList[0].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        //spawn dude
                        warmUpCounter = 1;
                    }
                }
                if (warmUpTimer >= 2f)
                {
                    if (warmUpCounter == 1)
                    {
                        addHomeWarmupWaypoints(1);
                        hockeyPlayerList[1].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 2;
                    }
                }
                if (warmUpTimer >= 3f)
                {
                    if (warmUpCounter == 2)
                    {
                        addHomeWarmupWaypoints(2);
                        hockeyPlayerList[2].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 3;
                    }
                }
                if (warmUpTimer >= 4f)
                {
                    if (warmUpCounter == 3)
                    {
                        addHomeWarmupWaypoints(3);
                        hockeyPlayerList[3].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 4;
                    }
                }
                if (warmUpTimer >= 5f)
                {
                    if (warmUpCounter == 4)
                    {
                        // Away skaters 6–9 follow at 5, 6, 7 and 8 s. From entry on, their
                        // fadeTimer and man 10's count up every frame; the home skaters' fadeTimer
                        // is not advanced here.
                        addAwayWarmupWaypoints(6);
                        hockeyPlayerList[6].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 5;
                    }
                    hockeyPlayerList[6].fadeTimer += dt;
                }
                if (warmUpTimer >= 6f)
                {
                    if (warmUpCounter == 5)
                    {
                        addAwayWarmupWaypoints(7);
                        hockeyPlayerList[7].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 6;
                    }
                    hockeyPlayerList[7].fadeTimer += dt;
                }
                if (warmUpTimer >= 7f)
                {
                    if (warmUpCounter == 6)
                    {
                        addAwayWarmupWaypoints(8);
                        hockeyPlayerList[8].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 7;
                    }
                    hockeyPlayerList[8].fadeTimer += dt;
                }
                if (warmUpTimer >= 8f)
                {
                    if (warmUpCounter == 7)
                    {
                        addAwayWarmupWaypoints(9);
                        hockeyPlayerList[9].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 8;
                    }

                    hockeyPlayerList[9].fadeTimer += dt;
                }
                if (warmUpTimer >= 9f)
                {
                    if (warmUpCounter == 8)
                    {
                        // Man 10 enters at 9 s with a single waypoint to (1120, 20), just inside
                        // the top edge.
                        hockeyPlayerList[10].wayPoints.Add(new WayPoint(new Vector2(1120, 20), true, WayPoint.Target.none));
                        hockeyPlayerList[10].body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation);
                        warmUpCounter = 9;
                    }

                    hockeyPlayerList[10].fadeTimer += dt;
                }
                if (warmUpTimer >= 10f)
                {
                    if (warmUpCounter == 9)
                    {
                        // At 10 s all nine have entered. Man 10 turns up, the gate closes and its
                        // sound plays.
                        warmUpCounter = 10;
                        //guys are in position
                        hockeyPlayerList[10].direction = HockeyMan.CharacterDirection.up;
                        Rink.gateClosed = true;
                        Game1.gateClose.Play(0.9f * MenuManager.sfxVolume, 0f, 0f);
                    }
                }
                if (warmUpTimer >= 10.7f)
                {
                    if (warmUpCounter == 10)
                    {
                        // At 10.7 s man 10 gets a short move to (1120, 60). Once his waypoints are
                        // used up he is set to celebrating, again on every frame.
                        hockeyPlayerList[10].wayPoints.Add(new WayPoint(new Vector2(1120, 60), false, WayPoint.Target.none));
                        warmUpCounter = 11;
                    }
                    if (hockeyPlayerList[10].wayPoints.Count == 0)
                    {
                        hockeyPlayerList[10].state = HockeyMan.CharacterState.celebrating;
                    }
                }
                if (warmUpTimer >= 16f)
                {
                    if (warmUpCounter == 11)
                    {
                        // At 16 s his sprite is flipped horizontally.
                        hockeyPlayerList[10].effect = SpriteEffects.FlipHorizontally;
                        warmUpCounter = 12;
                    }
                }

                // At 20 s the face-off starts. triggerFaceOff leaves warmUp, so this runs only
                // once. skipIntro moves the timer to 19 s so this happens sooner.
                if (warmUpTimer >= 20f)
                    triggerFaceOff(true);
            }
            else if (currentGameState == GameManager.gameState.endOfGame)
            {
                // Counts scaled seconds spent in the end-of-game state.
                endOfGameTimer += dt;

                if (endOfGameTimer >= endOfGameThreshold)
                {
                }
            }
            else if (currentGameState == GameManager.gameState.tutorialMode)
            {
                // Tutorial and Riot run their own updates with the raw gameTime.
                Tutorial.update(gameTime);
            }
            else
                if (currentGameState == GameManager.gameState.Riot)
            {
                Riot.Update(gameTime);
            }
        }

        /// <summary>
        /// Draws world-space extras: the falling puck-drop sprite during a face-off, and the
        /// tutorial or riot layer when those modes are active. The two checks are independent.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            if (currentGameState == GameManager.gameState.playingFaceOff)
            {
                puckDropSprite.Draw(spriteBatch);
            }
            if (currentGameState == GameManager.gameState.tutorialMode)
            {
                Tutorial.draw(spriteBatch);
            }
            else
                if (currentGameState == GameManager.gameState.Riot)
            {
                Riot.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Draws the large centered banners: the fight title while fighting, and the goal title
        /// with team flags during a goal. The text sheet Game1.goalText is read in 136 × 40 cells,
        /// each drawn at scale 4 as 544 × 160 at ScreenCenter - (272, 240). That centers it
        /// horizontally with its top 240 above the center.
        /// </summary>
        public static void DrawLargeText(SpriteBatch spriteBatch)
        {
            if (currentGameState == GameManager.gameState.playingFighting)
            {
                // Fight banner timing: cells 0–3 of row 6 advance every 0.1 s, cell 3 holds until
                // 0.8 s, then it fades with alpha 1.8 - brawlTimer. Alpha is 0.5 at 1.3 s and
                // reaches 0 at 1.8 s.
                if (brawlTimer > 0.8f)
                {
                    spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 6, 136, 40), Color.White * MathHelper.Clamp(1.8f - brawlTimer, 0f, 1f), 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
                else if (brawlTimer > .3f)
                {
                    // Cell 3 (x = 408) at full opacity from 0.3 s to 0.8 s.
                    spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 6, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
                else if (brawlTimer > .2f)
                {
                    spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 6, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
                else if (brawlTimer > .1f)
                {
                    spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 6, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
                else if (brawlTimer >= 0f)
                {
                    // Cell 0 covers the first 0.1 s of the fight.
                    spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 6, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                }
            }
            else
                if (currentGameState == GameManager.gameState.playingGoal)
            {
                // Goal banner: victoryHome decides which indicator is read. Its value picks both
                // the flag (TeamManager.teamList index) and the text row.
                if (victoryHome)
                {
                    // Mapping from indicator to text row: 0→1, 1→2, 2→3, 3→5, 4→4, 5→7, 6→8, 7→9.
                    // Row 6 holds the fight banner. Other values draw nothing, and teamList must
                    // hold at least indicator + 1 teams.
                    switch (victoryColorIndicator_HOME)
                    {
                        case 0:
                            // For the first 0.3 s, cells 0, 1 and 2 appear at 0.1 s steps without
                            // flags, then cell 3 appears with the flags. At exactly 0.3 s cell 2
                            // still shows, because this test is strict and the others use >=.
                            if (celebrationTimer > 0.3f)
                            {

                                // Each flag is drawn five times. Four copies shifted 4 units
                                // right, left, down and up, tinted black at 40% alpha, form a dark
                                // outline, then an Azure-tinted copy is drawn on top.
                                TeamManager.teamList[0].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[0].flagSprite.effects = SpriteEffects.None;
                                // The right flag is placed 145 right of the view's middle and 220
                                // above its vertical middle, converted to world space by adding
                                // Camera.Position. It is drawn unflipped.
                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                // The top copy of the right flag.
                                TeamManager.teamList[0].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                // The left flag, 200 left of the middle, is flipped so the two
                                // face each other. The same five-draw outline follows.
                                TeamManager.teamList[0].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[0].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.tintColor = Color.Azure;

                                // These calls change the shared flagSprite's tint, effects and
                                // worldLocation and leave it flipped, Azure-tinted and at the
                                // left-flag spot. Other code that draws this sprite must set those
                                // values itself.
                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                // The held cell (x = 408) of row 1, drawn after both flags.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                // From 0.2 s to 0.3 s the third cell (x = 272) shows.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                // From 0.1 s to 0.2 s the second cell shows.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                // During the first 0.1 s the first cell shows.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 1 uses teamList[1] for both flags and row 2 (y = 80) for the
                        // text, with the same timing and layout as indicator 0.
                        case 1:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[1].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[1].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[1].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                // The held cell of row 2.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 2 uses teamList[2] and row 3 (y = 120).
                        case 2:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[2].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[2].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[2].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                // The held cell of row 3.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 3 uses teamList[3] but row 5 (y = 200), not row 4.
                        case 3:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[3].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[3].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[3].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                // The held cell of row 5.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 4 uses teamList[4] and row 4 (y = 160).
                        case 4:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[4].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[4].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[4].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                // The held cell of row 4.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 5 uses teamList[5] and row 7 (y = 280), skipping row 6, which
                        // holds the fight banner.
                        case 5:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[5].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[5].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[5].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                // The held cell of row 7.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 6 uses teamList[6] and row 8 (y = 320).
                        case 6:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[6].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[6].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[6].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                // The held cell of row 8.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 7 uses teamList[7] and row 9 (y = 360), the last row this
                        // method reads.
                        case 7:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[7].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[7].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[7].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                // The held cell of row 9.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                    }
                }
                else
                {
                    // Away goal: the same layout and timing, keyed by victoryColorIndicator_AWAY
                    // with the same indicator-to-row mapping as the home branch.
                    switch (victoryColorIndicator_AWAY)
                    {
                        // Indicator 0: teamList[0] and row 1.
                        case 0:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[0].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[0].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[0].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[0].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[0].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[0].flagSprite.Draw(spriteBatch);

                                // The held cell of row 1.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 1: teamList[1] and row 2.
                        case 1:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[1].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[1].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[1].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[1].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[1].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[1].flagSprite.Draw(spriteBatch);

                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 2, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 2: teamList[2] and row 3.
                        case 2:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[2].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[2].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[2].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[2].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[2].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[2].flagSprite.Draw(spriteBatch);

                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 3, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 3: teamList[3] and row 5.
                        case 3:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[3].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[3].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[3].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[3].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[3].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 5, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 4: teamList[4] and row 4.
                        case 4:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[4].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[4].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[4].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[4].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[4].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[4].flagSprite.Draw(spriteBatch);

                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 4, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 5: teamList[5] and row 7.
                        case 5:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[5].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[5].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[5].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[5].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[5].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 7, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 6: teamList[6] and row 8.
                        case 6:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[6].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[6].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[6].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[6].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[6].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[6].flagSprite.Draw(spriteBatch);

                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 8, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                        // Indicator 7: teamList[7] and row 9.
                        case 7:
                            if (celebrationTimer > 0.3f)
                            {
                                TeamManager.teamList[7].flagSprite.tintColor = Color.Black * 0.4f;
                                TeamManager.teamList[7].flagSprite.effects = SpriteEffects.None;
                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 + 145, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.effects = SpriteEffects.FlipHorizontally;
                                TeamManager.teamList[7].flagSprite.tintColor = Color.Black * 0.4f;

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 + 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200 - 4, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 + 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220 - 4);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                TeamManager.teamList[7].flagSprite.tintColor = Color.Azure;

                                TeamManager.teamList[7].flagSprite.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - 200, Camera.ViewPortHeight / 2 - 220);
                                TeamManager.teamList[7].flagSprite.Draw(spriteBatch);

                                // As in the home branch, flagSprite is left flipped, Azure-tinted
                                // and at the left-flag spot after this case.
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 3, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                if (celebrationTimer >= .2f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 2, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                    if (celebrationTimer >= .1f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 1, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            else
                                        if (celebrationTimer >= 0f)
                            {
                                spriteBatch.Draw(Game1.goalText, Camera.ScreenCenter - new Vector2(136 * 2, 40 * 6), new Rectangle(136 * 0, 40 * 9, 136, 40), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, 1);
                            }
                            break;
                    }
                }
            }
        }

        //This is for pitching the inside of the rink to black to make the lights appear "off"
        public static void makeItDark()
        {
            // lightsOn goes false at once. With fading false, update eases the fader toward 0 over
            // the next seconds.
            lightsOn = false;
            fading = false;
        }

        //this is for lighting the rink back up ( usually after a goal )
        public static void letThereBeLight()
        {
            // lightsOn stays false until update sees the fader reach 0.96.
            fading = true;
            lightsOn = false;
        }

        //need to know who has the puck
        public static int getPlayerIndexWithPuck()
        {
            // Scans every man and keeps the playerIndex of the last one with hasPuck set. If
            // nobody holds the puck the result is 0.
            int index = 0;
            foreach (HockeyMan h in GameManager.hockeyPlayerList)
            {
                if (h.hasPuck)
                    index = h.playerIndex;
            }
            return index;
        }

        public static Player getPlayerByIndexBeingControlled(int index)
        {
            // Returns the first Player whose indexBeingControlled equals index, or null if no
            // Player controls that slot, so callers must handle null.
            foreach (Player p in GameManager.playerList)
            {
                if (p.indexBeingControlled == index)
                    return p;
            }
            return null;
        }

        //This is for the warmUp
        public static void addHomeWarmupWaypoints(int id)
        {
            // Queues 10 laps of a four-point loop, 40 waypoints in all, on the home half: (1120,
            // 160) → (888, 160) → (1080, 240) → (888, 360). Every point has x ≤ 1120. id must be a
            // valid hockeyPlayerList index.
            for (int i = 0; i < 10; i++)
            {
                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(1120, 160), false, WayPoint.Target.none));
                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(888, 160), false, WayPoint.Target.none));

                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(1080, 240), false, WayPoint.Target.none));

                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(888, 360), false, WayPoint.Target.none));
            }
        }

        //This is for the warmUp
        public static void addAwayWarmupWaypoints(int id)
        {
            // The away loop on the other half, where every x is ≥ 1120: (1120, 160) → (1328, 160)
            // → (1176, 240) → (1328, 360), 10 times over.
            for (int i = 0; i < 10; i++)
            {
                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(1120, 160), false, WayPoint.Target.none));
                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(1328, 160), false, WayPoint.Target.none));

                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(1176, 240), false, WayPoint.Target.none));

                hockeyPlayerList[id].wayPoints.Add(new WayPoint(new Vector2(1328, 360), false, WayPoint.Target.none));
            }
        }

        public static void newPlayer(int startIndex, Player.controlMethod method, Player.team team)
        {
            // The new Player's id is the list count before adding, so ids run 0, 1, 2… in join
            // order and match list positions as long as no Player is removed.
            Player p = new Player(startIndex, method, team, (int)playerList.Count);

            playerList.Add(p);
        }

        public static void setPlayersControlled()
        {
            foreach (Player p in playerList)
            {
                // Marks each Player's current slot as controlled and stores that Player's id on
                // the man. This method never sets isControlled back to false.
                hockeyPlayerList[p.indexBeingControlled].isControlled = true;
                hockeyPlayerList[p.indexBeingControlled].controllerIndex = p.id;
            }
        }

        public static void triggerNewGame()
        {
            // Runs the warm-up reset (non-goalies moved off the ice, warm-up timer and counter
            // zeroed), then zeroes the score and dims the lights. It then sets NotInAGame over the
            // warmUp state, so the warm-up script only runs after currentGameState is set to
            // warmUp again. period and periodTime are not changed here.
            triggerWarmUp();

            homeGoals = 0;
            awayGoals = 0;

            //fade rink
            makeItDark();

            currentGameState = GameManager.gameState.NotInAGame;
        }

        //This is what happens after ANYONE scores. Make it dark, player range, set positions, etc.
        public static void triggerGoalSequence(bool whichTeam)
        {
            // Handles a goal by either side (whichTeam true = home): lights down, confetti, score
            // and stats, celebration poses, then playingGoal. In period 4 the goal also ends the
            // game.
            makeItDark();
            //If the end of game has a win, then dont start goal music, it will start during end of game if the score increases

            if (period != 4)
                MusicManager.triggerGoalMusic();

            // Two bursts of 200 from just past the left side of the view and two from just past
            // the right side. The offset from the screen center is half the virtual game width
            // plus 50.
            ParticleManager.addConfetti(Camera.Position + Camera.ScreenCenter - new Vector2((Camera.virtualWidthGame / 2f) + 50, 0), 200, true);
            ParticleManager.addConfetti(Camera.Position + Camera.ScreenCenter - new Vector2((Camera.virtualWidthGame / 2f) + 50, 0), 200, true);

            ParticleManager.addConfetti(Camera.Position + Camera.ScreenCenter + new Vector2((Camera.virtualWidthGame / 2f) + 50, 0), 200, false);
            ParticleManager.addConfetti(Camera.Position + Camera.ScreenCenter + new Vector2((Camera.virtualWidthGame / 2f) + 50, 0), 200, false);

            // The drop sprite is reset now so the next face-off's drop starts from the top.
            puckDropSprite.worldLocation = puckSpriteStartingPosition;
            puckDropSprite.velocity = Vector2.Zero;
            puckDropDelayTimer = 0f;

            // DrawLargeText reads this to choose which indicator's flag and text to show.
            victoryHome = whichTeam;

            // Waypoints and aggro are cleared so nobody keeps chasing play during the celebration.
            foreach (HockeyMan h in hockeyPlayerList)
            {
                h.wayPoints.Clear();
                h.aggroMode = false;
                h.aggroTimer = 0f;
            }

            if (whichTeam)
            {
                homeGoals += 1;
                StatsManager.addGoal(StatsManager.Team.Home);
            }
            else
            {
                awayGoals += 1;
                StatsManager.addGoal(StatsManager.Team.Away);
            }
            // update then counts celebrationTimer to 6 s and calls triggerFaceOff(true).
            currentGameState = GameManager.gameState.playingGoal;

            //If home team then trigger these effects
            if (whichTeam)
            {
                // Men who are neither fallen nor injured react: the scorers celebrate and everyone
                // else is set angry. Any referee-team man is then switched to celebrating.
                foreach (HockeyMan h in GameManager.hockeyPlayerList)
                {
                    if (h.state != HockeyMan.CharacterState.fallen && h.state != HockeyMan.CharacterState.injured)
                    {
                        if (h.team == HockeyMan.Team.home)
                            h.state = HockeyMan.CharacterState.celebrating;
                        else
                            h.state = HockeyMan.CharacterState.angry;

                        if (h.team == HockeyMan.Team.referee)
                            h.state = HockeyMan.CharacterState.celebrating;
                    }
                }
            }
            else
            {
                foreach (HockeyMan h in GameManager.hockeyPlayerList)
                {
                    if (h.state != HockeyMan.CharacterState.fallen && h.state != HockeyMan.CharacterState.injured)
                    {
                        if (h.team == HockeyMan.Team.away)
                            h.state = HockeyMan.CharacterState.celebrating;
                        else
                            h.state = HockeyMan.CharacterState.angry;

                        if (h.team == HockeyMan.Team.referee)
                            h.state = HockeyMan.CharacterState.celebrating;
                    }
                }
            }

            // A goal in period 4: in a single-player game the achievement is set and stored if the
            // human's side now leads. Then the game ends, which replaces the playingGoal state set
            // above.
            if (period == 4)
            {
                if (MenuManager.isSinglePlayerGame())
                {
                    if (MenuManager.whichTeamIsSinglePlayerOn())//true is home
                    {
                        if (homeGoals > awayGoals)
                        {
                            Steamworks.SteamUserStats.SetAchievement("OVERTIME");
                            Steamworks.SteamUserStats.StoreStats();
                        }
                    }
                    else//false is away
                    {
                        if (awayGoals > homeGoals)
                        {
                            Steamworks.SteamUserStats.SetAchievement("OVERTIME");
                            Steamworks.SteamUserStats.StoreStats();
                        }
                    }
                }

                triggerEndOfGame();
            }

            // Runs for every goal, including one that ends the game.
            SpectatorManager.makeSpectatorsCelebrate();
        }

        public static void triggerBrawl(Vector2 location)
        {
            // Counts injured men per side; non-home men, referee team included, count as away. A
            // brawl only starts while both sides have fewer than 3 injured. The spectators
            // celebrate either way.
            int numOfHomeInjured = 0;
            int numOfAwayInjured = 0;

            foreach (HockeyMan h in GameManager.hockeyPlayerList)
            {
                if (h.state == HockeyMan.CharacterState.injured)
                {
                    if (h.team == HockeyMan.Team.home)
                    {
                        numOfHomeInjured++;
                    }
                    else
                    {
                        numOfAwayInjured++;
                    }
                }
            }

            if (numOfAwayInjured < 3 && numOfHomeInjured < 3)
            {
                // Fight music starts and play switches to playingFighting, where update tracks the
                // fight spot and the knock-down counts.
                MusicManager.triggerFightMusic();

                currentGameState = GameManager.gameState.playingFighting;

                // The puck is knocked loose and made to collide with everything, and its cool-down
                // is cleared.
                PhysicsManager.puckList[0].state = Puck.puckState.loose;
                PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                PhysicsManager.puckList[0].coolDownTimer = 0;

                // The starting point of the fightLocation blend in update.
                fightStartLocation = location;

                Game1.refWhistle.Play(0.5f * MenuManager.sfxVolume, 0f, 0f);

                HockeyMan h;
                // Every man drops the puck, stops shooting and checking, and loses his waypoints
                // and aggro. Uninjured men return to skating. A stick particle is added at each
                // man's display position; these are cleared when the fight is decided.
                foreach (HockeyMan hm in hockeyPlayerList)
                {
                    h = hm;

                    if (h.state != HockeyMan.CharacterState.injured)
                        h.state = HockeyMan.CharacterState.skating;

                    h.hasPuck = false;
                    h.wayPoints.Clear();

                    h.shooting = false;

                    h.checkCounter = 0;
                    h.checkTimer = 0f;

                    h.aggroTimer = 0f;
                    h.aggroMode = false;

                    ParticleManager.addStick(ConvertUnits.ToDisplayUnits(h.body.Position));
                }
            }

            SpectatorManager.makeSpectatorsCelebrate();
        }

        public static void triggerWarmUp()
        {
            // Puts the warm-up script back at step 0 and time 0.
            currentGameState = GameManager.gameState.warmUp;

            warmUpCounter = 0;

            warmUpTimer = 0f;

            //POSITION EVERYONE OUTSIDE THE RINK
            foreach (HockeyMan h in hockeyPlayerList)
            {
                if (h.playerSize != HockeyMan.CharacterSize.Goalie)
                {
                    // Non-goalies are hidden at (-5000, -5000) with collisions off, tinted black,
                    // waypoints and aggro cleared, velocity zeroed and fadeTimer at 0. The warm-up
                    // script places them at the entrance one by one. Goalies keep their positions.
                    h.TintColor = Color.Black;
                    h.body.CollidesWith = Category.None;
                    h.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -5000));
                    h.worldLocation = new Vector2(-5000, -5000);
                    h.wayPoints.Clear();
                    h.aggroMode = false;
                    h.aggroTimer = 0f;
                    h.body.LinearVelocity = Vector2.Zero;

                    h.fadeTimer = 0f;
                }
            }
        }

        //Ends the period, repositions the teams and brings in the zamboni
        public static void triggerIntermission()
        {
            // Ends a period: whistle, lights down, intermission state and music, the next period
            // and a fresh clock.
            Game1.refWhistle.Play(0.6f * MenuManager.sfxVolume, 0f, 0f);

            makeItDark();

            currentGameState = GameManager.gameState.intermission;
            MusicManager.startIntermissionMusic();
            period += 1;
            // The next period's clock in seconds: 60 × MenuManager.periodLength, for example 180
            // for a length of 3.
            periodTime = 60 * MenuManager.periodLength;

            intermissionTimer = 0f;
            // Shows scoreboard frame period - 1 if that frame exists, for example frame 1 for
            // period 2.
            if (period <= Overlay.ScoreBoard.frames.Count)
            {
                Overlay.ScoreBoard.Frame = period - 1;
            }
            // The game ends when it enters period 4 with the score not tied, or when it reaches
            // period 5. triggerEndOfGame sets endOfGame, which skips the repositioning and Zamboni
            // steps below.
            if (period == 4)
            {
                if (homeGoals != awayGoals)
                {
                    triggerEndOfGame();
                }
            }
            else if (period == 5)
            {
                triggerEndOfGame();
            }

            if (currentGameState != GameManager.gameState.endOfGame)
            {
                // Sides swap in periods 2 and 4. Goalie 4 moves to GoalieCenterPositionAway and
                // goalie 5 to GoalieCenterPositionHome, home skaters 0–3 take the right-side spots
                // and away skaters 6–9 the left. Periods 1 and 3 use the opposite.
                if (period == 2 || period == 4)
                {
                    //initialize the Goalies
                    hockeyPlayerList[4].body.Position = ConvertUnits.ToSimUnits(GoalieCenterPositionAway);
                    ((Goalie)hockeyPlayerList[4]).centerPosition = GoalieCenterPositionAway;
                    hockeyPlayerList[5].body.Position = ConvertUnits.ToSimUnits(GoalieCenterPositionHome);
                    ((Goalie)hockeyPlayerList[5]).centerPosition = GoalieCenterPositionHome;

                    // Skater k of each team takes element k of a face-off list: 0 center, 1
                    // defense, 2 and 3 wingers.
                    hockeyPlayerList[0].startingPosition = FaceOffPositionsRight1[0];
                    hockeyPlayerList[1].startingPosition = FaceOffPositionsRight1[1];
                    hockeyPlayerList[2].startingPosition = FaceOffPositionsRight1[2];
                    hockeyPlayerList[3].startingPosition = FaceOffPositionsRight1[3];

                    hockeyPlayerList[6].startingPosition = FaceOffPositionsLeft1[0];
                    hockeyPlayerList[7].startingPosition = FaceOffPositionsLeft1[1];
                    hockeyPlayerList[8].startingPosition = FaceOffPositionsLeft1[2];
                    hockeyPlayerList[9].startingPosition = FaceOffPositionsLeft1[3];

                    // Challenge 1 places men 11–14 100 units beyond the away spots, which are on
                    // the left in these periods. The first lands at Left1[0] - (100, 0) = (980,
                    // 460).
                    if (ChallengeMode1_Enabled)
                    {
                        hockeyPlayerList[11].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-100, 0);
                        hockeyPlayerList[12].startingPosition = FaceOffPositionsLeft1[1] + new Vector2(-100, 0);
                        hockeyPlayerList[13].startingPosition = FaceOffPositionsLeft1[2] + new Vector2(-100, 0);
                        hockeyPlayerList[14].startingPosition = FaceOffPositionsLeft1[3] + new Vector2(-100, 0);
                    }
                    // Challenge 3 fills slots 11–26. Men 11–14 go 100 beyond the home spots, and
                    // 15–18 further out, offset +400 from the center spot, +200 from each winger
                    // spot and +500 from the center spot. Men 19–22 and 23–26 repeat this on the
                    // away side. With the default spots, man 15 starts at (1168 + 400, 460) =
                    // (1568, 460).
                    if (ChallengeMode3_Enabled)
                    {
                        hockeyPlayerList[11].startingPosition = FaceOffPositionsRight1[0] + new Vector2(100, 0);
                        hockeyPlayerList[12].startingPosition = FaceOffPositionsRight1[1] + new Vector2(100, 0);
                        hockeyPlayerList[13].startingPosition = FaceOffPositionsRight1[2] + new Vector2(100, 0);
                        hockeyPlayerList[14].startingPosition = FaceOffPositionsRight1[3] + new Vector2(100, 0);

                        hockeyPlayerList[15].startingPosition = FaceOffPositionsRight1[0] + new Vector2(400, 0);
                        hockeyPlayerList[16].startingPosition = FaceOffPositionsRight1[2] + new Vector2(200, 0);
                        hockeyPlayerList[17].startingPosition = FaceOffPositionsRight1[3] + new Vector2(200, 0);
                        hockeyPlayerList[18].startingPosition = FaceOffPositionsRight1[0] + new Vector2(500, 0);

                        hockeyPlayerList[19].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-100, 0);
                        hockeyPlayerList[20].startingPosition = FaceOffPositionsLeft1[1] + new Vector2(-100, 0);
                        hockeyPlayerList[21].startingPosition = FaceOffPositionsLeft1[2] + new Vector2(-100, 0);
                        hockeyPlayerList[22].startingPosition = FaceOffPositionsLeft1[3] + new Vector2(-100, 0);

                        hockeyPlayerList[23].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-400, 0);
                        hockeyPlayerList[24].startingPosition = FaceOffPositionsLeft1[2] + new Vector2(-200, 0);
                        hockeyPlayerList[25].startingPosition = FaceOffPositionsLeft1[3] + new Vector2(-200, 0);
                        hockeyPlayerList[26].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-500, 0);
                    }
                }
                else
                {
                    //initialize the Goalies
                    hockeyPlayerList[4].body.Position = ConvertUnits.ToSimUnits(GoalieCenterPositionHome);
                    ((Goalie)hockeyPlayerList[4]).centerPosition = GoalieCenterPositionHome;
                    hockeyPlayerList[5].body.Position = ConvertUnits.ToSimUnits(GoalieCenterPositionAway);
                    ((Goalie)hockeyPlayerList[5]).centerPosition = GoalieCenterPositionAway;

                    // Periods 1 and 3: home skaters on the left spots, away on the right, and the
                    // challenge men mirrored the same way. Challenge 1's man 11 starts at
                    // Right1[0] + (100, 0) = (1268, 460).
                    hockeyPlayerList[0].startingPosition = FaceOffPositionsLeft1[0];
                    hockeyPlayerList[1].startingPosition = FaceOffPositionsLeft1[1];
                    hockeyPlayerList[2].startingPosition = FaceOffPositionsLeft1[2];
                    hockeyPlayerList[3].startingPosition = FaceOffPositionsLeft1[3];

                    hockeyPlayerList[6].startingPosition = FaceOffPositionsRight1[0];
                    hockeyPlayerList[7].startingPosition = FaceOffPositionsRight1[1];
                    hockeyPlayerList[8].startingPosition = FaceOffPositionsRight1[2];
                    hockeyPlayerList[9].startingPosition = FaceOffPositionsRight1[3];

                    if (ChallengeMode1_Enabled)
                    {
                        hockeyPlayerList[11].startingPosition = FaceOffPositionsRight1[0] + new Vector2(100, 0);
                        hockeyPlayerList[12].startingPosition = FaceOffPositionsRight1[1] + new Vector2(100, 0);
                        hockeyPlayerList[13].startingPosition = FaceOffPositionsRight1[2] + new Vector2(100, 0);
                        hockeyPlayerList[14].startingPosition = FaceOffPositionsRight1[3] + new Vector2(100, 0);
                    }

                    if (ChallengeMode3_Enabled)
                    {
                        hockeyPlayerList[11].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-100, 0);
                        hockeyPlayerList[12].startingPosition = FaceOffPositionsLeft1[1] + new Vector2(-100, 0);
                        hockeyPlayerList[13].startingPosition = FaceOffPositionsLeft1[2] + new Vector2(-100, 0);
                        hockeyPlayerList[14].startingPosition = FaceOffPositionsLeft1[3] + new Vector2(-100, 0);

                        hockeyPlayerList[15].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-400, 0);
                        hockeyPlayerList[16].startingPosition = FaceOffPositionsLeft1[2] + new Vector2(-200, 0);
                        hockeyPlayerList[17].startingPosition = FaceOffPositionsLeft1[3] + new Vector2(-200, 0);
                        hockeyPlayerList[18].startingPosition = FaceOffPositionsLeft1[0] + new Vector2(-500, 0);

                        hockeyPlayerList[19].startingPosition = FaceOffPositionsRight1[0] + new Vector2(100, 0);
                        hockeyPlayerList[20].startingPosition = FaceOffPositionsRight1[1] + new Vector2(100, 0);
                        hockeyPlayerList[21].startingPosition = FaceOffPositionsRight1[2] + new Vector2(100, 0);
                        hockeyPlayerList[22].startingPosition = FaceOffPositionsRight1[3] + new Vector2(100, 0);

                        hockeyPlayerList[23].startingPosition = FaceOffPositionsRight1[0] + new Vector2(400, 0);
                        hockeyPlayerList[24].startingPosition = FaceOffPositionsRight1[2] + new Vector2(200, 0);
                        hockeyPlayerList[25].startingPosition = FaceOffPositionsRight1[3] + new Vector2(200, 0);
                        hockeyPlayerList[26].startingPosition = FaceOffPositionsRight1[0] + new Vector2(500, 0);
                    }
                }
            }

            //Empty all player properties
            foreach (HockeyMan h in hockeyPlayerList)
            {
                // Every man loses the puck and any skid, acceleration or shot charge, even when
                // the game has just ended. Injured men keep their state.
                h.hasPuck = false;

                if (h.state != HockeyMan.CharacterState.injured)
                    h.state = HockeyMan.CharacterState.skating;
                h.isSkidding = false;
                h.isAccelerating = false;
                h.isCharging = false;
                h.shotCharge = 0f;
            }

            //ADJUST PUCK
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            // The puck is freed, collides with everything again and has its cool-down cleared.
            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
            PhysicsManager.puckList[0].coolDownTimer = 0f;

            // The top wall stops colliding for the break, while the exit waypoints lead skaters
            // above the rink. The end of the intermission in update makes it solid again.
            Rink.topWall2.CollidesWith = Category.None;

            if (currentGameState != GameManager.gameState.endOfGame)
            {
                // Only a game that continues gets a Zamboni and exit routes for the skaters.
                spawnZambonis();
                setExitWaypoints();
            }
        }

        public static void triggerFaceOff(bool doClearWayPoints)
        {
            // Starts the walk to a face-off: whistle, lights fading up, gate shut, every uninjured
            // man routed to his startingPosition, the puck hidden and parked near the center, and
            // state movingIntoPosition.
            Game1.refWhistle.Play(0.6f * MenuManager.sfxVolume, 0f, 0f);

            letThereBeLight();

            Rink.gateClosed = true;

            foreach (HockeyMan h in hockeyPlayerList)
            {
                // With doClearWayPoints false, queued waypoints stay and the startingPosition
                // waypoint is appended after them, so those men finish their old route first.
                // Every call in this class passes true.
                if (doClearWayPoints)
                {
                    h.wayPoints.Clear();
                    h.aggroMode = false;
                    h.aggroTimer = 0f;
                }

                if (h.state != HockeyMan.CharacterState.injured)
                    h.state = HockeyMan.CharacterState.skating;

                h.isShotCooldown = false;
                h.shooting = false;
                h.ShotCooldownTimer = 0f;
                if (h.state != HockeyMan.CharacterState.injured)
                    h.currentFrame = 0;
                // Uninjured men get collisions off so they pass through each other on the way.
                // movingIntoPosition turns collisions back on once all have arrived. Injured men
                // get no waypoint and keep their collisions.
                if (h.state != HockeyMan.CharacterState.injured)
                {
                    h.wayPoints.Add(new WayPoint(h.startingPosition, true, WayPoint.Target.none));
                    h.body.CollidesWith = Category.None;
                }
            }

            PhysicsManager.puckList[0].idleTimer = 0f;
            currentGameState = GameManager.gameState.movingIntoPosition;
            PhysicsManager.puckList[0].doDraw = false;
            // The puck is parked at (1122, 457) with zero velocity. playingFaceOff shows it once
            // the drop lands.
            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));//reset puck position
            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
            // Zeroing the delay timer and the sprite velocity makes the next drop wait the full
            // puckDropDelayTime.
            puckDropDelayTimer = 0f;

            puckDropSprite.velocity = Vector2.Zero;

            MusicManager.checkForNextTrack();
        }

        //End of game sequence
        public static void triggerEndOfGame()
        {
            // Ends the match: endOfGame state, lights down, challenge achievements, confetti,
            // victory music, every man reset, and the winners sent to the middle of the view.
            currentGameState = GameManager.gameState.endOfGame;
            makeItDark();

            // Each enabled challenge mode is checked separately, and only a home lead earns its
            // achievement. The achievement is stored at once, then SpecialOptions.scanForUnlocks
            // runs.
            if (ChallengeMode1_Enabled)
            {
                if (homeGoals > awayGoals)
                {
                    Steamworks.SteamUserStats.SetAchievement("CHALLENGE_1");
                    Steamworks.SteamUserStats.StoreStats();
                    SpecialOptions.scanForUnlocks();
                }
            }

            if (ChallengeMode2_Enabled)
            {
                if (homeGoals > awayGoals)
                {
                    Steamworks.SteamUserStats.SetAchievement("CHALLENGE_2");
                    Steamworks.SteamUserStats.StoreStats();
                    SpecialOptions.scanForUnlocks();
                }
            }

            if (ChallengeMode3_Enabled)
            {
                if (homeGoals > awayGoals)
                {
                    Steamworks.SteamUserStats.SetAchievement("CHALLENGE_3");
                    Steamworks.SteamUserStats.StoreStats();
                    SpecialOptions.scanForUnlocks();
                }
            }

            if (ChallengeMode4_Enabled)
            {
                if (homeGoals > awayGoals)
                {
                    Steamworks.SteamUserStats.SetAchievement("CHALLENGE_4");
                    Steamworks.SteamUserStats.StoreStats();
                    SpecialOptions.scanForUnlocks();
                }
            }

            if (ChallengeMode5_Enabled)
            {
                if (homeGoals > awayGoals)
                {
                    Steamworks.SteamUserStats.SetAchievement("CHALLENGE_5");
                    Steamworks.SteamUserStats.StoreStats();
                    SpecialOptions.scanForUnlocks();
                }
            }

            // Four bursts of 200 from 50 units beyond the left and right edges of the view, at its
            // mid height and 200 below that.
            ParticleManager.addConfetti(Camera.Position + new Vector2(-50, Camera.ViewPortHeight / 2), 200, true);
            ParticleManager.addConfetti(Camera.Position + new Vector2(-50, Camera.ViewPortHeight / 2 + 200), 200, true);

            ParticleManager.addConfetti(Camera.Position + new Vector2(Camera.ViewPortWidth + 50, Camera.ViewPortHeight / 2), 200, false);
            ParticleManager.addConfetti(Camera.Position + new Vector2(Camera.ViewPortWidth + 50, Camera.ViewPortHeight / 2 + 200), 200, false);

            MusicManager.triggerVictoryMusic();

            // Everyone stops: waypoints cleared, shooting reset, animation frame 0, puck released.
            // Uninjured men return to skating.
            foreach (HockeyMan h in hockeyPlayerList)
            {
                h.wayPoints.Clear();

                if (h.state != HockeyMan.CharacterState.injured)
                    h.state = HockeyMan.CharacterState.skating;

                h.isShotCooldown = false;
                h.shooting = false;
                h.ShotCooldownTimer = 0f;
                h.currentFrame = 0;
                h.hasPuck = false;
            }

            // The puck is released and its idle timer cleared.
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            PhysicsManager.puckList[0].idleTimer = 0f;

            // The winners and any referee-team man get one waypoint to the world point under the
            // screen center. With a tied score nobody moves.
            if (homeGoals > awayGoals)
            {
                foreach (HockeyMan h in hockeyPlayerList)
                {
                    if (h.team == HockeyMan.Team.home || h.team == HockeyMan.Team.referee)
                        h.wayPoints.Add(new WayPoint(Camera.Position + Camera.ScreenCenter, false, WayPoint.Target.none));
                }
            }

            if (awayGoals > homeGoals)
            {
                foreach (HockeyMan h in hockeyPlayerList)
                {
                    if (h.team == HockeyMan.Team.away || h.team == HockeyMan.Team.referee)
                        h.wayPoints.Add(new WayPoint(Camera.Position + Camera.ScreenCenter, false, WayPoint.Target.none));
                }
            }

            SpectatorManager.makeSpectatorsCelebrate();

            // StoryManager.MatchWon is only ever set true here, and only for a home win. This
            // class never sets it false.
            if (homeGoals > awayGoals)
                StoryManager.MatchWon = true;
        }

        //Rink logic only uses this to skip inro Crowd aniimation
        public static void skipIntro()
        {
            // Acts only between 1 s and 19 s of warm-up and does nothing outside that window. It
            // jumps the timer to 19 s so the face-off starts about one second later, and sets the
            // counter to 10 so man 10's last two steps run in the next update.
            if (warmUpTimer < 19f && warmUpTimer > 1f)
            {
                //If still in warmUp sequence, then just go and exit rink
                if (warmUpTimer < 10f)
                {
                    // Before 10 s some men have not entered yet. Stun and fall sounds play, the
                    // lights start coming up, and 10 smoke clouds appear within 70 units either
                    // side of the entrance and up to 99 below it.
                    Game1.stunned.Play(0.5f * MenuManager.sfxVolume, 0f, 0f);
                    Game1.stunned.Play(0.5f * MenuManager.sfxVolume, -0.9f, 0f);

                    Game1.fallen.Play(0.5f * MenuManager.sfxVolume, 0f, 0f);

                    letThereBeLight();

                    for (int i = 0; i < 10; i++)
                    {
                        ParticleManager.addSmokeCloud(rinkEntranceSpawnLocation + new Vector2(rand.Next(-70, 71), rand.Next(0, 100)), Vector2.Zero);
                    }
                }

                warmUpTimer = 19f;
                warmUpCounter = 10;

                Vector2 force;

                foreach (HockeyMan h in hockeyPlayerList)
                {
                    if (h.playerSize != HockeyMan.CharacterSize.Goalie)
                    {
                        // A non-goalie at or above y = 25 (entrance y -75 plus 100), which
                        // includes men still parked at (-5000, -5000), is dropped near the
                        // entrance and knocked down. So is one at least 1000 units away from it.
                        // Men already further into the rink are left alone.
                        if (ConvertUnits.ToDisplayUnits(h.body.Position).Y <= rinkEntranceSpawnLocation.Y + 100)
                        {
                            h.TintColor = Color.Azure;

                            // The landing spot is the entrance plus an x from -30 to 29 and a y
                            // from 0 to 49.
                            h.body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation + new Vector2(0, 0) + new Vector2(rand.Next(-30, 30), rand.Next(0, 50)));
                            h.state = HockeyMan.CharacterState.fallen;
                            // The knock-back direction has x from -5 to 5 and y from 3 to 19. y is
                            // never 0, so the zero check always passes, and the force is
                            // normalized and scaled by 200 to 899. For example, (4, 3) normalizes
                            // to (0.8, 0.6), and × 500 gives (400, 300).
                            force = new Vector2(rand.Next(-5, 6), rand.Next(3, 20));
                            if (force != Vector2.Zero)
                            {
                                force.Normalize();
                                force *= rand.Next(200, 900);
                            }
                            h.body.ApplyForce(force);
                        }
                        else if (Vector2.Distance(rinkEntranceSpawnLocation, ConvertUnits.ToDisplayUnits(h.body.Position)) >= 1000)
                        {
                            // The same drop and knock-down as above, for men far from the
                            // entrance.
                            h.TintColor = Color.Azure;

                            h.body.Position = ConvertUnits.ToSimUnits(rinkEntranceSpawnLocation + new Vector2(0, 0) + new Vector2(rand.Next(-30, 30), rand.Next(0, 50)));
                            h.state = HockeyMan.CharacterState.fallen;
                            force = new Vector2(rand.Next(-5, 6), rand.Next(3, 20));
                            if (force != Vector2.Zero)
                            {
                                force.Normalize();
                                force *= rand.Next(200, 900);
                            }
                            h.body.ApplyForce(force);
                        }
                    }
                }
            }
        }

        public static void spawnZambonis()
        {
            // Opens the gate and adds one Zamboni at (1120, -500), above the rink, facing right.
            Rink.gateClosed = false;

            Zamboni newZamboni = new Zamboni(new Vector2(1120, -500));
            Zambonis.Add(newZamboni);
            newZamboni.direction = Zamboni.Direction.right;

            // Random animation offset of rand.Next(1, 100) / 100 × 0.1, which is 0.001 to 0.099 s.
            // A roll of 37 gives 0.037.
            newZamboni.timeForCurrentFrame = (rand.Next(1, 100) / (float)100 * 0.1f);

            // Gives it its first waypoint. The intermission branch of update then steps it every
            // frame.
            newZamboni.generateNewWayPoint();
        }

        //Remove when this intermission sequence is over
        public static void removeZambonis()
        {
            foreach (Zamboni z in Zambonis)
            {
                // Disposes each Zamboni's physics body before the list is emptied. A later call
                // finds the list empty and only shuts the gate again.
                z.body.Dispose();
            }
            //bool adjust the gate
            Rink.gateClosed = true;

            Zambonis.Clear();
        }

        //Generate new wayPoints to move all dudes out of the Rink
        public static void setExitWaypoints()
        {
            foreach (HockeyMan h in hockeyPlayerList)
            {
                // Each skater-size man gets three waypoints: a random point in the upper middle (x
                // 1115–1125, y 100–399), then (1120, 0) at the top edge, then (1120, -200) above
                // it. Crossing y = -100 gets him parked by the intermission update.
                if (h.playerSize == HockeyMan.CharacterSize.Skinny || h.playerSize == HockeyMan.CharacterSize.Normal || h.playerSize == HockeyMan.CharacterSize.Fat)
                {
                    h.wayPoints.Clear();
                    h.aggroMode = false;
                    h.aggroTimer = 0f;
                    h.wayPoints.Add(new WayPoint(new Vector2(1120 + rand.Next(-5, 6), 100 + rand.Next(0, 300)), false, WayPoint.Target.none));
                    h.wayPoints.Add(new WayPoint(new Vector2(1120, 0f), false, WayPoint.Target.none));
                    h.wayPoints.Add(new WayPoint(new Vector2(1120, -200), false, WayPoint.Target.none));
                }
            }
        }

        //Speeds up intermission
        public static void skipIntermission()
        {
            // Does nothing during the first 5 s. After that the Zambonis are removed and the timer
            // is set to intermissionTime, so the next intermission update reaches its end step and
            // starts the face-off. The lights begin fading up now.
            if (intermissionTimer >= 5.0f)
            {
                removeZambonis(); //Becasue at this point they are leaving the screen
                intermissionTimer = intermissionTime;
                letThereBeLight();
            }
        }

        //Calculationsbefore resetting states from a game
        public static void CleanUpGame()
        {
            // Only games against the computer update single-player stats. The human side is read
            // from playerList[0], so at least one Player must exist.
            if (isGameVsCPU())
            {
                bool win = false;
                bool isHome = true;
                int score = homeGoals;
                if (playerList[0].playerTeam == Player.team.away)
                {
                    isHome = false;
                    score = awayGoals;
                }
                if (isHome)
                {
                    if (homeGoals > awayGoals)
                        win = true;
                }
                else
                {
                    if (awayGoals > homeGoals)
                        win = true;
                }
                int diff = 0;
                // The margin is only reported for a win: 5–2 gives 3, while a loss or tie reports
                // 0.
                if (win)
                    diff = Math.Abs(homeGoals - awayGoals);

                // Receives the win flag, the margin, and the violence rating, which is computed
                // and stored in StatsManager by this call.
                SteamStats.incrementStats_SinglePlayer(win, diff, calculateViolenceRating());
            }

            //Ensure the zoom level is reset
            Camera.ResolutionZoom = ViewManager.currentResolution.menuZoom;

            // The leaderboard upload runs after every game, whether or not it was against the
            // computer.
            Leaderboards.uploadLeaderBoardScores();
        }

        //Violence rating from checks, falls and fight wins per period minute
        public static int calculateViolenceRating()
        {
            int violence = 0;

            // Checks plus falls for both teams, plus 25 per fight won by either side, divided by
            // MenuManager.periodLength and truncated. For example, 30 checks, 10 falls and 2
            // fights give 30 + 10 + 50 = 90; with a period length of 4 that is 22.5, stored and
            // returned as 22.
            violence = (int)(((float)(StatsManager.homeChecks + StatsManager.awayChecks + StatsManager.homeFalls + StatsManager.awayFalls + ((StatsManager.awayFightWins + StatsManager.homeFightWins) * 25)) / (float)(MenuManager.periodLength)));

            StatsManager.violenceRating = violence;

            return violence;
        }

        //True if one of the teams has no human player
        public static bool isGameVsCPU()
        {
            // Looks for a Player on each team. Returns true when either side has none, including
            // an empty playerList, and false only when both teams have a Player.
            bool away = false;
            bool home = false;

            foreach (Player p in playerList)
            {
                if (p.playerTeam == Player.team.home)
                    home = true;
                if (p.playerTeam == Player.team.away)
                    away = true;
            }

            if (!away || !home)
                return true;
            else
                return false;
        }

        //Angle and vector conversions
        public static Vector2 AngleToVector(float angle)
        {
            // Unit vector for an angle in radians measured from +X. 0 gives (1, 0) and π/2 gives
            // (0, 1), which points down the screen because y grows downward.
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        public static float VectorToAngle(Vector2 vector)
        {
            // The inverse of AngleToVector, via Atan2. Results lie from -π to π, so (0, -1) gives
            // -π/2. The vector's length does not matter, and (0, 0) gives 0.
            return (float)Math.Atan2(vector.Y, vector.X);
        }

        /// <summary>
        /// The way the face-off sent the puck. none means the landing applies no force and counts
        /// no face-off win.
        /// </summary>
        public enum PuckDirection
        {
            none,
            left,
            right
        }
    }
}
