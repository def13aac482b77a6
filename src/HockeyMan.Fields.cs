/*
 * Defines the per-player state for a hockey character: position and motion vectors, sprite
 * animation frame lists, and timers and thresholds for shooting, checking, punching, face-offs,
 * injuries, riot behaviour and AI decisions. The constructor fills every animation list with
 * 25-by-25 rectangles on the texture. It picks the injury and fight win/loss frames and timings by
 * playerSize, then creates the looping charge sounds and can create a circular Farseer body. It
 * also registers the player in shared GameManager state by bumping a team counter and adding
 * itself to the draw list. Each player gets a Random seeded from its index, which staggers its
 * starting idle timer and animation frame.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    public partial class HockeyMan
    {
        // GameObject BEGIN

        public Vector2 worldLocation = Vector2.Zero;
        /// <summary>
        /// Starts at zero but is overwritten from the constructor argument; the constructor must
        /// write this.velocity because the parameter has the same name.
        /// </summary>
        public Vector2 velocity = Vector2.Zero;
        public Vector2 oldLocation = Vector2.Zero;
        public Vector2 moveToLocation = Vector2.Zero;

        /// <summary>
        /// The constructor puts the caller's frame at index 0 and then appends one fixed cell
        /// through AddFrame, so this list holds two entries after construction.
        /// </summary>
        public List<Rectangle> frames = new List<Rectangle>();
        /// <summary>
        /// This is the only animation list whose first entry comes from the constructor argument;
        /// its other two cells are fixed, and its last cell (125, 0) is also used by AnimationIdle.
        /// </summary>
        public List<Rectangle> AnimationSkatingSide = new List<Rectangle>();
        /// <summary>
        /// Kept separate from the general frameTime below (0.15), so the skating lists can run on a
        /// shorter per-frame time than the default.
        /// </summary>
        public float FrameTimeSkating = 0.13f;  // was 0.1
        
        public List<Rectangle> AnimationSkatingUp = new List<Rectangle>();
        public List<Rectangle> AnimationSkatingDown = new List<Rectangle>();
        public List<Rectangle> AnimationSkatingFast = new List<Rectangle>();
        public List<Rectangle> AnimationCelebration = new List<Rectangle>();
        public List<Rectangle> AnimationMad = new List<Rectangle>();
        public List<Rectangle> AnimationChecking = new List<Rectangle>();
        public List<Rectangle> AnimationFallen = new List<Rectangle>();
        public List<Rectangle> AnimationSkatingFightingSide = new List<Rectangle>();
        public List<Rectangle> AnimationSkatingFightingUp = new List<Rectangle>();
        public List<Rectangle> AnimationSkatingFightingDown = new List<Rectangle>();
        public List<Rectangle> AnimationSkiddingFighting = new List<Rectangle>();
        public List<Rectangle> AnimationIdleFighting = new List<Rectangle>();
        public List<Rectangle> AnimationPunch = new List<Rectangle>();
        public List<Rectangle> AnimationFallenFighting = new List<Rectangle>();
        public List<Rectangle> AnimationStunnedFighting = new List<Rectangle>();
        public List<Rectangle> AnimationInjury = new List<Rectangle>();
        public List<Rectangle> AnimationFightWin = new List<Rectangle>();
        public List<Rectangle> AnimationFightLoss = new List<Rectangle>();
        /// <summary>
        /// AnimationRing through AnimationRing4 each get four cells in one row at x = 0, 25, 50,
        /// 75, on rows y = 25, 275, 300 and 325; AnimationRing5 uses x = 200 to 275 on row y = 200.
        /// </summary>
        public List<Rectangle> AnimationRing = new List<Rectangle>();
        public List<Rectangle> AnimationRing2 = new List<Rectangle>();
        public List<Rectangle> AnimationRing3 = new List<Rectangle>();
        public List<Rectangle> AnimationRing4 = new List<Rectangle>();
        public List<Rectangle> AnimationRing5 = new List<Rectangle>();
        /// <summary>
        /// Filled with six entries whose index 0 is a zero-sized rectangle, so only indexes 1 to 5
        /// point at real cells.
        /// </summary>
        public List<Rectangle> AnimationCharge = new List<Rectangle>();
        /// <summary>
        /// Built like AnimationCharge: index 0 is empty and indexes 1 to 5 run along row y = 425.
        /// </summary>
        public List<Rectangle> AnimationRiotHealth = new List<Rectangle>();
        public List<Rectangle> AnimationIdle = new List<Rectangle>();
        public List<Rectangle> AnimationFaceOff = new List<Rectangle>();

        public List<Rectangle> AnimationRiotAngry = new List<Rectangle>();    
        public List<Rectangle> AnimationStunned = new List<Rectangle>();
        public List<Rectangle> AnimationFighting = new List<Rectangle>();
        public List<Rectangle> AnimationSkidding = new List<Rectangle>();

        /// <summary>
        /// Starts false; nothing in the constructor changes it.
        /// </summary>
        public bool riotMode = false;

        public List<Vector2> passCandidates = new List<Vector2>();
        public List<float> passCandidatesDistances = new List<float>();

        /// <summary>
        /// Points at the same cell (50, 0) that opens AnimationSkatingDown.
        /// </summary>
        public Rectangle shadow = new Rectangle(50, 0, 25, 25);

        		
		// accessibility / controllers.
		public Vector2 thumbStick = new Vector2(0.0f,0.0f);

		// Ring Out Animation Values.
		public float ringFrameTime = 0.1f;    
		/// <summary>
		/// Both start at zero; ringFrameTime above holds the per-frame duration that goes with
		/// them.
		/// </summary>
		public float ringTimer = 0.0f;
		public int ringFrame = 0;

        public int controllerIndex = 0; // the default.

        // shake offset
		public Vector2 shakeOffset = new Vector2(0f, 0f);
		public Vector2 trailVector = new Vector2(0f, 0f);

        public Vector2 bodyOffset = new Vector2(14, 38);

        /// <summary>
        /// Built by a field initializer, which C# runs before the constructor body, so Game1.Assets
        /// must already be loaded when any HockeyMan is created; its scale of 1 is raised to 4 at
        /// the end of the constructor.
        /// </summary>
        public Sprite puckSprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
        
        /// <summary>
        /// Defaults to the mouse; it is kept separate from controllerIndex and playerIndex, and
        /// playerIndex is set from the constructor's index argument.
        /// </summary>
        public ControllerState controllerState = ControllerState.mouse;  // Player 0 is a mouse node

        public int playerIndex = 0;

        public List<Rectangle> AnimationShooting = new List<Rectangle>();

        public CharacterSize playerSize = CharacterSize.Normal;

		/// <summary>
		/// Every player starts out skating, whatever the constructor arguments are.
		/// </summary>
		public CharacterState state = CharacterState.skating;
		public bool isControlled = false;
		/// <summary>
		/// Starts at 6, while AnimationRiotHealth is filled with six entries (indexes 0 to 5).
		/// </summary>
		public int riotHealth = 6;

		// Character States
		public CharacterDirection direction = CharacterDirection.left;
		public bool hasPuck = false;
		public bool isAccelerating = false;
		public bool isCharging = false; // for the shotCharge.
		public bool isShotCooldown = false;
		/// <summary>
		/// shotTime, coolDownTime and ShotCooldownTimer are grouped with the isShotCooldown flag;
		/// the timer starts at zero and the other two hold fixed durations.
		/// </summary>
		public float shotTime = 0.12f;
		public float coolDownTime = 0.3f;
		public float ShotCooldownTimer = 0.0f;
		public bool shooting = false;
		/// <summary>
		/// Check tuning: checkingTime and checkCoolDownThreshold are durations, checkCoolDown is
		/// the running value starting at zero, and checkRange and fallenThreshold are separate
		/// limits.
		/// </summary>
		public float checkingTime = 0.2f;
		public float checkCoolDown = 0.0f;
		public float checkCoolDownThreshold = 0.08f;
		public float checkRange = 2.0f;
		public float fallenThreshold = 1.5f;
		public float fallenFrameTime = 0.1f;
		/// <summary>
		/// Punch state: punchTimer and punchCoolDownTimer start at zero, punching starts false, and
		/// punchDuration (0.2) is longer than punchCooldownTime (0.08).
		/// </summary>
		public float punchDuration = 0.2f;
		public float punchTimer = 0.0f;
		public bool punching = false;
		public float punchCoolDownTimer = 0.0f;
		public float punchCooldownTime = 0.08f;
		/// <summary>
		/// hitDuration and hitTimer go with the beenHit flag the same way the punch fields go with
		/// punching.
		/// </summary>
		public float hitDuration = 0.2f;
		public float hitTimer = 0.0f;
		public bool beenHit = false;
		/// <summary>
		/// Celebration and angry timers start at zero; their durations are 0.2 and 0.15.
		/// </summary>
		public float celebrationTime = 0.2f;
		public float celebrationTimer = 0.0f;
		public float angryTime = 0.15f;
		public float angryTimer = 0.0f;

		public float fightLossTimer = 0.0f;
		/// <summary>
		/// Both start at 0.1, but the constructor replaces them with the size-specific win and loss
		/// times declared further down.
		/// </summary>
		public float fightLossTime = 0.1f;

		public float fightWinTimer = 0.0f;
		public float fightWinTime = 0.1f;

		// Shooting - charge related
		public float shotCharge = 0.0f;
		/// <summary>
		/// Starts equal to chargeRateNormal (1.85); the constructor does not change it by size.
		/// </summary>
		public float chargeRate = 1.85f; // + weight/10
		public float chargeMomentun = 0.0f;

        // skating sounds related
		public float skateSoundTimer = 0.0f;
		/// <summary>
		/// skateSoundTimer starts at zero against this threshold, and skateSoundAlternate starts
		/// false.
		/// </summary>
		public float skateSoundThreshold = 0.3F;
		public bool skateSoundAlternate = false;

		public float idleTimer = 0.0f;
		/// <summary>
		/// The constructor randomises idleTimer into the range 0.004 to 0.4, which ends at this
		/// idleTime value, so players built together do not all start at the same idle phase.
		/// </summary>
		public float idleTime = 0.4f;

		public float injuryTimer = 0.0f;
		/// <summary>
		/// injuryDuration (30) is far longer than the per-frame injuryAnimationTime (0.05), so the
		/// injury state and its animation run on separate timers.
		/// </summary>
		public float injuryDuration = 30.0f;
		public float injuryAnimationTimer = 0.0f;
		public float injuryAnimationTime = 0.05f;

		public float faceOffTimer = 0.0f;
		/// <summary>
		/// Face-off fields: faceOffCooledDown starts true while the other timers start at zero;
		/// faceOffCoolDownThreshold starts at 0.13, which differs from each of the size values
		/// faceOffCDNormal, faceOffCDSkinny and faceOffCDFat.
		/// </summary>
		public float faceOffTime = 0.09f;
		public float faceOffCoolDownTimer = 0.0f;
		public float faceOffCoolDownThreshold = 0.13f;
		public bool  faceOffing = false;
		public bool  faceOffCooledDown = true;

		// RIOT STUFF
		public bool canGetPuck = true;
		/// <summary>
		/// Starts at 0; canGetPuck starts true and stunnedTimer starts at zero against stunnedTime
		/// (0.3).
		/// </summary>
		public int ringOverride = 0;
		public float stunnedTime = 0.3f;
		public float stunnedTimer = 0.0f;

        public bool isPass = false;
        public bool isShot = false;
        /// <summary>
        /// Starts at the origin alongside the isPass and isShot flags, which both start false.
        /// </summary>
        public Vector2 shotTarget = Vector2.Zero;

        // player controllable
        public int aimDisplacement = 0;

        public bool mousePassFound = false;
        public bool mouseShotFound = false;

        // skidding related
		public bool isSkidding = false;
		public float skidTimer = 0.0f;
		/// <summary>
		/// skidTimer starts at zero; skidTime (0.017) is the shortest duration in the class.
		/// </summary>
		public float skidTime = 0.017f;


        // TEAM
		public Team team = Team.home;

		// Controller Keys / etc
		public Vector2 aimingVector = new Vector2(0.0f, 0.0f);
		public Vector2 passAssistanceVector = new Vector2(0.0f, 0.0f);
		// Animation
		public Vector2 travelVector = new Vector2(1f, 1f);
		/// <summary>
		/// travelVector starts at (1, 1) rather than zero, while orientation starts at 0.
		/// </summary>
		public float orientation = 0.0f;
		public float frameTime = 0.15f;
		public float timeForCurrentFrame = 0.0f;
        /// <summary>
        /// Both flags start true, and timeForCurrentFrame starts at zero against frameTime.
        /// </summary>
        public bool  Animate = true;
        public bool  AnimateWhenStopped = true;

		// Velocity
		/*
		 * Velocity * MoveSpeed * DistanceMoved => Vector.
		 * Luckily multiplying a direction by a magnitude returns a vector, and adding a vector to a vector (worldLocation) returns a vector.
		 */
		public Color tintColor = Color.White;
		public float rotation = 0.0f;
		public float fireTimer = 0.0f; // time since fired.
        /// <summary>
        /// Starts false, and no code in the constructor sets it.
        /// </summary>
        public bool Expired = false;

        // DrawFlip
        public SpriteEffects effect = SpriteEffects.None;

		// Collision Info
        public bool  Collidable = true;
        /// <summary>
        /// Collidable starts true while CollisionRadius and both padding values start at 0; scale
        /// starts at 1 but is set to 4 in the constructor.
        /// </summary>
        public int   CollisionRadius = 0;
        public int   BoundingXPadding = 0;
        public float scale = 1.0f;
        public int   BoundingYPadding = 0;
        public bool  moved = false;
        public float drawLayer = 0.0f;
        public bool passingTargetFound = false;
        public Vector2 passingTargetLocation = new Vector2(0.0f, 0.0f);

		/// <summary>
		/// checkCounter and checkTimer start at zero; checkCounterResetTime (4.3) and
		/// checkCounterTriggerThreshold (7) hold the limits for them.
		/// </summary>
		public int checkCounter = 0;
		public float checkTimer = 0.0f;
		public float checkCounterResetTime = 4.3f;
		public int checkCounterTriggerThreshold = 7;

        // riot stuff
		public float fadeTimer = 0.0f;
		/// <summary>
		/// fadeTimer starts at zero against fadeTime (1.0); riotWaypointTimer starts at zero.
		/// </summary>
		public float fadeTime = 1.0f;
		public float riotWaypointTimer = 0.0f;

        // Player States
		// HockeyMan Stats
		public float maxSpeed = 1.0f;
		/// <summary>
		/// Base stats: maxSpeed and maxPower start at 1.0, accel at 5.0, accuracy at 5 and
		/// fallChance at 50; the constructor does not adjust any of them.
		/// </summary>
		public float accel = 5.0f;
		public float maxPower = 1.0f;
		public int accuracy = 5;
		public int fallChance = 50;
		public bool riotScared = false;

		// AI Stuff
		public Difficulty difficulty = Difficulty.easy;
        /// <summary>
        /// Starts false, so a new player is not AI driven until something else sets this;
        /// difficulty starts at easy.
        /// </summary>
        public bool AIEnabled = false;
        public Vector2 startingPosition = new Vector2(0, 0);

        /// <summary>
        /// Starts empty; the constructor adds no waypoints.
        /// </summary>
        public List<WayPoint> wayPoints = new List<WayPoint>();

        /// <summary>
        /// Each current value has an OLD or Old partner, and both start the same (loose, None), so
        /// the pair does not differ at the start.
        /// </summary>
        public PuckState_AI puckState_AI = PuckState_AI.loose;
        public PuckState_AI puckStateOLD_AI = PuckState_AI.loose;

        public Puck.Zone puckZone = Puck.Zone.None;
        public Puck.Zone puckZoneOld = Puck.Zone.None;

        // the cooldown so decisions aren't snap decisions
		public float zoneChangeCoolDownTimer = 0.0f;
        /// <summary>
        /// zoneChangeCoolDownTimer starts at zero against this 0.2 duration.
        /// </summary>
        public float zoneChangeCoolDownTime = 0.2f;

		public float AICheckTimer = 0.0f;
		public float AICheckCoolDown = 1.0f;
		/// <summary>
		/// AICheckTimer starts at zero against AICheckCoolDown (1.0); AICheckChance is held as an
		/// integer.
		/// </summary>
		public int AICheckChance = 50;

		public float AIPunchTimer = 0.0f;
		public float AIPunchCoolDown = 0.4f;
		/// <summary>
		/// AIPunchTimer starts at zero against AIPunchCoolDown (0.4), with AIPunchChance at 80.
		/// </summary>
		public int AIPunchChance = 80;

		public float AIFaceOffTimer = 0.0f;
		/// <summary>
		/// AIFaceOffTimer starts at zero against AIFaceOffTime (0.1).
		/// </summary>
		public float AIFaceOffTime = 0.1f;

		// Possible Line of Sight stuff
		public Vector2 LOSVectorTop = new Vector2(0.0f, 0.0f);
		/// <summary>
		/// All four start at the zero vector.
		/// </summary>
		public Vector2 LOSVectorBottom = new Vector2(0.0f, 0.0f);
		public Vector2 LOSVectorLeft = new Vector2(0.0f, 0.0f);
		public Vector2 LOSVectorRight = new Vector2(0.0f, 0.0f);

        // Shooting decisions

		// for small enemies. avg, and large
		public float shootingDistance = 750f;
		public float AIshootingTimer = 0.0f;
		/// <summary>
		/// AIshootingTimer starts at zero against AIshootingTime (0.75); shootingDistance is 750.
		/// </summary>
		public float AIshootingTime = 0.75f;

        // Decides on how long to charge the shot.
        public float AIChargeGoal = 0.0f;

        // target location final
        public Vector2 AITarget = new Vector2(0, 0);

        // One timer
        public float AIOneTimerRate = 0.0f;
        public float AIOneTimerDecayRate = 30.0f;
        /// <summary>
        /// AIOneTimerRate starts at zero while the decay rate and probability both start at 30.
        /// </summary>
        public float AIOneTimerProb = 30.0f;    // probability of an extra shot.

        // Passing Decisions
        public float AIPassTimer = 0.0f;
        public float AIPassTime = 0.8f;
        /// <summary>
        /// AIPassTimer starts at zero against AIPassTime (0.8), with AIPassProbability at 45.
        /// </summary>
        public int AIPassProbability = 45; // if they're even.

        // passing stuff
        public float passChargeDeadzone = 0.1f;    // flat passing charge threshold.

		// Sustained shooting decisions

		public int baseShotChance = 5;
		/// <summary>
		/// aggroMode starts false; aggroTimer starts at zero against aggroTime (3.0), with
		/// aggroProbability at 30 and baseShotChance at 5.
		/// </summary>
		public bool aggroMode = false;
		public float aggroTime = 3.0f;
		public float aggroTimer = 0.0f;
		public int aggroProbability = 30;

		// dealing with turnovers and opportunities.
		public float aggroChanceTime = 1.0f;
		/// <summary>
		/// aggroChanceTimer starts at zero against aggroChanceTime (1.0).
		/// </summary>
		public float aggroChanceTimer = 0.0f;

        public float recoveryAggroRadius = 200.0f;
        /// <summary>
        /// Unlike the integer chances such as aggroProbability (30), this probability is held as a
        /// fraction, 0.75.
        /// </summary>
        public float recoveryAggroProbability = 0.75f;

		// Stats / Creation Tracking

		// win loss times
		public float skinnyWinTime = 0.15f;
		/// <summary>
		/// The constructor copies exactly one of these into fightWinTime according to playerSize:
		/// 0.15 skinny, 0.2 normal, 0.12 fat.
		/// </summary>
		public float normalWinTime = 0.2f;
		public float fatWinTime = 0.12f;

		public float skinnyLossTime = 0.4f;
		/// <summary>
		/// Likewise exactly one of these goes into fightLossTime: 0.4 skinny, 0.2 normal, 0.2 fat.
		/// </summary>
		public float normalLossTime = 0.2f;
		public float fatLossTime = 0.2f;

		// body mass
		public float normalMass = 0.2513274f;
		public float skinnyMass = 0.2313274f;
		public float fatMass = 0.2713274f;

        // chances
		public float c_even = 50.0f;
		/// <summary>
		/// A ladder in steps of 10 around c_even at 50: 70, 60, 50, 40, 30 from c_plusTwo down to
		/// c_minusTwo.
		/// </summary>
		public float c_plusOne = 60.0f;
		public float c_plusTwo = 70.0f;
		public float c_minusOne = 40.0f;
		public float c_minusTwo = 30.0f;

		public float faceOffCDNormal = 0.12f;
		public float faceOffCDSkinny = 0.19f;
		public float faceOffCDFat = 0.23f;

		/// <summary>
		/// chargeRateNormal matches the starting chargeRate; fat is 1.0 higher and skinny 0.85
		/// lower.
		/// </summary>
		public float chargeRateNormal = 1.85f;
		public float chargeRateFat = 2.85f;
		public float chargeRateSkinny = 1.0f;

		// DEBUG

		public float debug1 = 0.0f;
		/// <summary>
		/// All start at zero or false; none is set in the constructor.
		/// </summary>
		public float debug2 = 0.0f;
		public float debug3 = 0.0f;
		public float debug4 = 0.0f;
		public Vector2 debug5 = Vector2.Zero;
		public bool debug6 = false;
		public float debugAngle = 0.0f;

		public bool aggroRiot = false;

		public float RiotAngryTimer = 0.0f;
		/// <summary>
		/// RiotAngryTimer starts at zero against RiotAngryTime (3 seconds); RiotAngryFrameTimer
		/// runs on its own 0.18 frame time, and aggroRiot starts false.
		/// </summary>
		public float RiotAngryTime = 3f;

		public float RiotAngryFrameTimer = 0.0f;
		public float RiotAngryFrameTime = 0.18f;



        // CONSTRUCTORS
        public HockeyMan(Vector2 spawnLocation, Texture2D texture,
         Rectangle frame, Vector2 velocity, BodyType type, int index, Team whichTeam, bool spawnBody)
        {
            // GameObject

            // StickObject
            worldLocation = spawnLocation;
            // The texture and the spawn location come straight from the arguments; spawnLocation
            // is in pixels here and is converted only when it is used for the physics body below.
            Texture = texture;
            this.velocity = velocity;

            // Sprite

            frames.Add(frame);
            // This and the caller's frame make frames a two-entry list.
            AddFrame(new Rectangle(25, 0, 25, 25));

            // Side Skating

            AnimationSkatingSide.Add(frame);
            // Together with the caller's frame this gives three side-skating cells, ending on
            // (125, 0).
            AnimationSkatingSide.Add(new Rectangle(25, 0, 25, 25));
            AnimationSkatingSide.Add(new Rectangle(125, 0, 25, 25));
            // Fighting Side Skating
            AnimationSkatingFightingSide.Add(new Rectangle(100, 150, 25, 25));
            // The first and last cells are the same (100, 150), so the three-entry cycle returns
            // to its starting pose.
            AnimationSkatingFightingSide.Add(new Rectangle(125, 150, 25, 25));
            AnimationSkatingFightingSide.Add(new Rectangle(100, 150, 25, 25));

            // Said Skating

            AnimationSkatingDown.Add(new Rectangle(50, 0, 25, 25));
            // Down skating uses cells 50, 75 and 100 on row 0; up skating below uses the same x
            // values on row 25.
            AnimationSkatingDown.Add(new Rectangle(75, 0, 25, 25));
            AnimationSkatingDown.Add(new Rectangle(100, 0, 25, 25));
            // Said Fighting Skating
            AnimationSkatingFightingDown.Add(new Rectangle(75, 175, 25, 25));
            AnimationSkatingFightingDown.Add(new Rectangle(100, 175, 25, 25));
            AnimationSkatingFightingDown.Add(new Rectangle(125, 175, 25, 25));

            // Backwards Skating

            AnimationSkatingUp.Add(new Rectangle(50, 25, 25, 25));
            AnimationSkatingUp.Add(new Rectangle(75, 25, 25, 25));
            AnimationSkatingUp.Add(new Rectangle(100, 25, 25, 25));
            // Backwards Fighting Skating
            AnimationSkatingFightingUp.Add(new Rectangle(0, 175, 25, 25));
            // The fighting variants of up and down skating share row 175: up uses x = 0 to 50 and
            // down uses x = 75 to 125.
            AnimationSkatingFightingUp.Add(new Rectangle(25, 175, 25, 25));
            AnimationSkatingFightingUp.Add(new Rectangle(50, 175, 25, 25));

            // Begin SIZE specifics... skinny will have -2 spritesheet columns and -1 rows. // fat isn't necessary to change.

            if (playerSize != CharacterSize.Skinny)
            {
                // playerSize still holds its field initializer, Normal, at this point because
                // nothing earlier in the constructor assigns it, so these two cells are added.
                AnimationCelebration.Add(new Rectangle(100, 50, 25, 25));
                AnimationCelebration.Add(new Rectangle(125, 50, 25, 25));
            }

            // Mad and shooting each get two cells, and checking gets one.
            AnimationMad.Add(new Rectangle(25, 75, 25, 25));
            AnimationMad.Add(new Rectangle(50, 75, 25, 25));
            // Shooting
            AnimationShooting.Add(new Rectangle(0, 25, 25, 25));
            AnimationShooting.Add(new Rectangle(25, 25, 25, 25));
            // Checking

            AnimationChecking.Add(new Rectangle(125, 25, 25, 25));

            // Fallen KO
            AnimationFallen.Add(new Rectangle(25, 100, 25, 25));
            // Three fallen cells; the last, (0, 50), is also the first real frame of
            // AnimationCharge.
            AnimationFallen.Add(new Rectangle(0, 100, 25, 25));
            AnimationFallen.Add(new Rectangle(0, 50, 25, 25));

            // Fallen Flat
            AnimationFallenFighting.Add(new Rectangle(25, 200, 25, 25));
            AnimationFallenFighting.Add(new Rectangle(50, 200, 25, 25));
            AnimationFallenFighting.Add(new Rectangle(75, 200, 25, 25));

            // General Fighting Pose
            AnimationFighting.Add(new Rectangle(25, 50, 25, 25));
            // AnimationPunch's single cell (25, 50) is the first cell of this fighting list.
            AnimationFighting.Add(new Rectangle(50, 50, 25, 25));
            AnimationFighting.Add(new Rectangle(75, 50, 25, 25));

            // PUNCHING
            AnimationPunch.Add(new Rectangle(25, 50, 25, 25));

            // intro
            AnimationRing.Add(new Rectangle(0, 25, 25, 25));
            AnimationRing.Add(new Rectangle(25, 25, 25, 25));
            AnimationRing.Add(new Rectangle(50, 25, 25, 25));
            AnimationRing.Add(new Rectangle(75, 25, 25, 25));

            AnimationRing2.Add(new Rectangle(0, 275, 25, 25));
            AnimationRing2.Add(new Rectangle(25, 275, 25, 25));
            AnimationRing2.Add(new Rectangle(50, 275, 25, 25));
            AnimationRing2.Add(new Rectangle(75, 275, 25, 25));

            AnimationRing3.Add(new Rectangle(0, 300, 25, 25));
            AnimationRing3.Add(new Rectangle(25, 300, 25, 25));
            AnimationRing3.Add(new Rectangle(50, 300, 25, 25));
            AnimationRing3.Add(new Rectangle(75, 300, 25, 25));

            AnimationRing4.Add(new Rectangle(0, 325, 25, 25));
            AnimationRing4.Add(new Rectangle(25, 325, 25, 25));
            AnimationRing4.Add(new Rectangle(50, 325, 25, 25));
            AnimationRing4.Add(new Rectangle(75, 325, 25, 25));

            AnimationRing5.Add(new Rectangle(200, 200, 25, 25));
            AnimationRing5.Add(new Rectangle(225, 200, 25, 25));
            AnimationRing5.Add(new Rectangle(250, 200, 25, 25));
            AnimationRing5.Add(new Rectangle(275, 200, 25, 25));

            // Index 0 is empty (zero width and height), so the list can be indexed from 1 to 5 for
            // the five cells along row 50.
            AnimationCharge.Add(new Rectangle(0, 0, 0, 0));
            AnimationCharge.Add(new Rectangle(0, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(25, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(50, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(75, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(100, 50, 25, 25));



            AnimationRiotHealth.Add(new Rectangle(0, 0, 0, 0));
            AnimationRiotHealth.Add(new Rectangle(0, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(25, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(50, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(75, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(100, 425, 25, 25));



            // Skidding reuses (100, 0) from down skating and (100, 25) from up skating after its
            // own first cell.
            AnimationSkidding.Add(new Rectangle(75, 100, 25, 25));
            AnimationSkidding.Add(new Rectangle(100, 0, 25, 25));
            AnimationSkidding.Add(new Rectangle(100, 25, 25, 25));

            AnimationSkiddingFighting.Add(new Rectangle(0, 200, 25, 25));
            // The fighting skid reuses (125, 175) from fighting down skating and (50, 175) from
            // fighting up skating.
            AnimationSkiddingFighting.Add(new Rectangle(125, 175, 25, 25));
            AnimationSkiddingFighting.Add(new Rectangle(50, 175, 25, 25));

            // Starts and ends on (125, 0), so the three-entry cycle returns to the same pose.
            AnimationIdle.Add(new Rectangle(125, 0, 25, 25));
            AnimationIdle.Add(new Rectangle(0, 0, 25, 25));
            AnimationIdle.Add(new Rectangle(125, 0, 25, 25));

            // All three entries are the same cell, so this animation shows a still pose while
            // still having a three-frame length.
            AnimationIdleFighting.Add(new Rectangle(75, 150, 25, 25));
            AnimationIdleFighting.Add(new Rectangle(75, 150, 25, 25));
            AnimationIdleFighting.Add(new Rectangle(75, 150, 25, 25));

            AnimationFaceOff.Add(new Rectangle(75, 125, 25, 25));
            AnimationFaceOff.Add(new Rectangle(100, 125, 25, 25));

            // Three stunned cells along row 150.
            AnimationStunned.Add(new Rectangle(0, 150, 25, 25));
            AnimationStunned.Add(new Rectangle(25, 150, 25, 25));
            AnimationStunned.Add(new Rectangle(50, 150, 25, 25));

            // Stunned and holding stick. actual "fighting?"
            AnimationStunnedFighting.Add(new Rectangle(25, 200, 25, 25));
            // The first two cells are the same as the last two of AnimationFallenFighting, and the
            // third, (75, 50), is the last cell of AnimationFighting.
            AnimationStunnedFighting.Add(new Rectangle(50, 200, 25, 25));
            AnimationStunnedFighting.Add(new Rectangle(75, 50, 25, 25));

            /*
             * 
             * Riot / Angry Behavior
             * 
             */

            AnimationRiotAngry.Add(new Rectangle(0, 0, 25, 25));

            // Slight Variation on the injury frames

            if (playerSize == CharacterSize.Skinny)
            {
                // Injury frames depend on size; with playerSize still Normal here, the middle
                // branch is the one that runs.
                AnimationInjury.Add(new Rectangle(0, 250, 25, 25));
                AnimationInjury.Add(new Rectangle(25, 250, 25, 25));
            }
            else if (playerSize == CharacterSize.Normal)
            {
                AnimationInjury.Add(new Rectangle(100, 200, 25, 25));
                AnimationInjury.Add(new Rectangle(125, 200, 25, 25));
            }
            else
            {
                AnimationInjury.Add(new Rectangle(125, 125, 25, 25));
                AnimationInjury.Add(new Rectangle(150, 125, 25, 25));
            }


            // fight win animation

            // Different sizes are different speeds now and need different animations.

            // set different fightWin and fightLoss times, here.

            if (playerSize == CharacterSize.Skinny)
            {
                // The skinny fight win sequence has 46 entries (4, 7, 5, then 30 alternating cells
                // on row 325), so repeating a cell lengthens a pose in frame count.
                AnimationFightWin.Add(new Rectangle(50, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));

                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(50, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));

                AnimationFightWin.Add(new Rectangle(25, 300, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 300, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 300, 25, 25));

                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                // The win and loss times are picked in the same branch that builds the frames, so
                // each size gets its timing together with its own sequences.
                fightWinTime = skinnyWinTime;

                fightLossTime = skinnyLossTime;
                // fight loss
                AnimationFightLoss.Add(new Rectangle(0, 225, 25, 25));
                // The skinny and fat branches use the same two loss cells on row 225, and the
                // normal branch uses cells on row 250.
                AnimationFightLoss.Add(new Rectangle(25, 225, 25, 25));

            }
            else if (playerSize == CharacterSize.Normal)
            {
                // The normal fight win sequence has 39 entries; after 14 varied frames, 25 copies
                // of (25, 325) hold one pose at the end.
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                // Up - this "head jitter" is supposed to be up faster above the head.
                AnimationFightWin.Add(new Rectangle(100, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 275, 25, 25));
                // Down (hold calmly)
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                // Side
                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));

                // Left is focused. Eyes are on hole look and breathe.
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                fightWinTime = normalWinTime;

                fightLossTime = normalLossTime;
                // fight loss
                AnimationFightLoss.Add(new Rectangle(25, 250, 25, 25));
                AnimationFightLoss.Add(new Rectangle(50, 250, 25, 25));


            }
            else
            {
                // The fat fight win sequence is the shortest at 16 entries.
                AnimationFightWin.Add(new Rectangle(50, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 225, 25, 25));

                AnimationFightWin.Add(new Rectangle(100, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(50, 225, 25, 25));

                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));

                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));

                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));

                fightWinTime = fatWinTime;

                fightLossTime = fatLossTime;
                // fight loss
                AnimationFightLoss.Add(new Rectangle(0, 225, 25, 25));
                AnimationFightLoss.Add(new Rectangle(25, 225, 25, 25));
            }


            // Shotcharge Sound
            chargeInstance = Game1.charge.CreateInstance();
            // IsLooped makes the sound instance repeat until it is stopped, so whatever code plays
            // it must also stop it.
            chargeInstance.IsLooped = true;

            // The field initializer's scale of 1 is replaced by 4 for both the player and its puck
            // sprite.
            scale = 4.0f;
            puckSprite.scale = 4.0f;

            if (spawnBody)
            {
                // The body is optional and is created only when spawnBody is true; when it is
                // skipped, body keeps whatever value it already had and the code below does not
                // touch it.
                body = FarseerPhysics.Factories.
                    BodyFactory.CreateCircle(Game1.world, 0.50f, 0.32f, this);
                body.BodyType = type;
                // Fixed rotation keeps contacts from spinning the body, and restitution 0.2 keeps
                // bounces low.
                body.FixedRotation = true;
                body.Restitution = 0.2f;
                // With sleeping turned off, the body stays in the simulation even while it is at
                // rest.
                body.SleepingAllowed = false;
                // The spawn location is in pixels, so it must go through ToSimUnits before it is
                // used as a physics position.
                body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(spawnLocation);

                // This high damping makes the body slow down quickly once no force is applied.
                body.LinearDamping = 0.96f;
            }

            // These are set after the body, and the team value also chooses which shared counter
            // to bump.
            playerIndex = index;
            team = whichTeam;
            // The static team counters go up on every construction, whether or not a body was
            // created, and nothing here ever lowers them.
            if(whichTeam == Team.home)
                GameManager.homeCounter++;
            else
                GameManager.awayCounter++;
            // Adding to the shared draw list means each constructed player is registered globally
            // as a side effect of construction.
            GameManager.hockeyPlayerDrawList.Add(this);
            // The seed comes from the index: for index 2 it is 8 + 2674 - 4 - 100 = 2578, and for
            // index 0 it is 0, so the same index always gives the same random sequence.
            rand = new Random(index * index * index + 1337 * index - index * index - 50 * index);
            // Difficulty assignement in constructors

            idleTimer = (((float)(rand.Next(1, 101))) / 100.0f) * 0.4f;
            // rand.Next(0, 2) returns 0 or 1, so each player starts on one of the first two
            // frames.
            currentFrame = rand.Next(0, 2);
            // The second looping sound instance comes from Game1.shotCharge, apart from
            // chargeInstance above, so the two can be started and stopped on their own.
            shotChargeSound = Game1.shotCharge.CreateInstance();
            shotChargeSound.IsLooped = true;
        }
    }
}
