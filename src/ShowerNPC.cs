/*
 * Drives a non-player fighter in the shower scenes. A Farseer circle body holds its position, and
 * each Update advances the sprite animation, steers the body toward the first waypoint and lets
 * the NPC punch the protagonist when close enough. currentAnimationState is the shared state
 * machine: AdvanceAnimation times frames and ends punches and stuns, moveToWaypoint and
 * handleController set running states, and Source turns state plus frameCounter into a
 * sprite-sheet rectangle. performPunch starts a punch, and scanForPunchHits lands it by calling
 * getStunned on the protagonist or on any other NPC in Shower.npcList within range. getDressed and
 * getNekkid swap the texture and rebuild the frame lists, and the toweled flag picks which set
 * Source reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Factories;

namespace BloodHockey
{
    /// <summary>
    /// Positioned and drawn through the Sprite base: the worldLocation, effects, scale and Texture
    /// values set here are what Draw and DrawShadow read.
    /// </summary>
    class ShowerNPC : Sprite
    {
        /// <summary>
        /// States read by Source and AdvanceAnimation. fallen has no case in either, so while it is
        /// set the NPC draws idleFrames[0], only animationTimer keeps counting, and Update's idle
        /// fallback can replace it.
        /// </summary>
        public enum AnimationState
        {
            idle,
            blinking,
            runningSide,
            runningUp,
            runningDown,
            upIdle,
            downIdle,
            punching,
            stunned,
            fallen,
            KOed,
            enraged
        }

        /// <summary>
        /// Facing that Update uses to pick the idle pose once movement stops. Only handleController
        /// writes it, so waypoint movement leaves it unchanged.
        /// </summary>
        public enum Direction
        {
            up,
            down,
            left,
            right
        }

        #region Variables

        /// <summary>
        /// Physics circle that holds the NPC's real position in simulation units; worldLocation is
        /// rebuilt from it on each Update.
        /// </summary>
        public Body body;

        /// <summary>
        /// Set by the constructor. Every behaviour branch keys off this value, and changing it
        /// never resets frameCounter.
        /// </summary>
        public AnimationState currentAnimationState = AnimationState.idle;
        public Direction direction = Direction.right;

        /// <summary>
        /// Per-instance generator for punch pitch, the stun-or-knockout roll and the enraged
        /// jitter.
        /// </summary>
        public Random rand;

        /// <summary>
        /// Each list holds 25 by 25 cells of the current texture. Source indexes them with
        /// frameCounter, so a list needs at least one rectangle before its state is drawn.
        /// </summary>
        public List<Rectangle> idleFrames = new List<Rectangle>();
        public List<Rectangle> blinkingFrames = new List<Rectangle>();
        public List<Rectangle> runningSide = new List<Rectangle>();
        public List<Rectangle> runningUp = new List<Rectangle>();
        public List<Rectangle> runningDown = new List<Rectangle>();
        public List<Rectangle> punchFrames = new List<Rectangle>();
        public List<Rectangle> stunnedFrame = new List<Rectangle>();
        public List<Rectangle> upIdle = new List<Rectangle>();
        public List<Rectangle> downIdle = new List<Rectangle>();
        public List<Rectangle> sideIdle = new List<Rectangle>();
        public List<Rectangle> KOedFrames = new List<Rectangle>();
        public List<Rectangle> rageFrames = new List<Rectangle>();

        /// <summary>
        /// Alternate frames that Source reads while toweled is true. They stay empty until
        /// getNekkid fills them.
        /// </summary>
        public List<Rectangle> idleFramesToweled = new List<Rectangle>();
        public List<Rectangle> blinkingFramesToweled = new List<Rectangle>();
        public List<Rectangle> runningSideToweled = new List<Rectangle>();
        public List<Rectangle> runningUpToweled = new List<Rectangle>();
        public List<Rectangle> runningDownToweled = new List<Rectangle>();
        public List<Rectangle> punchFramesToweled = new List<Rectangle>();
        public List<Rectangle> upIdleToweled = new List<Rectangle>();
        public List<Rectangle> downIdleToweled = new List<Rectangle>();
        public List<Rectangle> sideIdleToweled = new List<Rectangle>();

        /// <summary>
        /// Queue of targets. moveToWaypoint only ever chases index 0 and removes it on arrival.
        /// </summary>
        public List<NPCWaypoint> waypoints = new List<NPCWaypoint>();

        /// <summary>
        /// Shared index into whichever frame list the current state uses. Source clamps it because
        /// a state change does not reset it.
        /// </summary>
        public int frameCounter = 0;
        /// <summary>
        /// Seconds spent in the current frame or timed state, scaled by GameManager.timeScale.
        /// </summary>
        public float animationTimer = 0;
        public bool shadowOn = true;

        /// <summary>
        /// Compared against body positions, so this range is in simulation units, not pixels.
        /// </summary>
        public float punchRange = 2f;
        /// <summary>
        /// Selects the toweled frame set in Source. getStunned clears it on the first hit after
        /// getNekkid.
        /// </summary>
        public bool toweled = false;
        /// <summary>
        /// Only getNekkid sets this, and getStunned drops the towel only when it is set.
        /// </summary>
        public bool nekkid = false;

        /// <summary>
        /// idleTime, blinkingTime and runningTime are seconds per frame; stunnedTime is the whole
        /// length of a stun.
        /// </summary>
        public float idleTime = 0.8f;
        public float blinkingTime = 0.2f;
        public float runningTime = 0.16f;
        public float stunnedTime = 0.3f;

        public bool alive = true;
        /// <summary>
        /// Subtracted from the body's display position to give worldLocation, the point the sprite
        /// is placed from.
        /// </summary>
        public Vector2 bodyOffset = new Vector2(14f, 38f);

        #endregion

        #region Controller

        /// <summary>
        /// Gamepad one is polled at construction, so the first handleController call has a previous
        /// state to compare button edges against.
        /// </summary>
        GamePadState padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);
        GamePadState oldPadState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);
        /// <summary>
        /// When false, handleController reads no input at all.
        /// </summary>
        public bool activeMovement = true;

        /// <summary>
        /// Stick direction with Y flipped into screen space. Only handleController writes it, and
        /// Update reads it when deciding whether to fall back to an idle pose.
        /// </summary>
        Vector2 moveVector = new Vector2(0, 0);
        /// <summary>
        /// Force multiplier for steering. For waypoint movement the direction is a unit vector, so
        /// the push is exactly accel.
        /// </summary>
        public float accel = 8f;
        public float minimumSpeed = 75f;

        public float upDot = 0f;
        public float downDot = 0f;
        public float rightDot = 0f;
        public float leftDot = 0f;

        /// <summary>
        /// Time since the last punch began. considerPunch lets the NPC swing only after this
        /// reaches punchScanThreshold seconds.
        /// </summary>
        public float punchScanTimer = 0f;
        public float punchScanThreshold = .8f;

        /// <summary>
        /// Cleared at the start of each Update and set by the movement code when a force is applied
        /// this step. While it is false, Update may switch to an idle pose.
        /// </summary>
        public bool isAccelerating = false;

        public float runningAnimationScaler = 1f;

        /// <summary>
        /// Time since the last punch. performPunch refuses to start a new one until this reaches
        /// punchCoolDownThreshold, and punchDuration is how long the punching state lasts.
        /// </summary>
        public float punchTimer = 0f;
        public float punchCoolDownThreshold = .08f;
        public float punchDuration = .2f;

        /// <summary>
        /// Hit points that count down only inside the PaperworkFacility scene. Reaching zero
        /// triggers the knockout sequence in getStunned.
        /// </summary>
        public int paperworkHealth = 10;
        /// <summary>
        /// Seconds per frame while enraged.
        /// </summary>
        public float rageTime = .07f;

        /// <summary>
        /// Gates only gamepad punches. AI punches in Update check Shower.punchingEnabled instead.
        /// </summary>
        public bool punchingEnabled = false;

        #endregion

        /// <summary>
        /// Frame becomes the first idle frame and the initial source rectangle; the other cells
        /// come from a fixed 25-pixel grid. The body is created in Game1.storyWorld, so that world
        /// must exist before any ShowerNPC is built.
        /// </summary>
        public ShowerNPC(Vector2 Location, Texture2D Texture, Rectangle Frame, Vector2 Velocity, AnimationState state)
            : base(Location, Texture, Frame, Velocity)
        {
            alive = true;
            scale = 4f;
            currentAnimationState = state;

            //Idle Frames
            idleFrames.Add(Frame);
            idleFrames.Add(new Rectangle(25, 0, 25, 25));

            //Running Right
            runningSide.Add(new Rectangle(50, 0, 25, 25));
            runningSide.Add(new Rectangle(75, 0, 25, 25));

            //Running Down
            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            //Running Up
            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            //Up Facing Idle
            upIdle.Add(new Rectangle(75, 50, 25, 25));
            upIdle.Add(new Rectangle(100, 50, 25, 25));

            //Down Facing Idle
            downIdle.Add(new Rectangle(75, 25, 25, 25));
            downIdle.Add(new Rectangle(100, 25, 25, 25));
            
            //Side Facing Idle
            sideIdle.Add(new Rectangle(0, 0, 25, 25));
            sideIdle.Add(new Rectangle(25, 0, 25, 25));

            //Punch
            punchFrames.Add(new Rectangle(125, 50, 25, 25));
            
            //Stunned
            stunnedFrame.Add(new Rectangle(125, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 0, 25, 25));

            //KOed
            KOedFrames.Add(new Rectangle(125, 75, 25, 25));
            KOedFrames.Add(new Rectangle(100, 75, 25, 25));
            KOedFrames.Add(new Rectangle(125, 0, 25, 25));

            //Enraged
            rageFrames.Add(new Rectangle(25, 100, 25, 25));
            rageFrames.Add(new Rectangle(25, 100, 25, 25));

            // Radius .5 and density .32 are in simulation units. Passing this as user data lets
            // collision code find the NPC from its body.
            body = BodyFactory.CreateCircle(Game1.storyWorld, .5f, .32f, this);
            body.BodyType = BodyType.Dynamic;
            // Fixed rotation keeps the upright sprite matching the body. Disabling sleep keeps a
            // resting NPC responding to steering and knockback forces.
            body.FixedRotation = true;
            body.Restitution = .2f;
            body.SleepingAllowed = false;
            // Location arrives in pixels and is converted so the body and the sprite start at the
            // same spot.
            body.Position = ConvertUnits.ToSimUnits(Location);
            body.LinearDamping = 3f;
            rand = new Random();
            // The starting player waypoint makes a new NPC chase the protagonist as soon as
            // fighting begins.
            waypoints.Add(new NPCWaypoint(NPCWaypoint.WaypointType.player));

        }


        /// <summary>
        /// Order matters. The animation advances first, so a punch that ends this step frees the
        /// NPC to move. Steering and the punch check follow, and worldLocation is rebuilt from the
        /// body last, after forces have been applied.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            #region Animation Stuff

            // Scaling by GameManager.timeScale means the slow motion set in getStunned slows every
            // timer here as well.
            float elapsed = ((float)gameTime.ElapsedGameTime.TotalSeconds) * GameManager.timeScale;
            punchTimer += elapsed;
            AdvanceAnimation(gameTime);
            #endregion
            
            isAccelerating = false;

            punchTimer += elapsed;
            // Steering pauses while punching, outside a fight, or once the protagonist is knocked
            // out.
            if (currentAnimationState != AnimationState.punching && Shower.isFighting && Shower.protag.currentAnimationState != Protag.AnimationState.KOed)
                moveToWaypoint();
            if (currentAnimationState != AnimationState.KOed && currentAnimationState != AnimationState.stunned && Shower.punchingEnabled) considerPunch(elapsed);

            // The sprite position always follows physics; nothing else in this class moves
            // worldLocation directly.
            worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset;

            if (currentAnimationState == AnimationState.enraged)
            {
                // rand.Next(-2, 3) returns -2 through 2, so the enraged sprite shakes by up to 2
                // pixels on each axis per frame around its body position.
                worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset + new Vector2(rand.Next(-2, 3), rand.Next(-2, 3));
                ParticleManager.addChargeParticle(WorldCenter, 1f);
            }

            // Falls back to an idle pose only when nothing pushed the body this step. States that
            // end on their own timer (punch, stun) or never end here (KO, rage) are left alone.
            if (!isAccelerating)
            {
                if (currentAnimationState != AnimationState.punching && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.KOed)
                {
                    if (currentAnimationState != AnimationState.enraged)
                    {
                        if (moveVector.Length() <= Controller.deadZone)
                        {
                            // The idle art faces left, so facing right flips it. Up and down have
                            // their own idle lists and keep the current flip.
                            switch (direction)
                            {
                                case Direction.right:
                                    currentAnimationState = AnimationState.idle;
                                    effects = SpriteEffects.FlipHorizontally;
                                    break;
                                case Direction.left:
                                    currentAnimationState = AnimationState.idle;
                                    effects = SpriteEffects.None;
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
                }
            }
        }

        /// <summary>
        /// Picks the rectangle for the current state from either the plain or the toweled set.
        /// Clamping frameCounter guards against a counter left over from a state with more frames;
        /// for example, a counter of 2 left after a stun is clamped to 1 in the two-frame idle
        /// list.
        /// </summary>
        public override Rectangle Source
        {
            get
            {
                if (!toweled)
                {
                    switch (currentAnimationState)
                    {
                        case AnimationState.idle:
                            return idleFrames[(int)MathHelper.Clamp(frameCounter, 0, idleFrames.Count - 1)];
                        case AnimationState.blinking:
                            return blinkingFrames[(int)MathHelper.Clamp(frameCounter, 0, blinkingFrames.Count - 1)];
                        case AnimationState.runningSide:
                            return runningSide[(int)MathHelper.Clamp(frameCounter, 0, runningSide.Count - 1)];
                        case AnimationState.runningUp:
                            return runningUp[(int)MathHelper.Clamp(frameCounter, 0, runningUp.Count - 1)];
                        case AnimationState.runningDown:
                            return runningDown[(int)MathHelper.Clamp(frameCounter, 0, runningDown.Count - 1)];
                        case AnimationState.downIdle:
                            return downIdle[(int)MathHelper.Clamp(frameCounter, 0, downIdle.Count - 1)];
                        case AnimationState.upIdle:
                            return upIdle[(int)MathHelper.Clamp(frameCounter, 0, upIdle.Count - 1)];
                        case AnimationState.punching:
                            // The punch uses a single cell whatever frameCounter holds.
                            return punchFrames[0];
                        case AnimationState.stunned:
                            return stunnedFrame[(int)MathHelper.Clamp(frameCounter, 0, stunnedFrame.Count - 1)];
                        case AnimationState.KOed:
                            return KOedFrames[(int)MathHelper.Clamp(frameCounter, 0, KOedFrames.Count - 1)];
                        case AnimationState.enraged:
                            return rageFrames[(int)MathHelper.Clamp(frameCounter, 0, rageFrames.Count - 1)];
                        default:
                            return idleFrames[0];
                    }
                }
                else
                {
                    // Blinking, stunned, KOed and enraged have no toweled art and reuse the plain
                    // lists.
                    switch (currentAnimationState)
                    {
                        case AnimationState.idle:
                            return idleFramesToweled[(int)MathHelper.Clamp(frameCounter, 0, idleFramesToweled.Count - 1)];
                        case AnimationState.blinking:
                            return blinkingFrames[(int)MathHelper.Clamp(frameCounter, 0, blinkingFrames.Count - 1)];
                        case AnimationState.runningSide:
                            return runningSideToweled[(int)MathHelper.Clamp(frameCounter, 0, runningSideToweled.Count - 1)];
                        case AnimationState.runningUp:
                            return runningUpToweled[(int)MathHelper.Clamp(frameCounter, 0, runningUpToweled.Count - 1)];
                        case AnimationState.runningDown:
                            return runningDownToweled[(int)MathHelper.Clamp(frameCounter, 0, runningDownToweled.Count - 1)];
                        case AnimationState.downIdle:
                            return downIdleToweled[(int)MathHelper.Clamp(frameCounter, 0, downIdleToweled.Count - 1)];
                        case AnimationState.upIdle:
                            return upIdleToweled[(int)MathHelper.Clamp(frameCounter, 0, upIdleToweled.Count - 1)];
                        case AnimationState.punching:
                            return punchFramesToweled[0];
                        case AnimationState.stunned:
                            return stunnedFrame[(int)MathHelper.Clamp(frameCounter, 0, stunnedFrame.Count - 1)];
                        case AnimationState.KOed:
                            return KOedFrames[(int)MathHelper.Clamp(frameCounter, 0, KOedFrames.Count - 1)];
                        case AnimationState.enraged:
                            return rageFrames[(int)MathHelper.Clamp(frameCounter, 0, rageFrames.Count - 1)];
                        // States without a case, such as fallen, show the first plain idle frame.
                        default:
                            return idleFrames[0];
                    }
                }
            }
        }

        /// <summary>
        /// Switches to the main character sheet and refills the plain lists with the constructor's
        /// layout. The one difference is that the first idle frame becomes the top-left cell
        /// instead of the constructor's Frame. Toweled lists, blinkingFrames and rageFrames are
        /// left as they are.
        /// </summary>
        public void getDressed()
        {
            Texture = Game1.mainCharacter;
            toweled = false;
            idleFrames.Clear();
            runningSide.Clear();
            runningDown.Clear();
            runningUp.Clear();
            upIdle.Clear();
            downIdle.Clear();
            sideIdle.Clear();
            punchFrames.Clear();
            stunnedFrame.Clear();
            KOedFrames.Clear();

            //Idle Frames
            idleFrames.Add(new Rectangle(0, 0, 25, 25));
            idleFrames.Add(new Rectangle(25, 0, 25, 25));

            //Running Right
            runningSide.Add(new Rectangle(50, 0, 25, 25));
            runningSide.Add(new Rectangle(75, 0, 25, 25));

            //Running Down
            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            //Running Up
            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            //Up Facing Idle
            upIdle.Add(new Rectangle(75, 50, 25, 25));
            upIdle.Add(new Rectangle(100, 50, 25, 25));

            //Down Facing Idle
            downIdle.Add(new Rectangle(75, 25, 25, 25));
            downIdle.Add(new Rectangle(100, 25, 25, 25));
            
            //Side Facing Idle
            sideIdle.Add(new Rectangle(0, 0, 25, 25));
            sideIdle.Add(new Rectangle(25, 0, 25, 25));

            //Punch
            punchFrames.Add(new Rectangle(125, 50, 25, 25));
            
            //Stunned
            stunnedFrame.Add(new Rectangle(125, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 0, 25, 25));

            //KOed
            KOedFrames.Add(new Rectangle(125, 75, 25, 25));
            KOedFrames.Add(new Rectangle(100, 75, 25, 25));
            KOedFrames.Add(new Rectangle(125, 0, 25, 25));
        }

        /// <summary>
        /// Switches to the shower sheet, turns the towel on and rebuilds both frame sets: plain
        /// cells in the top rows and toweled cells from y 75 down. rageFrames and blinkingFrames
        /// are not rebuilt, so rage keeps the constructor's cell, now read from this sheet.
        /// </summary>
        public void getNekkid()
        {
            Texture = Game1.ShowerProtag;
            toweled = true;
            nekkid = true;
            idleFrames.Clear();
            runningSide.Clear();
            runningDown.Clear();
            runningUp.Clear();
            upIdle.Clear();
            downIdle.Clear();
            sideIdle.Clear();
            punchFrames.Clear();
            stunnedFrame.Clear();
            KOedFrames.Clear();
            idleFramesToweled.Clear();
            runningSideToweled.Clear();
            runningDownToweled.Clear();
            runningUpToweled.Clear();
            upIdleToweled.Clear();
            downIdleToweled.Clear();
            sideIdleToweled.Clear();
            punchFramesToweled.Clear();

            idleFrames.Add(new Rectangle(0, 0, 25, 25));
            idleFrames.Add(new Rectangle(25, 0, 25, 25));

            //Running Right
            runningSide.Add(new Rectangle(50, 0, 25, 25));
            runningSide.Add(new Rectangle(75, 0, 25, 25));

            //Running Down
            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            //Running Up
            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            //Up Facing Idle
            upIdle.Add(new Rectangle(50, 50, 25, 25));
            upIdle.Add(new Rectangle(75, 50, 25, 25));

            //Down Facing Idle
            downIdle.Add(new Rectangle(50, 25, 25, 25));
            downIdle.Add(new Rectangle(100, 50, 25, 25));
            
            //Side Facing Idle
            sideIdle.Add(new Rectangle(100, 0, 25, 25));
            sideIdle.Add(new Rectangle(75, 0, 25, 25));

            //Punch
            punchFrames.Add(new Rectangle(75, 25, 25, 25));
            
            //Stunned
            stunnedFrame.Add(new Rectangle(125, 25, 25, 25));
            stunnedFrame.Add(new Rectangle(125, 50, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 25, 25, 25));

            //KOed
            KOedFrames.Add(new Rectangle(125, 25, 25, 25));
            KOedFrames.Add(new Rectangle(125, 50, 25, 25));
            KOedFrames.Add(new Rectangle(125, 0, 25, 25));

            //Idle Frames
            idleFramesToweled.Add(new Rectangle(0, 75, 25, 25));
            idleFramesToweled.Add(new Rectangle(25, 75, 25, 25));

            //Running Right
            runningSideToweled.Add(new Rectangle(50, 75, 25, 25));
            runningSideToweled.Add(new Rectangle(75, 75, 25, 25));

            //Running Down
            runningDownToweled.Add(new Rectangle(0, 100, 25, 25));
            runningDownToweled.Add(new Rectangle(25, 100, 25, 25));

            //Running Up
            runningUpToweled.Add(new Rectangle(0, 125, 25, 25));
            runningUpToweled.Add(new Rectangle(25, 125, 25, 25));

            //Up Facing Idle
            upIdleToweled.Add(new Rectangle(50, 125, 25, 25));
            upIdleToweled.Add(new Rectangle(75, 125, 25, 25));

            //Down Facing Idle
            downIdleToweled.Add(new Rectangle(50, 100, 25, 25));
            downIdleToweled.Add(new Rectangle(100, 125, 25, 25));
            
            //Side Facing Idle
            sideIdleToweled.Add(new Rectangle(100, 75, 25, 25));
            sideIdleToweled.Add(new Rectangle(75, 75, 25, 25));

            //Punch
            punchFramesToweled.Add(new Rectangle(75, 100, 25, 25));
        }

        /// <summary>
        /// Adds scaled time, then either cycles frameCounter through the state's list or runs a
        /// timed state to its end. Cycling sets animationTimer back to zero instead of subtracting,
        /// so time past the threshold is lost; at 60 steps a second an idle frame lasts 0.8 s plus
        /// up to one step.
        /// </summary>
        public virtual void AdvanceAnimation(GameTime gameTime)
        {
            float elapsed = ((float)gameTime.ElapsedGameTime.TotalSeconds) * GameManager.timeScale;
            animationTimer += elapsed;

            // Maps speed in pixels per second to 1 at rest and 0 at 160; 80 gives 0.5, and speeds
            // above 160 give a negative value.
            runningAnimationScaler = 1f - (ConvertUnits.ToDisplayUnits(body.LinearVelocity.Length()) / 160f);
            switch (currentAnimationState)
            {
                case AnimationState.idle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    // Wraps after the last frame, so the two-frame idle alternates 0, 1, 0.
                    if (frameCounter >= idleFrames.Count)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.blinking:
                    if (animationTimer >= blinkingTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter > blinkingFrames.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.runningSide:
                    if (animationTimer >= runningTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter > runningSide.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.runningUp:
                    if (animationTimer >= runningTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter > runningUp.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.runningDown:
                    if (animationTimer >= runningTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter > runningDown.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.upIdle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter >= upIdle.Count)
                    {
                        frameCounter = 0;
                    }
                    break;

                case AnimationState.downIdle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter >= downIdle.Count)
                    {
                        frameCounter = 0;
                    }
                    break;

                // Hits are checked on every step of the punch, not just once. scanForPunchHits
                // skips targets that are already stunned or KOed, so each target is hit once per
                // punch.
                case AnimationState.punching:
                    scanForPunchHits();
                    // After 0.2 seconds the punch ends. Resetting punchTimer here as well makes
                    // the cooldown run from the end of the punch rather than its start.
                    if (animationTimer >= punchDuration)
                    {
                        currentAnimationState = AnimationState.idle;
                        animationTimer = 0f;
                        punchTimer = 0;
                    }
                    break;

                // The frame is picked by elapsed time, not by counting: frame 0 up to 0.08 s,
                // frame 1 up to 0.16 s, then frame 2. Leaving the stun after 0.3 s does not reset
                // frameCounter, so idle starts with a counter of 2, and the idle case wraps it to
                // 0 on its next step because 2 is not less than idleFrames.Count.
                case AnimationState.stunned:
                    if (animationTimer <= .08f)
                        frameCounter = 0;
                    else if (animationTimer <= .16f)
                        frameCounter = 1;
                    else
                        frameCounter = 2;

                    if (animationTimer >= stunnedTime)
                    {
                        currentAnimationState = AnimationState.idle;
                    }
                    break;

                // Uses the same time-based frames as a stun but has no exit here, so the NPC stays
                // on the last KO frame.
                case AnimationState.KOed:
                    if (animationTimer <= .08f)
                        frameCounter = 0;
                    else if (animationTimer <= .16f)
                        frameCounter = 1;
                    else
                        frameCounter = 2;
                    break;

                // Both rage frames are the same cell, so the cycle changes nothing visible; the
                // shaking comes from the jitter in Update.
                case AnimationState.enraged:
                    if (animationTimer >= rageTime)
                    {
                        animationTimer = 0;
                        frameCounter++;
                    }
                    if (frameCounter >= rageFrames.Count)
                    {
                        frameCounter = 0;
                    }
                    break;


            }
        }

        #region Controller Methods

        /// <summary>
        /// AI punch trigger. Only performPunch resets punchScanTimer, so once 0.8 s have passed the
        /// NPC punches on the first step the protagonist is within punchRange, subject to
        /// performPunch's cooldown.
        /// </summary>
        public void considerPunch(float elapsed)
        {
            punchScanTimer += elapsed;
            if (punchScanTimer >= punchScanThreshold && Shower.protag.currentAnimationState != Protag.AnimationState.KOed)
            {
                if (Vector2.Distance(body.Position, Shower.protag.body.Position) <= punchRange)
                {
                    performPunch();
                }
            }
        }

        /// <summary>
        /// Drives this NPC from gamepad one's left stick and B button; Update here does not call
        /// it. Stunned, KOed and enraged NPCs cannot steer, and the punch branch has its own
        /// separate check.
        /// </summary>
        public void handleController()
        {
            if (activeMovement)
            {
                // Saving the previous state before polling is what makes the B check fire only on
                // the press edge.
                oldPadState = padState;
                padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);

                // Stick Y is positive upward while screen Y grows downward, hence the sign flip.
                moveVector = new Vector2(padState.ThumbSticks.Left.X, -padState.ThumbSticks.Left.Y);

                if (currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.KOed && currentAnimationState != AnimationState.enraged)
                {

                    // Inside the dead zone the stick is zeroed and damping rises to 10, so the
                    // body stops quickly. Outside it damping drops back to 3 for free running.
                    if (moveVector.Length() <= Controller.deadZone)
                    {
                        moveVector = Vector2.Zero;
    
                        isAccelerating = false;
                        body.LinearDamping = 10f;
                    }
                    else
                    {
                        isAccelerating = true;
                        body.LinearDamping = 3f;
                    }

                    // Diagonals with Y beyond 0.6 either way count as vertical. A stick at exactly
                    // X 0 matches neither branch, so pure up or down input changes neither the
                    // direction nor the running state.
                    if (padState.ThumbSticks.Left.X > 0)
                    {
                        if (padState.ThumbSticks.Left.Y > .6)
                        {
                            direction = Direction.up;
                            // A running state never overwrites an active punch, but the facing
                            // still updates.
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningUp;
                        }
                        else if (padState.ThumbSticks.Left.Y < -.6)
                        {
                            direction = Direction.down;
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningDown;
                        }
                        else
                        {
                            direction = Direction.right;
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.FlipHorizontally;
                        }
                    }
                    else if (padState.ThumbSticks.Left.X < 0)
                    {
                        if (padState.ThumbSticks.Left.Y > .6)
                        {
                            direction = Direction.up;
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningUp;
                        }
                        else if (padState.ThumbSticks.Left.Y < -.6)
                        {
                            direction = Direction.down;
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningDown;
                        }
                        else
                        {
                            direction = Direction.left;
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.None;
                        }
                    }

                    if (moveVector != Vector2.Zero)
                    {
                        isAccelerating = true;
                        // The force scales with stick deflection, up to accel at full tilt.
                        body.ApplyForce(moveVector * accel);
                    }
                }
               
                //handle attacks
                if (padState.IsButtonDown(Buttons.B) && oldPadState.IsButtonUp(Buttons.B))
                {
                    if(currentAnimationState != AnimationState.stunned && punchingEnabled && currentAnimationState != AnimationState.KOed && currentAnimationState != AnimationState.enraged)
                        performPunch();
                }

            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Starts a punch if the cooldown has passed and no punch is in progress. The hits
        /// themselves happen in AdvanceAnimation through scanForPunchHits.
        /// </summary>
        public void performPunch()
        {
            if (punchTimer >= punchCoolDownThreshold && currentAnimationState != AnimationState.punching)
            {
                // rand.Next(-15, 16) yields -15 through 15, so the pitch shifts by up to 0.15
                // either way; for example, -7 gives -0.07.
                float rand1 = ((float)rand.Next(-15, 16))/100f;
                Game1.punch.Play(.5f*MenuManager.sfxVolume , 0 + rand1, 0);
                // Zeroing animationTimer makes the 0.2 s punch window count from now. Zeroing
                // punchScanTimer restarts the AI's 0.8 s wait.
                animationTimer = 0;
                punchTimer = 0;
                currentAnimationState = AnimationState.punching;
                punchScanTimer = 0f;
            }
        }

        /// <summary>
        /// Reaction to being hit. It picks stun or knockout, plays effects and pushes the body away
        /// along knockBackDirection. It may also strip the towel, and in the PaperworkFacility
        /// scene it counts paperworkHealth down toward a scripted knockout.
        /// </summary>
        public void getStunned(Vector2 knockBackDirection)
        {
            animationTimer = 0f;
            currentFrame = 0;
            int bodyThrust = 450;
            float rand = (float)this.rand.Next(-15, 16)/100f;

            // Next(0, 101) gives 0 to 100. The values 81 through 100 are 20 of 101 outcomes, about
            // 20 percent, and they mean a knockout with a harder push of 600.
            if (this.rand.Next(0, 101) > 80)
            {
                currentAnimationState = AnimationState.KOed;
                Game1.fallen.Play(.5f * MenuManager.sfxVolume, 0 + rand, 0);
                bodyThrust = 600;
            }
            else
                currentAnimationState = AnimationState.stunned;

            Game1.stunned.Play(.5f * MenuManager.sfxVolume, 0 + rand, 0);
            // A second copy at pitch -0.9 layers a lower tone under the randomised one.
            Game1.stunned.Play(.5f * MenuManager.sfxVolume, -.9f, 0);
            ParticleManager.addSmokeCloud(worldLocation, ConvertUnits.ToDisplayUnits(knockBackDirection) * 4.5f);
            ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(knockBackDirection), 25, ConvertUnits.ToDisplayUnits(body.LinearVelocity));
            if (StoryManager.currentScene == StoryManager.Scene.PaperworkFacility) paperworkHealth--;
            // Normalising first makes the push exactly bodyThrust however far apart the fighters
            // were. A zero direction is skipped because it cannot be normalised. Once
            // paperworkHealth reaches zero, the launch below replaces this normal push.
            if (knockBackDirection != Vector2.Zero && paperworkHealth > 0)
            {
                knockBackDirection.Normalize();
                knockBackDirection = knockBackDirection * bodyThrust;
                body.ApplyForce(knockBackDirection);
            }
            Camera.shakeCamera();
            // The towel falls only once: clearing toweled makes later hits skip this, and Source
            // switches to the plain frames.
            if (nekkid && toweled)
            {
                toweled = false;
                ParticleManager.addTowel(worldLocation + new Vector2(0, 30), ConvertUnits.ToDisplayUnits(knockBackDirection) * .5f);
            }
            if (StoryManager.currentScene == StoryManager.Scene.PaperworkFacility)
            {
                // With paperworkHealth starting at 10, the tenth hit in this scene reaches here.
                // It brings slow motion at 0.1, a launch with a force of 9000, the next story
                // phase, death sounds, stopped fight music and frozen goons.
                if (!(paperworkHealth > 0))
                {
                    body.LinearDamping = 3f;
                    GameManager.timeScale = .1f;
                    body.Restitution = .5f;
                    currentAnimationState = AnimationState.KOed;
                    // A zero direction stays zero, so the multiply gives no launch force.
                    if (knockBackDirection != Vector2.Zero)
                        knockBackDirection.Normalize();
                    knockBackDirection *= 9000;
                    body.ApplyForce(knockBackDirection);
                    StoryManager.nextPhase();
                    Game1.deathSound.Play(MenuManager.sfxVolume * 0.5f, 0, 0);
                    Game1.KOEchoed.Play(MenuManager.sfxVolume * .5f, 0, 0);
                    StoryManager.fightMusic.Stop();
                    foreach (Goon g in StoryManager.Goons)
                    {
                        g.activeMovement = false;
                    }
                }
            }
            
        }

        /// <summary>
        /// Hits every eligible target strictly closer than punchRange in simulation units: the
        /// protagonist and any other NPC in Shower.npcList, so crowded NPCs can knock each other
        /// down. The direction passed is the raw offset, which getStunned normalises.
        /// </summary>
        public void scanForPunchHits()
        {
            Vector2 direction;
            if (Shower.protag.currentAnimationState != Protag.AnimationState.stunned && Shower.protag.currentAnimationState != Protag.AnimationState.KOed)
                if (Vector2.Distance(Shower.protag.body.Position, body.Position) < punchRange)
                {
                    direction = Shower.protag.body.Position - body.Position;
                    Shower.protag.getStunned(direction);
                    Camera.shakeCamera();
                }

            foreach (ShowerNPC g in Shower.npcList)
            {
                // g != this keeps the puncher from hitting itself. Skipping stunned and KOed
                // targets prevents repeat hits within one punch.
                if (g.currentAnimationState != AnimationState.stunned && g.currentAnimationState != AnimationState.KOed && g != this)
                    if (Vector2.Distance(g.body.Position, body.Position) < punchRange)
                    {
                        direction = g.body.Position - body.Position;
                        g.getStunned(direction);
                        Camera.shakeCamera();
                    }
            }
        }

        /// <summary>
        /// Pushes the body toward waypoints[0] with a force of accel along the unit direction and
        /// sets a running state from the angle. Arriving within 10 pixels removes the waypoint.
        /// With no waypoints left, or while stunned or KOed, damping rises to 10 so the body stops.
        /// </summary>
        public void moveToWaypoint()
        {
            if (waypoints.Count > 0 && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.KOed)
            {
                Vector2 destination = Vector2.Zero;
                body.LinearDamping = 5f;
                float distance = 9999999f;

                // A player waypoint re-reads the protagonist's position on every call, so the NPC
                // keeps chasing until it gets within 10 pixels and then drops the waypoint.
                if (waypoints[0].waypointType == NPCWaypoint.WaypointType.player)
                    destination = ConvertUnits.ToDisplayUnits(Shower.protag.body.Position);
                else destination = waypoints[0].destination;

                Vector2 movementDirection = Vector2.Zero;
                // Both points are in display units, so the threshold of 10 is in pixels.
                movementDirection = (destination - ConvertUnits.ToDisplayUnits((body.Position)));
                distance = movementDirection.Length();

                if (distance > 10f)
                {
                    if (movementDirection != Vector2.Zero)
                    {
                        movementDirection.Normalize();
                        isAccelerating = true;
                    }

                    if (movementDirection != Vector2.Zero)
                    {
                        // With screen Y pointing down, Atan2 gives -90 degrees for up and 90 for
                        // down. For example, a direction of (0.5, 0.866) is 60 degrees and runs
                        // sideways facing right.
                        float movementAngle = VectorToAngle(movementDirection);
                        movementAngle = MathHelper.ToDegrees(movementAngle);
                        if (movementAngle <= -70 && movementAngle >= -110)
                        {
                            currentAnimationState = AnimationState.runningUp;
                        }
                        else if (movementAngle >= 70 && movementAngle <= 110)
                        {
                            currentAnimationState = AnimationState.runningDown;
                        }
                        else if (movementAngle < 70 && movementAngle > -70)
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.FlipHorizontally;
                        }
                        else
                        {
                            // The remaining angles, beyond 110 or below -110, point left and use
                            // the unflipped art.
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.None;
                        }
                        body.ApplyForce(movementDirection * accel);
                    }
                }
                else
                {
                    waypoints.RemoveAt(0);
                }
            }
            else body.LinearDamping = 10f;
        }

        #endregion


        #region Drawing

        /// <summary>
        /// Skipped once alive is false. Position, origin and tint come from the Sprite base.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (alive)
                spriteBatch.Draw(Texture, ScreenCenter, Source, tintColor, rotation, RelativeCenter, scale, effects, drawLayer);
        }

        /// <summary>
        /// Draws one fixed cell of Game1.Assets at 30 percent azure, scaled 4 and centred on (12,
        /// 12), offset from the camera-transformed worldLocation. Only the flip follows the current
        /// animation.
        /// </summary>
        public override void DrawShadow(SpriteBatch spriteBatch)
        {
            if (shadowOn)
            {
                spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation) + new Vector2(12f, 12f), new Rectangle(50, 0, 25, 25), Color.Azure * .3f, 0f, new Vector2(12f, 12f), 4f, effects, drawLayer);
            }
        }


        #endregion


        #region Helper Functions

        /// <summary>
        /// Converts an angle in radians to a unit vector; for unit input it is the inverse of
        /// VectorToAngle.
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Returns radians in the range -pi to pi, measured from +X toward +Y.
        /// </summary>
        public float VectorToAngle(Vector2 vector)
        {
            return (float)Math.Atan2(vector.Y, vector.X);
        }

        #endregion
    }
}
