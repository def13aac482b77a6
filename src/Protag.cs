/*
 * The player character reads the first gamepad's left stick and B button, pushes a Farseer circle
 * body with forces, and picks a sprite-sheet cell from its current animation state. Each Update
 * advances the animation on last frame's state, then reads input, adds to the punch cooldown,
 * follows any queued waypoints and copies the body position back into worldLocation.
 * currentAnimationState is shared by all of these: input, punches, stuns and waypoint steering
 * each write it, and Source reads it with frameCounter and toweled to choose a rectangle.
 * getDressed and getNekkid swap the texture and rebuild the frame lists. While a punch lasts,
 * nearby NPCs, Goons and shower NPCs are stunned; being hit stuns or knocks out this character,
 * and in the paperwork scene it counts down a health pool that ends the fight.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;
using FarseerPhysics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace BloodHockey
{
    class Protag : Sprite
    {
        /// <summary>
        /// Selects which frame list Source reads and how AdvanceAnimation steps frames. fallen has
        /// no case in either, so it draws idleFrames[0] and its timer runs without moving frames.
        /// stunned and KOed pick frames from fixed time thresholds instead of looping.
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
        /// Last facing set by handleController; Update uses it to choose the idle pose once the
        /// stick is released. moveToWaypoint has a local variable with the same name and never
        /// writes this field.
        /// </summary>
        public enum Direction
        {
            up,
            down,
            left,
            right
        }

        #region animation vars
        public AnimationState currentAnimationState = AnimationState.idle;
        /// <summary>
        /// Starting to the right means the first idle pose is drawn flipped horizontally.
        /// </summary>
        public Direction direction = Direction.right;

        /// <summary>
        /// Each rectangle is a 25x25 cell of the sprite sheet; with scale 4 it is drawn 100 pixels
        /// square.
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

        /// <summary>
        /// Both entries are the same cell, so the enraged pose is a still frame; the shaking comes
        /// from the position jitter in Update.
        /// </summary>
        public List<Rectangle> rageFrames = new List<Rectangle>();

        /// <summary>
        /// Consumed front to back by moveToWaypoint; the first entry is removed once the body is
        /// within 10 display units of its target.
        /// </summary>
        public List<NPCWaypoint> waypoints = new List<NPCWaypoint>();

        /// <summary>
        /// These lists stay empty until getNekkid fills them; Source reads them only while toweled
        /// is true, and only for the idle, running and punch states.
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
        /// Index into the active frame list. Source clamps it to that list's range, so a value left
        /// over from a longer list shows the last frame instead of indexing past the end.
        /// </summary>
        public int frameCounter = 0;
        /// <summary>
        /// Scaled seconds since the last frame step, or since a punch or stun began.
        /// </summary>
        public float animationTimer = 0.0f;

        public bool shadowOn = true;
        /// <summary>
        /// Compared with the distance between body positions, so it is in simulation units, not
        /// pixels.
        /// </summary>
        public float punchRange = 2f;
        public bool toweled = false;
        /// <summary>
        /// getStunned drops the towel only when both nekkid and toweled are true.
        /// </summary>
        public bool nekkid = false;

        /// <summary>
        /// Seconds per frame for the looping states, measured in time scaled by
        /// GameManager.timeScale.
        /// </summary>
        public float idleTime = 0.8f;
        public float blinkingTime = 0.2f;
        public float runningTime = 0.16f;
        /// <summary>
        /// Total length of a stun; the stun's three frames switch at 0.08 s and 0.16 s.
        /// </summary>
        public float stunnedTime = 0.3f;

        /// <summary>
        /// Checked only by Draw; the body keeps simulating when this is false.
        /// </summary>
        public bool alive = true;

        #endregion

        public Body body;

        #region input vars
        /// <summary>
        /// Subtracted from the body position in display units to get worldLocation.
        /// </summary>
        public Vector2 bodyOffset = new Vector2(14, 38);
        /// <summary>
        /// Current and previous pad reads, kept so the B button counts only on the frame it goes
        /// down.
        /// </summary>
        GamePadState padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.None);
        GamePadState oldPadState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.None);
        /// <summary>
        /// When false, handleController neither reads the pad nor moves or punches.
        /// </summary>
        public bool activeMovement = true;
        /// <summary>
        /// Left stick with Y negated, because the stick reports up as positive while screen Y grows
        /// downward.
        /// </summary>
        Vector2 moveVector = new Vector2(0, 0);
        /// <summary>
        /// Force multiplier; a fully pushed stick gives a force of length 8.
        /// </summary>
        public float accel = 8f;
        public float minimumSpeed = 75f;
        
        #endregion

        #region special flags
        public float upDot = 0f;
        public float downDot = 0f;
        public float rightDot = 0f;
        public float leftDot = 0f;

        /// <summary>
        /// Cleared at the start of every Update and set again by handleController or
        /// moveToWaypoint; when it stays false, Update may switch to an idle pose.
        /// </summary>
        public bool isAccelerating = false;
        public float runningAnimationScaler = 1f;
        /// <summary>
        /// Reset when a punch starts and again when it ends, so the 0.08 s cooldown is measured
        /// from the end of the previous punch.
        /// </summary>
        public float punchTimer = 0f;
        public float punchCoolDownThreshold = 0.08f;
        public float punchDuration = 0.2f;

        /// <summary>
        /// One generator per instance, used for enraged jitter, sound pitch variation and the
        /// knockout roll.
        /// </summary>
        public System.Random rand;

        /// <summary>
        /// Hits left in the paperwork scene; getStunned decrements it there and runs the final
        /// knockout when it reaches zero.
        /// </summary>
        public int paperworkHealth = 10;
        public float rageTime = 0.07f;

        /// <summary>
        /// Off by default, so B does nothing until other code enables punching.
        /// </summary>
        public bool punchingEnabled = false;
        #endregion

        /// <summary>
        /// Sets the sprite to four times size, loads the default frame lists, and creates the
        /// physics body at the given pixel location.
        /// </summary>
        public Protag(Vector2 Location, Texture2D Texture, Rectangle Frame, Vector2 Velocity, AnimationState state) : base(Location, Texture, Frame, Velocity)
        {
            alive = true;
            scale = 4;
            #region animation setup
            currentAnimationState = state;

            // The Frame passed in becomes the first idle frame; getDressed uses cell (0,0) in this
            // slot instead.
            idleFrames.Add(Frame);
            idleFrames.Add(new Rectangle(25, 0, 25, 25));

            runningSide.Add(new Rectangle(50, 0, 25, 25));
            runningSide.Add(new Rectangle(75, 0, 25, 25));

            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            upIdle.Add(new Rectangle(75, 50, 25, 25));
            upIdle.Add(new Rectangle(100, 50, 25, 25));

            downIdle.Add(new Rectangle(75, 25, 25, 25));
            downIdle.Add(new Rectangle(100, 25, 25, 25));

            sideIdle.Add(new Rectangle(0, 0, 25, 25));
            sideIdle.Add(new Rectangle(25, 0, 25, 25));

            punchFrames.Add(new Rectangle(125, 50, 25, 25));

            stunnedFrame.Add(new Rectangle(125, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 0, 25, 25));

            KOedFrames.Add(new Rectangle(125, 75, 25, 25));
            KOedFrames.Add(new Rectangle(100, 75, 25, 25));
            KOedFrames.Add(new Rectangle(125, 0, 25, 25));

            rageFrames.Add(new Rectangle(25, 100, 25, 25));
            rageFrames.Add(new Rectangle(25, 100, 25, 25));
            #endregion

            // Farseer circle of radius 0.5 simulation units and density 0.32 in the story world,
            // with this instance as its user data.
            body = BodyFactory.CreateCircle(Game1.storyWorld, 0.5f, 0.32f, this);

            body.BodyType = FarseerPhysics.Dynamics.BodyType.Dynamic;
            // Fixed rotation keeps collisions from spinning the body; sleeping is disabled so the
            // body is simulated every step even when it is at rest.
            body.FixedRotation = true;
            body.Restitution = 0.2f;
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(Location);
            // Damping 3 is the moving value; handleController switches between 3 and 10, and
            // moveToWaypoint uses 5.
            body.LinearDamping = 3f;

            rand = new System.Random();
        }

        /// <summary>
        /// The order matters: animation advances on last frame's state, input and waypoints then
        /// set new state and forces, and worldLocation is read from the body last.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // GameManager.timeScale drops to 0.1 at the paperwork knockout, which slows animation
            // and punch timing along with the rest of the game.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            AdvanceAnimation(gameTime);

            // Reset before handleController and moveToWaypoint so only this frame's input or
            // steering can mark the character as moving.
            isAccelerating = false;

            handleController();

            punchTimer += elapsed;

            // Waypoint steering runs after stick input, so its forces add to the stick's and its
            // damping and animation choices override them.
            if (waypoints.Count > 0)
            {
                moveToWaypoint();
            }

            worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset;

            if (currentAnimationState == AnimationState.enraged)
            {
                // Recomputed from the body rather than added to the line above, so the jitter
                // never builds up; rand.Next(-2, 3) gives -2 to 2 pixels on each axis every frame.
                worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset + new Vector2(rand.Next(-2, 3), rand.Next(-2, 3));
                ParticleManager.addChargeParticle(WorldCenter, 1);
            }

            // Idle fallback only when nothing is pushing the body and no punch, stun, knockout or
            // rage owns the animation.
            if (!isAccelerating && currentAnimationState != AnimationState.punching && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.KOed && currentAnimationState != AnimationState.enraged)
            {
                if(moveVector.Length() <= Controller.deadZone)
                {
                    // Left-facing side frames draw unflipped and right-facing ones flipped, so the
                    // sheet's side cells face left. Up and down idles keep the previous flip.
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

        #region animation Helper Methods

        /// <summary>
        /// Picks the frame list for the current state and towel flag, clamping frameCounter into
        /// range. Punches always show their first frame. Blinking, stunned, KOed and enraged read
        /// the untoweled lists even while toweled.
        /// </summary>
        public override Rectangle Source
        {
            get
            {
                if (!toweled)
                {
                    switch (currentAnimationState)
                    {
                        case AnimationState.idle: return idleFrames[(int)MathHelper.Clamp(frameCounter, 0, idleFrames.Count - 1)];
                        case AnimationState.blinking: return blinkingFrames[(int)MathHelper.Clamp(frameCounter, 0, blinkingFrames.Count - 1)];
                        case AnimationState.runningSide: return runningSide[(int)MathHelper.Clamp(frameCounter, 0, runningSide.Count - 1)];
                        case AnimationState.runningUp: return runningUp[(int)MathHelper.Clamp(frameCounter, 0, runningUp.Count - 1)];
                        case AnimationState.runningDown: return runningDown[(int)MathHelper.Clamp(frameCounter, 0, runningDown.Count - 1)];
                        case AnimationState.downIdle: return downIdle[(int)MathHelper.Clamp(frameCounter, 0, downIdle.Count - 1)];
                        case AnimationState.upIdle: return upIdle[(int)MathHelper.Clamp(frameCounter, 0, upIdle.Count - 1)];
                        case AnimationState.punching: return punchFrames[0];
                        case AnimationState.stunned: return stunnedFrame[(int)MathHelper.Clamp(frameCounter, 0, stunnedFrame.Count - 1)];
                        case AnimationState.KOed: return KOedFrames[(int)MathHelper.Clamp(frameCounter, 0, KOedFrames.Count - 1)];
                        case AnimationState.enraged: return rageFrames[(int)MathHelper.Clamp(frameCounter, 0, rageFrames.Count - 1)];
                        // Reached only by fallen, which has no frame list of its own.
                        default: return idleFrames[0];
                    }
                }
                else
                {
                    switch (currentAnimationState)
                    {
                        case AnimationState.idle: return idleFramesToweled[(int)MathHelper.Clamp(frameCounter, 0, idleFramesToweled.Count - 1)];
                        case AnimationState.blinking: return blinkingFrames[(int)MathHelper.Clamp(frameCounter, 0, blinkingFrames.Count - 1)];
                        case AnimationState.runningSide: return runningSideToweled[(int)MathHelper.Clamp(frameCounter, 0, runningSideToweled.Count - 1)];
                        case AnimationState.runningUp: return runningUpToweled[(int)MathHelper.Clamp(frameCounter, 0, runningUpToweled.Count - 1)];
                        case AnimationState.runningDown: return runningDownToweled[(int)MathHelper.Clamp(frameCounter, 0, runningDownToweled.Count - 1)];
                        case AnimationState.downIdle: return downIdleToweled[(int)MathHelper.Clamp(frameCounter, 0, downIdleToweled.Count - 1)];
                        case AnimationState.upIdle: return upIdleToweled[(int)MathHelper.Clamp(frameCounter, 0, upIdleToweled.Count - 1)];
                        case AnimationState.punching: return punchFramesToweled[0];
                        case AnimationState.stunned: return stunnedFrame[(int)MathHelper.Clamp(frameCounter, 0, stunnedFrame.Count - 1)];
                        case AnimationState.KOed: return KOedFrames[(int)MathHelper.Clamp(frameCounter, 0, KOedFrames.Count - 1)];
                        case AnimationState.enraged: return rageFrames[(int)MathHelper.Clamp(frameCounter, 0, rageFrames.Count - 1)];
                        default: return idleFrames[0];
                    }
                }
            }
        }

        /// <summary>
        /// Restores the main texture and rebuilds the untoweled lists. Clearing first keeps
        /// repeated calls from adding duplicate frames. rageFrames and the toweled lists are left
        /// unchanged, and nekkid stays set.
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

            idleFrames.Add(new Rectangle(0, 0, 25, 25));
            idleFrames.Add(new Rectangle(25, 0, 25, 25));

            runningSide.Add(new Rectangle(50, 0, 25, 25));
            runningSide.Add(new Rectangle(75, 0, 25, 25));

            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            upIdle.Add(new Rectangle(75, 50, 25, 25));
            upIdle.Add(new Rectangle(100, 50, 25, 25));

            downIdle.Add(new Rectangle(75, 25, 25, 25));
            downIdle.Add(new Rectangle(100, 25, 25, 25));

            sideIdle.Add(new Rectangle(0, 0, 25, 25));
            sideIdle.Add(new Rectangle(25, 0, 25, 25));

            punchFrames.Add(new Rectangle(125, 50, 25, 25));

            stunnedFrame.Add(new Rectangle(125, 75, 25, 25));
            stunnedFrame.Add(new Rectangle(100, 75, 25, 25));

            stunnedFrame.Add(new Rectangle(100, 0, 25, 25));

            KOedFrames.Add(new Rectangle(125, 75, 25, 25));
            KOedFrames.Add(new Rectangle(100, 75, 25, 25));

            KOedFrames.Add(new Rectangle(125, 0, 25, 25));
        }

        /// <summary>
        /// Switches to the shower texture and sets both flags. Rows 0 to 50 of that sheet go into
        /// the untoweled lists and rows 75 to 125 into the toweled ones, so Source shows towel
        /// frames until getStunned drops the towel.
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

            runningSide.Add(new Rectangle(50, 0, 25, 25));
            runningSide.Add(new Rectangle(75, 0, 25, 25));

            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            upIdle.Add(new Rectangle(50, 50, 25, 25));
            upIdle.Add(new Rectangle(75, 50, 25, 25));

            downIdle.Add(new Rectangle(50, 25, 25, 25));
            downIdle.Add(new Rectangle(100, 50, 25, 25));

            sideIdle.Add(new Rectangle(100, 0, 25, 25));
            sideIdle.Add(new Rectangle(75, 0, 25, 25));

            punchFrames.Add(new Rectangle(75, 25, 25, 25));

            stunnedFrame.Add(new Rectangle(125, 25, 25, 25));
            stunnedFrame.Add(new Rectangle(125, 50, 25, 25));

            stunnedFrame.Add(new Rectangle(100, 25, 25, 25));

            KOedFrames.Add(new Rectangle(125, 25, 25, 25));
            KOedFrames.Add(new Rectangle(125, 50, 25, 25));

            KOedFrames.Add(new Rectangle(125, 0, 25, 25));

            idleFramesToweled.Add(new Rectangle(0, 75, 25, 25));
            idleFramesToweled.Add(new Rectangle(25, 75, 25, 25));

            runningSideToweled.Add(new Rectangle(50, 75, 25, 25));
            runningSideToweled.Add(new Rectangle(75, 75, 25, 25));

            runningDownToweled.Add(new Rectangle(0, 100, 25, 25));
            runningDownToweled.Add(new Rectangle(25, 100, 25, 25));

            runningUpToweled.Add(new Rectangle(0, 125, 25, 25));
            runningUpToweled.Add(new Rectangle(25, 125, 25, 25));

            upIdleToweled.Add(new Rectangle(50, 125, 25, 25));
            upIdleToweled.Add(new Rectangle(75, 125, 25, 25));

            downIdleToweled.Add(new Rectangle(50, 100, 25, 25));
            downIdleToweled.Add(new Rectangle(100, 125, 25, 25));

            sideIdleToweled.Add(new Rectangle(100, 75, 25, 25));
            sideIdleToweled.Add(new Rectangle(75, 75, 25, 25));

            punchFramesToweled.Add(new Rectangle(75, 100, 25, 25));
        }
        /// <summary>
        /// Adds scaled time to animationTimer. Looping states step frameCounter each time the timer
        /// reaches their period and wrap it back to 0. Punch, stun and knockout instead run from
        /// the time since they began. Example: idle at 0.8 s per frame over two frames gives a 1.6
        /// s cycle.
        /// </summary>
        public virtual void AdvanceAnimation(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            animationTimer += elapsed;

            // 1 at rest, falling to 0 at 160 display units per second; at 80 it is 0.5.
            runningAnimationScaler = 1 - (ConvertUnits.ToDisplayUnits(body.LinearVelocity.Length()) / 160);
            switch (currentAnimationState)
            {
                case AnimationState.idle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0f;
                        frameCounter++;
                    }

                    // The wrap check runs on every frame, not only after a step, so a counter left
                    // at 2 by a stun drops back to 0 when idle begins.
                    if (frameCounter > idleFrames.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;
                case AnimationState.blinking:
                    if (animationTimer >= blinkingTime)
                    {
                        animationTimer = 0f;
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
                        animationTimer = 0f;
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
                        animationTimer = 0f;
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
                        animationTimer = 0f;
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
                        animationTimer = 0f;
                        frameCounter++;
                    }

                    if (frameCounter > upIdle.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;
                case AnimationState.downIdle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0f;
                        frameCounter++;
                    }

                    if (frameCounter > downIdle.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;
                case AnimationState.punching:
                    // Hit scanning runs on every frame of the punch, not just the first.
                    scanForPunchHits();

                    // After 0.2 s the punch ends in idle, and both timers restart so the cooldown
                    // begins here.
                    if (animationTimer >= punchDuration)
                    {
                        currentAnimationState = AnimationState.idle;
                        animationTimer = 0f;
                        punchTimer = 0f;
                    }
                    break;
                // Frames come from elapsed time, not from stepping: up to 0.08 s shows frame 0, up
                // to 0.16 s frame 1, and after that frame 2.
                case AnimationState.stunned:
                    if (animationTimer <= 0.08f)
                        frameCounter = 0;
                    else if (animationTimer <= 0.16f)
                        frameCounter = 1;
                    else
                        frameCounter = 2;

                    if (animationTimer >= stunnedTime)
                    {
                        // animationTimer is not reset here, so idle's first step comes when it
                        // reaches 0.8, about 0.5 s later.
                        currentAnimationState = AnimationState.idle;
                    }
                    break;
                // Same frame timing as a stun, but there is no exit: this class only leaves KOed
                // when another getStunned call rolls a plain stun.
                case AnimationState.KOed:
                    if (animationTimer <= 0.08f)
                        frameCounter = 0;
                    else if (animationTimer <= 0.16f)
                        frameCounter = 1;
                    else
                        frameCounter = 2;
                    break;
                case AnimationState.enraged:
                    if (animationTimer >= rageTime)
                    {
                        animationTimer = 0f;
                        frameCounter++;
                    }

                    if (frameCounter > rageFrames.Count - 1)
                    {
                        frameCounter = 0;
                    }
                    break;
            }
        }
        #endregion

        #region control methods
        /// <summary>
        /// The pad is read while stunned or enraged so edge detection on B stays current, but
        /// movement and punches are held back in those states.
        /// </summary>
        public void handleController()
        {
            if (activeMovement)
            {
                // - Then & Now
                oldPadState = padState;
                padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.None);

                moveVector = new Vector2(padState.ThumbSticks.Left.X, -padState.ThumbSticks.Left.Y);

                #region movement logic
                // Stun, knockout and rage lock movement: no force, no damping change and no change
                // of facing.
                if(currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.KOed && currentAnimationState != AnimationState.enraged)
                {
                    // Inside the dead zone the stick is ignored and damping 10 brakes the body
                    // quickly. Outside it, damping 3 lets the body glide.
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

                    // The sign of X picks the side, and a raw Y beyond ±0.6 (up is positive here)
                    // overrides it to up or down. Example: a stick of (0.3, 0.8) faces up. With X
                    // exactly 0 nothing here changes, so a straight vertical push keeps the
                    // previous facing and animation. This block does not check the dead zone; when
                    // the stick is inside it, Update later swaps the running state for an idle
                    // one.
                    if (padState.ThumbSticks.Left.X > 0.0f)//right
                    {
                        if (padState.ThumbSticks.Left.Y > 0.6f)
                        {
                            direction = Direction.up;
                            // A running state does not cut a punch short, but facing and flip
                            // still follow the stick.
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningUp;
                        }
                        else if (padState.ThumbSticks.Left.Y < -0.6f)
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
                    else if (padState.ThumbSticks.Left.X < 0.0f)//left
                    {
                        if (padState.ThumbSticks.Left.Y > 0.6f)
                        {
                            direction = Direction.up;
                            if (currentAnimationState != AnimationState.punching)
                                currentAnimationState = AnimationState.runningUp;
                        }
                        else if (padState.ThumbSticks.Left.Y < -0.6f)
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

                    // The force uses the raw stick vector, so partial tilt gives a proportionally
                    // smaller push.
                    if (moveVector != Vector2.Zero)
                    {
                        isAccelerating = true;
                        body.ApplyForce(moveVector * accel);
                    }
                }
                
                #endregion

                // Fires only on the frame B goes from up to down, so holding it does not repeat
                // punches.
                if (padState.IsButtonDown(Buttons.B) && oldPadState.IsButtonUp(Buttons.B))
                {
                    if (currentAnimationState != AnimationState.stunned && punchingEnabled && currentAnimationState != AnimationState.KOed && currentAnimationState != AnimationState.enraged)
                        performPunch();
                }
            }
        }

        /// <summary>
        /// Ignored during a punch or within 0.08 s of the last one ending. Once started,
        /// AdvanceAnimation does the hit scanning and ends the punch.
        /// </summary>
        public void performPunch()
        {
            if (punchTimer >= punchCoolDownThreshold && currentAnimationState != AnimationState.punching)
            {
                // rand.Next(-15, 16) yields -15 to 15, so the pitch varies by up to ±0.15.
                float pitch = (rand.Next(-15, 16) / 100.0f);

                Game1.punch.Play(0.5f * MenuManager.sfxVolume,0.0f+pitch,0.0f);
                animationTimer = 0f;
                punchTimer = 0f;

                currentAnimationState = AnimationState.punching;
            }
        }

        /// <summary>
        /// Starts a stun or a knockout, plays sounds and particles, and pushes the body away along
        /// knockBackDirection. In the paperwork scene it spends one health point and, at zero, runs
        /// the final knockout.
        /// </summary>
        public void getStunned(Vector2 knockBackDirection)
        {
            animationTimer = 0f;
            // This is the base class's frame field; stun frames are chosen from animationTimer in
            // AdvanceAnimation.
            currentFrame = 0;
            float pitch = (rand.Next(-15, 16) / 100.0f);

            // rand.Next(0, 101) yields 0 to 100, so 11 of 101 values (about 11%) give a knockout.
            // In the paperwork scene only the health pool can cause one.
            if (rand.Next(0, 101) >= 90 && StoryManager.currentScene != StoryManager.Scene.PaperworkFacility)
            {
                currentAnimationState = AnimationState.KOed;
                Game1.fallen.Play(0.5f * MenuManager.sfxVolume, 0.0f + pitch, 0.0f);
            }
            else
                currentAnimationState = AnimationState.stunned;

            Game1.stunned.Play(0.5f * MenuManager.sfxVolume, 0.0f + pitch, 0.0f);
            // The same sound is layered at pitch -0.9 under the randomly pitched copy.
            Game1.stunned.Play(0.5f * MenuManager.sfxVolume, -0.9f, 0.0f);

            ParticleManager.addSmokeCloud(worldLocation, ConvertUnits.ToDisplayUnits(knockBackDirection) * 4.5f);
            ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(knockBackDirection), 25, ConvertUnits.ToDisplayUnits(body.LinearVelocity));

            // Decremented before the knockback check, so the hit that brings health to 0 skips the
            // 300 push and gets the 9000 one below. Starting from 10, the tenth hit is the final
            // one.
            if (StoryManager.currentScene == StoryManager.Scene.PaperworkFacility)
                paperworkHealth--;

            if (knockBackDirection != Vector2.Zero && paperworkHealth > 0)
            {
                // Vector2 is a struct, so normalizing and scaling here changes only this copy, not
                // the caller's vector.
                knockBackDirection.Normalize();
                knockBackDirection *= 300;
                body.ApplyForce(knockBackDirection);
            }

            Camera.shakeCamera();

            // Runs after the knockback scaling, so the towel's speed comes from the scaled vector
            // when a push was applied, and from the raw one otherwise.
            if (nekkid && toweled)
            {
                toweled = false;

                ParticleManager.addTowel(worldLocation + new Vector2(0,30), ConvertUnits.ToDisplayUnits(knockBackDirection) * 0.5f);
            }

            // Final knockout: time slows to a tenth, the body bounces more, the fight music stops,
            // the story moves on, and every Goon stops moving.
            if(StoryManager.currentScene == StoryManager.Scene.PaperworkFacility)
                if (paperworkHealth <= 0)
                {
                    body.LinearDamping = 3f;
                    GameManager.timeScale = 0.1f;
                    body.Restitution = 0.5f;
                    currentAnimationState = AnimationState.KOed;

                    // With a zero direction the 9000 force is zero, so the knockout happens in
                    // place.
                    if (knockBackDirection != Vector2.Zero)
                        knockBackDirection.Normalize();
                    knockBackDirection *= 9000;
                    body.ApplyForce(knockBackDirection);

                    StoryManager.nextPhase();
                    Game1.deathSound.Play(MenuManager.sfxVolume * 0.5f, 0.0f, 0.0f);
                    Game1.KOEchoed.Play(MenuManager.sfxVolume * 0.5f, 0.0f, 0.0f);
                    StoryManager.fightMusic.Stop();

                    foreach (Goon g in StoryManager.Goons)
                    {
                        g.activeMovement = false;
                    }

                }
        }

        /// <summary>
        /// Stuns every target whose body is within punchRange simulation units. Targets already
        /// stunned are skipped, and shower NPCs also skip KOed, so each frame of the punch reaches
        /// only fresh targets. Each hit shakes the camera, so several hits shake it several times.
        /// </summary>
        public void scanForPunchHits()
        {
            Vector2 stunDirection;

            foreach (NPC o in StoryManager.NPCs)
            {
                if (o.currentAnimationState != NPC.AnimationState.stunned)
                    if (Vector2.Distance(o.body.Position, body.Position) < punchRange)
                    {
                        // The push direction points from this body to the target and is not
                        // normalized here.
                        stunDirection = o.body.Position - body.Position;
                        o.getStunned(stunDirection);
                        Camera.shakeCamera();
                    }
            }
            foreach (Goon o in StoryManager.Goons)
            {
                if (o.currentAnimationState != Goon.AnimationState.stunned)
                    if (Vector2.Distance(o.body.Position, body.Position) < punchRange)
                    {
                        stunDirection = o.body.Position - body.Position;
                        o.getStunned(stunDirection);
                        Camera.shakeCamera();
                    }
            }

            // The shower NPC list is scanned only during the Shower scene.
            if (StoryManager.currentScene == StoryManager.Scene.Shower)
            {
                foreach (ShowerNPC o in Shower.npcList)
                {
                    if (o.currentAnimationState != ShowerNPC.AnimationState.stunned && o.currentAnimationState != ShowerNPC.AnimationState.KOed)
                        if (Vector2.Distance(o.body.Position, body.Position) < punchRange)
                        {
                            stunDirection = o.body.Position - body.Position;
                            o.getStunned(stunDirection);
                            Camera.shakeCamera();
                        }
                }
            }
        }

        #endregion

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Uses the base class's screen position and origin with Source, so the drawn cell
            // follows animation state and towel flag.
            if (alive)
            spriteBatch.Draw(Texture, ScreenCenter, Source, tintColor, rotation, RelativeCenter, scale, effects, drawLayer);
        }

        public override void DrawShadow(SpriteBatch spriteBatch)
        {
            if (shadowOn)
            {
                // A fixed 25x25 cell from the shared assets at 30% opacity, drawn at four times
                // size around worldLocation shifted 12 pixels, and flipped with the sprite.
                spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation) + new Vector2(12, 12), new Rectangle(50, 0, 25, 25), Color.Azure * 0.3f, 0, new Vector2(12, 12), 4f, effects, drawLayer);
            }
        }

        public Vector2 AngleToVector(float angle)
        {
            // Takes radians and returns a unit vector.
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        public float VectorToAngle(Vector2 vector)
        {
            // Returns radians from -π to π; since screen Y grows downward, negative angles point
            // up on screen.
            return (float)Math.Atan2(vector.Y, vector.X);
        }

        /// <summary>
        /// Steers toward the first waypoint with a constant force. When the body arrives within 10
        /// display units it idles and removes that waypoint, so the next Update targets the next
        /// one. Update calls this only while the list is not empty.
        /// </summary>
        public void moveToWaypoint()
        {
            if (waypoints.Count > 0 && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.KOed)
            {
                Vector2 target = Vector2.Zero;
                // Runs after handleController, so this damping replaces the 3 or 10 the stick
                // logic set this frame.
                body.LinearDamping = 5f;

                float distance = 9999999f;
                // A player waypoint chases the shower protag's current body position; any other
                // waypoint uses its fixed destination, in display units.
                if (waypoints[0].waypointType == NPCWaypoint.WaypointType.player)
                    target = ConvertUnits.ToDisplayUnits(Shower.protag.body.Position);
                else
                    target = waypoints[0].destination;

                Vector2 Direction = Vector2.Zero;

                Direction = target - ConvertUnits.ToDisplayUnits(body.Position);
                distance = Direction.Length();

                if (distance > 10f)
                {
                    if (Direction != Vector2.Zero)
                    {
                        Direction.Normalize();
                        isAccelerating = true;
                    }
                    if (Direction != Vector2.Zero)
                    {
                        float angle = VectorToAngle(Direction);

                        angle = MathHelper.ToDegrees(angle);

                        #region Direction logic
                        // Angles are in degrees with Y down: -110 to -70 runs up, 70 to 110 runs
                        // down, between -70 and 70 runs right (flipped), and anything else runs
                        // left. Example: a target straight to the left gives 180 and falls to the
                        // last branch.
                        if (angle <= -70f && angle >= -110f)
                        {
                            currentAnimationState = AnimationState.runningUp;
                        }
                        else if (angle >= 70f && angle <= 110f)
                        {
                            currentAnimationState = AnimationState.runningDown;
                        }
                        else if (angle < 70f && angle > -70f)
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.FlipHorizontally;
                        }
                        else
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.None;
                        }

                        // Direction is a unit vector here, so the force is always 8, however far
                        // the target is.
                        body.ApplyForce(Direction * accel);
                        #endregion
                    }
                }
                else
                {
                    currentAnimationState = AnimationState.idle;
                    // Arrival always faces right, and the direction field is left unchanged.
                    effects = SpriteEffects.FlipHorizontally;
                    waypoints.RemoveAt(0);
                }
            }
            else
                body.LinearDamping = 10f;
        }
    }

}
