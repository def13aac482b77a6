/*
 * Drives one walking character in the story scene: a Farseer circle body supplies position and
 * velocity, and the sprite picks a sheet frame according to an animation state. Update runs
 * AdvanceAnimation first, then moveToWaypoint, which pushes the body toward the head of the
 * waypoint list, then copies the body position into worldLocation and derives facing and a running
 * or idle state from velocity. getStunned handles hits: it plays effects, knocks the body back,
 * lowers hitPoints and can replace the route with an escape path and trigger the facility alarm.
 * The stunned, scared and seizure states block steering and the velocity-based state choice, and
 * within this class only AdvanceAnimation moves the character out of stunned.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using Microsoft.Xna.Framework; 
using Microsoft.Xna.Framework.Audio; 
using Microsoft.Xna.Framework.Content; 
using Microsoft.Xna.Framework.Graphics; 
using Microsoft.Xna.Framework.Input; 
using Microsoft.Xna.Framework.Media; 
using FarseerPhysics; 
using FarseerPhysics.Dynamics; 
using FarseerPhysics.Collision; 
using FarseerPhysics.Factories; 
using FarseerPhysics.Common; 
using FarseerPhysics.Common.Decomposition; 
using FarseerPhysics.Controllers; 

namespace BloodHockey
{
    /// <summary>
    /// Frames are 25 by 25 pixel cells of the sheet drawn at scale 4; left-facing uses
    /// SpriteEffects.None and right-facing uses FlipHorizontally.
    /// </summary>
    class NPC : Sprite
    {
        public enum AnimationState { idle, blinking, runningSide, runningUp, runningDown, upIdle, downIdle, stunned, scared, seizure };
        public enum Direction { up, down, left, right };

        /// <summary>
        /// Its position, in simulation units, is the source of worldLocation on every Update.
        /// </summary>
        public Body body;
        public Random rand;

        public AnimationState currentAnimationState = AnimationState.idle;
        /// <summary>
        /// Last facing taken from velocity; chooses which idle pose Update falls back to.
        /// </summary>
        public Direction direction = Direction.right;

        public List<Rectangle> idleFrames = new List<Rectangle>();
        public List<Rectangle> blinkingFrames = new List<Rectangle>();
        public List<Rectangle> runningSide = new List<Rectangle>();
        public List<Rectangle> runningUp = new List<Rectangle>();
        public List<Rectangle> runningDown = new List<Rectangle>();
        /// <summary>
        /// The scared running cycles replace the normal ones in Source once
        /// PaperworkFacility.alarmTriggered is set.
        /// </summary>
        public List<Rectangle> runningSideScared = new List<Rectangle>();
        public List<Rectangle> runningUpScared = new List<Rectangle>();
        public List<Rectangle> runningDownScared = new List<Rectangle>();
        public List<Rectangle> upIdle = new List<Rectangle>();
        public List<Rectangle> downIdle = new List<Rectangle>();
        public List<Rectangle> sideIdle = new List<Rectangle>();
        public List<Rectangle> stunnedFrames = new List<Rectangle>();
        public List<Rectangle> scaredFrames = new List<Rectangle>();
        public List<Rectangle> seizureFrames = new List<Rectangle>();

        /// <summary>
        /// Route in display units; only the first entry is steered toward, and it is removed once
        /// the body is within 10 pixels of it.
        /// </summary>
        public List<NPCWaypoint> waypoints = new List<NPCWaypoint>();

        /// <summary>
        /// Index into whichever frame list the current state uses; Source clamps it to that list's
        /// last index, so a value left over from another state still selects a frame.
        /// </summary>
        public int frameCounter = 0;
        public float animationTimer = 0f;

        public bool shadowOn = true;
        public bool scareable = false;
        public bool scared = false;

        /// <summary>
        /// While scared, shakeTimer cycles from 0 to shakeTime (1.3 s) and the sprite jitters
        /// during the first 0.5 s of each cycle; starting at 0.6 delays the first jitter by about
        /// 0.7 s.
        /// </summary>
        public float shakeTimer = 0.6f;
        public float shakeTime = 1.3f;
        public Vector2 shakeVector = new Vector2(0f, 0f);

        /// <summary>
        /// Seconds each frame is shown in the idle, blinking and running cycles.
        /// </summary>
        public float idleTime = .8f;
        public float blinkingTime = .2f;
        public float runningTime = .16f;

        /// <summary>
        /// Subtracted from the body's display position to get worldLocation.
        /// </summary>
        public Vector2 bodyOffset = new Vector2(14, 38);

        public bool activeMovement = true;
        private Vector2 moveVector = new Vector2(0f, 0f);
        /// <summary>
        /// Force magnitude applied on each Update toward the current waypoint.
        /// </summary>
        public float accel = 5f;
        /// <summary>
        /// Speed in display units per second at or below which Update picks an idle pose.
        /// </summary>
        public float minimumSpeed = 75f;

        /// <summary>
        /// Projections of the body velocity onto the four screen directions; screen y grows
        /// downward, so up is -UnitY.
        /// </summary>
        public float upDot = 0f;
        public float downDot = 0f;
        public float rightDot = 0f;
        public float leftDot = 0f;

        /// <summary>
        /// Update clears this before calling moveToWaypoint, so it is true only when that call
        /// pushed the body during the current Update.
        /// </summary>
        public bool isAccelerating = false;
        public float runningAnimationScaler = 1f;
        public float stunnedTime = .3f;

        /// <summary>
        /// Each getStunned call takes one; when it reaches zero HoldingCell.supervisorMurdered is
        /// set, and a scared NPC's stun then ends in seizure.
        /// </summary>
        public int hitPoints = 5;

        /// <summary>
        /// Seconds per seizure frame; reset to 0.05 on each hit and growing once
        /// seizureSlowDownTimer passes seizureSlowDownTime.
        /// </summary>
        public float seizureTime = .05f;

        /// <summary>
        /// Time spent in seizure; also sets how far Update jitters the sprite.
        /// </summary>
        public float seizureSlowDownTimer = 0f;
        public float seizureSlowDownTime = 4f;

        /// <summary>
        /// Fills the frame lists and creates the physics body at Location, which is in display
        /// units; state is the starting animation state.
        /// </summary>
        public NPC(Vector2 Location, Texture2D Texture, Rectangle Frame, Vector2 Velocity, AnimationState state)
            : base(Location, Texture, Frame, Velocity)
        {
            scale = 4.0f;
            currentAnimationState = state;
            idleFrames.Add(new Rectangle(175, 0, 25, 25));
            idleFrames.Add(new Rectangle(225, 75, 25, 25));

            runningSide.Add(new Rectangle(175, 0, 25, 25));
            runningSide.Add(new Rectangle(200, 0, 25, 25));

            runningSideScared.Add(new Rectangle(200, 175, 25, 25));
            runningSideScared.Add(new Rectangle(225, 175, 25, 25));
            
            runningDown.Add(new Rectangle(175, 25, 25, 25));
            runningDown.Add(new Rectangle(200, 25, 25, 25));

            runningDownScared.Add(new Rectangle(200, 225, 25, 25));
            runningDownScared.Add(new Rectangle(225, 225, 25, 25));

            runningUp.Add(new Rectangle(175, 50, 25, 25));
            runningUp.Add(new Rectangle(200, 50, 25, 25));

            runningUpScared.Add(new Rectangle(200, 200, 25, 25));
            runningUpScared.Add(new Rectangle(225, 200, 25, 25));

            upIdle.Add(new Rectangle(225, 50, 25, 25));
            upIdle.Add(new Rectangle(175, 100, 25, 25));

            downIdle.Add(new Rectangle(225, 25, 25, 25));
            downIdle.Add(new Rectangle(225, 100, 25, 25));

            sideIdle.Add(new Rectangle(175, 0, 25, 25));
            sideIdle.Add(new Rectangle(225, 75, 25, 25));

            stunnedFrames.Add(new Rectangle(225, 150, 25, 25));
            stunnedFrames.Add(new Rectangle(200, 150, 25, 25));
            stunnedFrames.Add(new Rectangle(225, 0, 25, 25));

            scaredFrames.Add(new Rectangle(200, 100, 25, 25));

            seizureFrames.Add(new Rectangle(175, 75, 25, 25));
            seizureFrames.Add(new Rectangle(200, 75, 25, 25));

            // Circle of radius 0.5 simulation units and density 0.32, with this NPC stored as the
            // body's user data.
            body = BodyFactory.CreateCircle(Game1.storyWorld, 0.5f, .32f, this);
            rand = new Random();

            // FixedRotation keeps the circle from spinning, sleeping is disabled so the body is
            // never put to rest, and damping 10 stops it quickly when no force acts.
            body.BodyType = BodyType.Dynamic;
            body.FixedRotation = true;
            body.Restitution = .2f;
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(Location);
            body.LinearDamping = 10f;
        }

        /// <summary>
        /// Order matters: AdvanceAnimation can end a stun before steering runs, and isAccelerating
        /// is cleared so only this Update's moveToWaypoint can set it.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Scaled by GameManager.timeScale so the shake timer follows the game's time scale.
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            AdvanceAnimation(gameTime);

            isAccelerating = false;

            // Scared: a random offset of -1 to 1 pixels on each axis while shakeTimer is at most
            // 0.5, none after that, and the cycle restarts at shakeTime; Draw adds shakeVector to
            // the screen position.
            if (currentAnimationState == AnimationState.scared)
            {
                shakeTimer += time;
                if (shakeTimer <= .5f)
                {
                    shakeVector = new Vector2(rand.Next(-1, 2), rand.Next(-1, 2));
                }
                else
                    shakeVector = Vector2.Zero;

                if (shakeTimer >= shakeTime)
                {
                    shakeTimer = 0f;
                }
            }

            // May set isAccelerating, a running state and the sprite flip, and push the body.
            moveToWaypoint();

            // Seizure jitter shrinks over time: rand.Next(-2, 3) gives -2 to 2 pixels until
            // seizureSlowDownTime (4 s), then -1 to 1 up to 6 s, then no offset.
            if (currentAnimationState == AnimationState.seizure)
            {
                if (seizureSlowDownTimer >= seizureSlowDownTime + 2)
                    worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset;
                else if(seizureSlowDownTimer > seizureSlowDownTime)
                    worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset + new Vector2(rand.Next(-1, 2), rand.Next(-1, 2));
                else
                    worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset + new Vector2(rand.Next(-2, 3), rand.Next(-2, 3));
            }
            else
                worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset;

            // Velocity picks facing: the vertical state is the default, and a larger horizontal
            // component switches to running sideways. Example: velocity (3, -1) gives upDot 1 and
            // rightDot 3, so runningSide facing right; (1, -4) gives upDot 4 and rightDot 1, so
            // runningUp. A purely horizontal velocity gives upDot 0 and goes through the first
            // branch. This also overrides the state moveToWaypoint chose and sets the direction
            // field, which that method leaves unchanged.
            if (body.LinearVelocity != Vector2.Zero && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.seizure)
            {
                upDot = Vector2.Dot(body.LinearVelocity, -Vector2.UnitY);
                leftDot = Vector2.Dot(body.LinearVelocity, -Vector2.UnitX);
                downDot = Vector2.Dot(body.LinearVelocity, Vector2.UnitY);
                rightDot = Vector2.Dot(body.LinearVelocity, Vector2.UnitX);

                if (upDot >= 0f)
                {
                    currentAnimationState = AnimationState.runningUp;
                    direction = Direction.up;
                    if (leftDot > upDot)
                    {
                        currentAnimationState = AnimationState.runningSide;
                        effects = SpriteEffects.None;
                        direction = Direction.left;
                    }
                    else if (rightDot > upDot)
                    {
                        currentAnimationState = AnimationState.runningSide;
                        effects = SpriteEffects.FlipHorizontally;
                        direction = Direction.right;
                    }
                }
                else if (downDot >= 0f)
                {
                    currentAnimationState = AnimationState.runningDown;
                    direction = Direction.down;
                    if (leftDot > downDot)
                    {
                        currentAnimationState = AnimationState.runningSide;
                        effects = SpriteEffects.None;
                        direction = Direction.left;
                    }
                    else if (rightDot > downDot)
                    {
                        currentAnimationState = AnimationState.runningSide;
                        effects = SpriteEffects.FlipHorizontally;
                        direction = Direction.right;
                    }
                }
            }

            // Any Update without a waypoint push settles into the idle pose for the last facing:
            // this branch covers speeds at or below minimumSpeed, and the else-if below makes the
            // same choice for higher speeds. Left and right both use idle, which keeps the current
            // flip.
            if (ConvertUnits.ToDisplayUnits(body.LinearVelocity.Length()) <= minimumSpeed && !isAccelerating  && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.seizure)
            {
                switch (direction)
                {
                    case Direction.right:
                        currentAnimationState = AnimationState.idle;
                        break;
                    case Direction.left:
                        currentAnimationState = AnimationState.idle;
                        break;
                    case Direction.up:
                        currentAnimationState = AnimationState.upIdle;
                        break;
                    case Direction.down:
                        currentAnimationState = AnimationState.downIdle;
                        break;
                }
            }
            else if (!isAccelerating && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.seizure)
            {
                switch (direction)
                {
                    case Direction.right:
                        currentAnimationState = AnimationState.idle;
                        break;
                    case Direction.left:
                        currentAnimationState = AnimationState.idle;
                        break;
                    case Direction.up:
                        currentAnimationState = AnimationState.upIdle;
                        break;
                    case Direction.down:
                        currentAnimationState = AnimationState.downIdle;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the sheet rectangle for the current state, clamping frameCounter to the list's
        /// last index. Once the alarm is triggered the running states use the scared lists, clamped
        /// by the matching normal list's count; both lists hold two frames.
        /// </summary>
        public override Rectangle Source
        {
            get
            {
                switch (currentAnimationState)
                {
                    case AnimationState.idle:
                        return idleFrames[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(idleFrames.Count - 1))];
                    case AnimationState.blinking:
                        return blinkingFrames[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(blinkingFrames.Count - 1))];
                    case AnimationState.runningSide:
                        if(!PaperworkFacility.alarmTriggered)
                            return runningSide[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(runningSide.Count - 1))];
                        return runningSideScared[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(runningSide.Count - 1))];
                    case AnimationState.runningUp:
                        if (!PaperworkFacility.alarmTriggered)
                            return runningUp[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(runningUp.Count - 1))];
                        return runningUpScared[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(runningUp.Count - 1))];
                    case AnimationState.runningDown:
                        if (!PaperworkFacility.alarmTriggered)
                            return runningDown[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(runningDown.Count - 1))];
                        return runningDownScared[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(runningDown.Count - 1))];
                    case AnimationState.downIdle:
                        return downIdle[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(downIdle.Count - 1))];
                    case AnimationState.upIdle:
                        return upIdle[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(upIdle.Count - 1))];
                    case AnimationState.stunned:
                        return stunnedFrames[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(stunnedFrames.Count - 1))];
                    case AnimationState.scared:
                        // Scared always shows its single frame; AdvanceAnimation never advances
                        // it.
                        return scaredFrames[0];
                    case AnimationState.seizure:
                        return seizureFrames[(int)MathHelper.Clamp((float)frameCounter, 0, (float)(seizureFrames.Count - 1))];
                    default:
                        return idleFrames[0];
                }
            }
        }

        /// <summary>
        /// Steers toward waypoints[0] unless in a locked state, using damping 5 while a route
        /// exists and 10 otherwise. The local direction hides the direction field, which this
        /// method leaves unchanged.
        /// </summary>
        public void moveToWaypoint()
        {
            if (waypoints.Count > 0 && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.seizure)
            {
                body.LinearDamping = 5f;
                float distance = 9999999f;

                // The destination and the converted body position are both in display units.
                Vector2 waypoint = waypoints[0].destination;
                Vector2 direction = Vector2.Zero;
                direction = waypoint - ConvertUnits.ToDisplayUnits(body.Position);
                distance = direction.Length();

                // Within 10 pixels the waypoint counts as reached and is removed, so the next
                // Update heads for the one after it.
                if (distance > 10)
                {
                    if (direction != Vector2.Zero)
                    {
                        direction.Normalize();
                        isAccelerating = true;
                    }
                        
                    if (direction != Vector2.Zero)
                    {
                        // Atan2 gives -180 to 180 degrees with y pointing down the screen, so -90
                        // is up and 90 is down. Bands 40 degrees wide around those angles pick the
                        // vertical states, anything within 70 degrees of 0 faces right, and the
                        // rest faces left. Example: a target 30 px right and 30 px down gives 45
                        // degrees, so runningSide flipped.
                        float radianAngle = VectorToAngle(direction);
                        radianAngle = MathHelper.ToDegrees(radianAngle);

                        if (radianAngle <= -70 && radianAngle >= -110)
                        {
                            currentAnimationState = AnimationState.runningUp;
                        }
                        else if (radianAngle >= 70 && radianAngle <= 110)
                        {
                            currentAnimationState = AnimationState.runningDown;
                        }
                        else if (radianAngle < 70 && radianAngle > -70)
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.FlipHorizontally;
                        }
                        else
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.None;
                        }

                        // The force is accel (5) along the unit direction and is applied every
                        // Update until the waypoint is reached.
                        body.ApplyForce(direction * accel);
                    }
                }
                else
                { 
                    // Reaching the last waypoint while the alarm is on leaves the NPC in the
                    // scared state, which stops further steering.
                    if (PaperworkFacility.alarmTriggered && waypoints.Count == 1)
                    {
                        scared = true;
                        currentAnimationState = AnimationState.scared;
                    }
                    waypoints.RemoveAt(0);
                }
            }
            else
                body.LinearDamping = 10f;
        }

        /// <summary>
        /// Advances the frame for the current state using the scaled frame time; animationTimer is
        /// shared by all states and is reset only when a frame advances or getStunned runs.
        /// </summary>
        public virtual void AdvanceAnimation(GameTime gameTime)
        {
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            animationTimer += time;
            
            // Example: at 80 display units per second this is 0.5; at rest it is 1, and above 160
            // it goes negative.
            runningAnimationScaler = 1f - (ConvertUnits.ToDisplayUnits(body.LinearVelocity.Length()) / 160);
   
            switch (currentAnimationState)
            {
                case AnimationState.idle:
                    // Idle frames change every idleTime (0.8 s) and wrap to 0 after the last one.
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter >= idleFrames.Count)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.blinking:
                    if (animationTimer >= blinkingTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter > blinkingFrames.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.runningSide:
                    // The three running cycles share runningTime (0.16 s), and each wraps on its
                    // own list's count.
                    if (animationTimer >= runningTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter > runningSide.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.runningUp:
                    if (animationTimer >= runningTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter > runningUp.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.runningDown:
                    if (animationTimer >= runningTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter > runningDown.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.upIdle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter >= upIdle.Count)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.downIdle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;
                    }
                    if (frameCounter >= downIdle.Count)
                    {
                        frameCounter = 0;
                    }
                    break;
                case AnimationState.stunned:

                    // Stunned frames are chosen from elapsed time rather than counted: 0 up to
                    // 0.08 s, 1 up to 0.16 s, then 2.
                    if (animationTimer <= .08f)
                        frameCounter = 0;
                    else if (animationTimer <= .16f)
                        frameCounter = 1;
                    else
                        frameCounter = 2;

                    // At stunnedTime the next state depends on scared and hitPoints: not scared
                    // returns to idle, scared with hit points left goes to scared, and scared with
                    // none goes to seizure.
                    if (animationTimer >= stunnedTime)
                    {
                        if(!scared)
                            currentAnimationState = AnimationState.idle;
                        else if(hitPoints > 0)
                            currentAnimationState = AnimationState.scared;
                        else if(!(hitPoints > 0))
                            currentAnimationState = AnimationState.seizure;
                    }
                    break;

                // Nothing advances here; only Update's shake timer runs while scared.
                case AnimationState.scared:
                    break;
                case AnimationState.seizure:
                    // After seizureSlowDownTime, seizureTime grows by 0.005 on each call rather
                    // than per second, so at 60 calls a second the frame time grows by about 0.3 s
                    // for every second of seizure.
                    seizureSlowDownTimer += time;

                    if (seizureSlowDownTimer >= seizureSlowDownTime)
                    {
                        seizureTime += .005f;
                    }

                    if (animationTimer >= seizureTime)
                    {
                        animationTimer = 0f;
                        frameCounter += 1;

                        // Each frame step leaves a blood leak at the body position, so the leaks
                        // come less often as the frames slow.
                        ParticleManager.addBloodLeakUnderLayer(ConvertUnits.ToDisplayUnits(body.Position), new Vector2(0f, -20f), 6, new Vector2(0f, 50f));
                    }
                    if (frameCounter >= seizureFrames.Count)
                    {
                        frameCounter = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// knockBackDirection is treated as simulation units: it is converted to display units for
        /// the particle effects and normalized to a fixed force of 300 for the body.
        /// </summary>
        public void getStunned(Vector2 knockBackDirection)
        {
            animationTimer = 0f;
            currentFrame = 0;
            currentAnimationState = AnimationState.stunned;

            // The same sound is played twice, at normal pitch and at -0.9 pitch, layered.
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0f, 0f);
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0f);

            ParticleManager.addSmokeCloud(worldLocation, ConvertUnits.ToDisplayUnits(knockBackDirection) * 4.5f);
            ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(knockBackDirection), 25, ConvertUnits.ToDisplayUnits(body.LinearVelocity));

            // A zero vector is skipped because normalizing it gives no direction.
            if (knockBackDirection != Vector2.Zero)
            {
                knockBackDirection.Normalize();
                knockBackDirection *= 300f;
                body.ApplyForce(knockBackDirection);
            }

            // With hitPoints starting at 5, the first hit always sends the NPC along the fixed
            // escape route and triggers the alarm, while a scareable NPC's second hit (hitPoints
            // 4) only sets scared. Later hits rebuild the route and trigger the alarm again.
            if (scareable && hitPoints == 4)
            {
                scared = true;
            }
            else
            {
                waypoints.Clear();
                // The route starts at navigationWaypoints[4] and ends at two fixed display
                // positions; clearing first drops any route in progress.
                waypoints.Add(new NPCWaypoint(PaperworkFacility.navigationWaypoints[4]));
                waypoints.Add(new NPCWaypoint(new Vector2(1072, 400)));
                waypoints.Add(new NPCWaypoint(new Vector2(1080, 472)));

                PaperworkFacility.triggerAlarm();
            }
            // Decremented after the branch above, so the hitPoints == 4 test sees the value from
            // before this hit.
            hitPoints--;

            // Seizure timing restarts with every hit.
            seizureSlowDownTimer = 0f;
            seizureTime = 0.05f;

            if (!(hitPoints > 0))
            {
                HoldingCell.supervisorMurdered = true;
            }
        }

        /// <summary>
        /// Draws the Source frame at the screen position plus the scared shake offset.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, ScreenCenter + shakeVector, Source, tintColor, rotation, RelativeCenter, scale, effects, drawLayer);
        }

        /// <summary>
        /// The shadow is drawn at 30% opacity in Azure at the camera-transformed worldLocation
        /// offset by (12, 12), with origin (12, 12) and scale 4, sharing the sprite's flip and draw
        /// layer.
        /// </summary>
        public void DrawShadow(SpriteBatch spriteBatch)
        {
            if (shadowOn)
            {
                spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation) + new Vector2(12f, 12f), new Rectangle(50, 0, 25, 25), Color.Azure * 0.3f, 0f,
                new Vector2(12, 12), 4f, effects, drawLayer);
            }
                
        }

        /// <summary>
        /// Unit vector for an angle in radians; the inverse of VectorToAngle.
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Angle in radians from -pi to pi; with screen y pointing downward, a positive angle
        /// points down, which the degree bands in moveToWaypoint depend on.
        /// </summary>
        public float VectorToAngle(Vector2 vector)
        {
            return (float)Math.Atan2(vector.Y, vector.X);
        }

    }
}
