/*
 * Drives the referee, a physics-backed skater that follows a queue of waypoints, picks a sprite
 * from its state and facing, and plays timed fallen, stunned and signalling sequences. Update
 * reads the body position, advances the animation, then steers toward the first waypoint; how
 * waypoints are chosen depends on the game state. In normal play, reaching a waypoint removes it
 * and switches the referee to celebrating. AdvanceAnimation ends the celebration after
 * refCelebrateTime, and Update then generates a fresh position. setFade darkens the sprite as the
 * body moves above y = 0, and sharp turns spawn ice particles at a limited rate.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;

namespace BloodHockey
{
    class Ref : HockeyMan
    {
        public int fudge = 0;
        /// <summary>
        /// Two-frame skating cycles, one per facing. Source clamps every index against
        /// refSkatingSide.Count, so the up and down lists must stay at least as long as the side
        /// list.
        /// </summary>
        public List<Rectangle> refSkatingSide = new List<Rectangle>();
        public List<Rectangle> refSkatingUp = new List<Rectangle>();
        public List<Rectangle> refSkatingDown = new List<Rectangle>();

        /// <summary>
        /// refSignal is the celebration cycle and refStunned the stunned sequence. Both are indexed
        /// by the timing in AdvanceAnimation.
        /// </summary>
        public List<Rectangle> refSignal = new List<Rectangle>();
        public List<Rectangle> refStunned = new List<Rectangle>();

        /// <summary>
        /// The celebration flips frames every 0.2 s and lasts 4 s, about 20 flips.
        /// refCelebrateTimer counts toward that limit and is reset when the celebration ends.
        /// </summary>
        public float frameTimeCelebrate = 0.2f;
        public float refCelebrateTime = 4.0f;
        public float refCelebrateTimer = 0;

        public int celebrateFrame = 0;

        /// <summary>
        /// Picks the sprite rectangle for the current state. Skating uses the walk cycle while
        /// accelerating, a fixed skid frame when isSkidding is set, and a fixed standing frame per
        /// facing when coasting. States with no branch of their own fall back to frames, to which
        /// the constructor adds its frame argument.
        /// </summary>
        public override Rectangle Source
        {
            get
            {
                if (state == CharacterState.skating)
                {
                    if (isAccelerating)
                    {
                        if (direction == CharacterDirection.down)
                        {
                            if (isSkidding)
                                return new Rectangle(0, 25, 25, 25);
                            return refSkatingDown[(int)MathHelper.Clamp(currentFrame, 0, refSkatingSide.Count - 1)];
                        }
                        if (direction == CharacterDirection.up)
                        {
                            if (isSkidding)
                                return new Rectangle(0, 50, 25, 25);
                            return refSkatingUp[(int)MathHelper.Clamp(currentFrame, 0, refSkatingSide.Count - 1)];
                        }
                        if (isSkidding)
                            return new Rectangle(100, 25, 25, 25);
                        return refSkatingSide[(int)MathHelper.Clamp(currentFrame, 0, refSkatingSide.Count - 1)];
                    }
                    if (direction == CharacterDirection.down)
                        return new Rectangle(0, 25, 25, 25);
                    if (direction == CharacterDirection.up)
                        return new Rectangle(0, 50, 25, 25);
                    // Left and right share this frame. Facing comes from effect, which
                    // moveToWayPoint flips for rightward travel.
                    return new Rectangle(50, 0, 25, 25);
                }
                if (state == CharacterState.fallen)
                    return AnimationFallen[(int)MathHelper.Clamp(currentFrame, 0, AnimationFallen.Count - 1)];

                if (state == CharacterState.celebrating)
                    return refSignal[(int)MathHelper.Clamp(celebrateFrame, 0, refSignal.Count - 1)];
                if (state == CharacterState.stunned)
                    return refStunned[(int)MathHelper.Clamp(currentFrame, 0, refStunned.Count - 1)];
                if (state == CharacterState.punching)
                    return frames[currentFrame];

                return frames[currentFrame];
            }
        }
        /// <summary>
        /// Every timer is scaled by GameManager.timeScale, so a time scale of 0 freezes both the
        /// referee's animation and its timed state changes.
        /// </summary>
        public override void AdvanceAnimation(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            if (state == CharacterState.skating)
            {
                if (isAccelerating)
                {
                    if (!Expired)
                    {
                        timeForCurrentFrame += elapsed;

                        if (timeForCurrentFrame >= FrameTimeSkating)
                        {
                            // Source clamps the resulting frame to the referee's two-frame lists,
                            // whatever count AnimationSkatingSide has.
                            currentFrame = (currentFrame + 1) % (AnimationSkatingSide.Count - 1);
                            timeForCurrentFrame = 0.0f;
                        }
                    }
                }
            }
            else if (state == CharacterState.shooting)
            {
            }

            else if (state == CharacterState.checking)
            {
            }
            else if (state == CharacterState.fallen)
            {
                timeForCurrentFrame += elapsed;

                // Frames follow time spent in the state: up to 0.08 s shows frame 0, up to 0.16 s
                // frame 1, and after that frame 2 holds. For example, 0.1 s shows frame 1.
                if (timeForCurrentFrame <= 0.08f)
                {
                    currentFrame = 0;
                }
                else if (timeForCurrentFrame <= 0.16f)
                {
                    currentFrame = 1;
                }
                else
                    currentFrame = 2;

                if (timeForCurrentFrame >= fallenThreshold)
                {
                    // During a fight the referee stays down past fallenThreshold. In other states
                    // it returns to skating, and the shot flags are cleared so no shot state
                    // carries over.
                    if (GameManager.currentGameState != GameManager.gameState.playingFighting)
                    {
                        state = CharacterState.skating;
                        shooting = false;
                        isCharging = false;
                        isShotCooldown = false;
                    }
                }
            }
            else if (state == CharacterState.celebrating)
            {
                timeForCurrentFrame += elapsed;
                refCelebrateTimer += elapsed;

                if (timeForCurrentFrame >= frameTimeCelebrate)
                {
                    // With three signal frames the modulus is 2, so the cycle runs 0, 1, 0, 1 and
                    // index 2 is never reached; it holds the same rectangle as index 1.
                    celebrateFrame = (celebrateFrame + 1) % (refSignal.Count - 1);
                    timeForCurrentFrame = 0.0f;
                }

                // Ending the celebration here is what lets Update resume steering, because the
                // normal-play block there is skipped while celebrating.
                if (refCelebrateTimer >= refCelebrateTime)
                {
                    refCelebrateTimer = 0;
                    state = CharacterState.skating;
                }
            }
            else if (state == CharacterState.angry)
            {
            }
            else if (state == CharacterState.stunned)
            {
                timeForCurrentFrame += elapsed;

                if (timeForCurrentFrame <= 0.08f)
                {
                    currentFrame = 0;
                }
                else if (timeForCurrentFrame <= 0.16f)
                {
                    currentFrame = 1;
                }
                else
                    currentFrame = 2;

                // Same frame timing as fallen, but recovery after stunnedTime happens in every
                // game state.
                if (timeForCurrentFrame >= stunnedTime)
                {
                    state = CharacterState.skating;
                    shooting = false;
                    isCharging = false;
                    isShotCooldown = false;
                }
            }
        }

        /// <summary>
        /// Field initialisers run before the constructor body, so
        /// GameManager.FaceOffPositionsRight1 must already hold an element when a Ref is created.
        /// </summary>
        public Vector2 centerFaceOffPosition = GameManager.FaceOffPositionsRight1[0] + new Vector2(-50, -40);
        /// <summary>
        /// The base receives a dynamic body on the referee team, and the body settings below then
        /// override its physics for this character.
        /// </summary>
        public Ref(Vector2 location, Texture2D texture, Rectangle frame)
          : base(location, texture, frame, Vector2.Zero, BodyType.Dynamic, 10, HockeyMan.Team.referee, true)
        {
            Texture = texture;
            worldLocation = location;

            frames.Add(frame);

            playerSize = CharacterSize.referee;

            body.FixedRotation = true;
            body.Restitution = 0.5f;
            // Sleeping is off so the forces from moveToWayPoint always move the body. Fixed
            // rotation keeps the body from spinning on contact, and damping of 0.96 slows the
            // referee once forces stop.
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(location);
            body.LinearDamping = 0.96f;

            #region Rectangles
            // The inherited fallen frames are cleared and replaced with the referee's own sheet
            // positions. The side cycle is cleared too, while the up and down lists start empty on
            // each new instance.
            this.AnimationFallen.Clear();
            this.AnimationFallen.Add(new Rectangle(0, 100, 25, 25));
            this.AnimationFallen.Add(new Rectangle(25, 100, 25, 25));
            this.AnimationFallen.Add(new Rectangle(100, 0, 25, 25));

            refSkatingSide.Clear();
            refSkatingSide.Add(new Rectangle(0, 0, 25, 25));
            refSkatingSide.Add(new Rectangle(25, 0, 25, 25));

            refSkatingDown.Add(new Rectangle(25, 25, 25, 25));
            refSkatingDown.Add(new Rectangle(50, 25, 25, 25));

            refSkatingUp.Add(new Rectangle(25, 50, 25, 25));
            refSkatingUp.Add(new Rectangle(50, 50, 25, 25));

            startingPosition = GameManager.FaceOffPositionsRight1[0] + new Vector2(-47, -40);

            refSignal.Add(new Rectangle(50, 0, 25, 25));
            refSignal.Add(new Rectangle(75, 0, 25, 25));
            refSignal.Add(new Rectangle(75, 0, 25, 25));

            refStunned.Add(new Rectangle(25, 100, 25, 25));
            refStunned.Add(new Rectangle(0, 100, 25, 25));
            refStunned.Add(new Rectangle(0, 75, 25, 25));

            #endregion
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The shadow is drawn first, 12 pixels right and down from worldLocation, with
            // tintColor scaled to a fifth. The referee sprite chosen by Source follows at its
            // screen centre.
            spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation + new Vector2(12, 12)), shadow, tintColor * 0.2f, rotation, RelativeCenter, scale, effect, drawLayer);

            spriteBatch.Draw(Texture, ScreenCenter, Source, TintColor, rotation, RelativeCenter, scale, effect, drawLayer);
        }
        public override void Update(GameTime gameTime)
        {
            // worldLocation is refreshed from the body before anything reads it. refskidTimer
            // grows every frame so that refspawnIceSkids can throttle particles.
            worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset;

            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            refskidTimer += elapsed;

            AdvanceAnimation(gameTime);

            // Requires at least one puck in PhysicsManager.puckList; only the first puck's zone is
            // followed.
            puckZone = PhysicsManager.puckList[0].zone;

            if (GameManager.currentGameState == GameManager.gameState.playingFighting)
            {
                // In a fight the referee's target is fightLocation, added only when the queue is
                // empty, so any waypoints left over from normal play are followed first.
                if (wayPoints.Count == 0)
                    wayPoints.Add(new WayPoint(GameManager.fightLocation, false, WayPoint.Target.none));
                if (wayPoints.Count > 0)
                    moveToWayPoint(wayPoints[0]);
            }


            // While celebrating, this block is skipped and puckZoneOld is not updated, so a zone
            // change that happens during a celebration is still detected once it ends.
            if (state != CharacterState.celebrating && GameManager.currentGameState == GameManager.gameState.playingNormal)
            {
                //Zone changeups for refs
                //To create a new waypoint whenever a zone change occurs
                if (puckZone != puckZoneOld)
                {
                    // A zone change throws away the remaining route, so the referee reacts to the
                    // new zone at once instead of finishing old waypoints.
                    wayPoints.Clear();
                    generateNewPosition();
                }

                if(wayPoints.Count == 0)
                {
                    generateNewPosition(); 
                }


                puckZoneOld = puckZone;

                // A controlled referee keeps its waypoints but is not steered here.
                if (!isControlled)
                {
                    if (wayPoints.Count > 0)
                    {
                        moveToWayPoint(wayPoints[0]);
                    }
                }
            }
            // Other game states steer toward the first waypoint here; normal play and fights
            // steer in their own blocks above.
            if (wayPoints.Count > 0 && GameManager.currentGameState != GameManager.gameState.playingNormal && GameManager.currentGameState != GameManager.gameState.playingFighting)
            {
                moveToWayPoint(wayPoints[0]);
            }

            setFade();
        }

        /// <summary>
        /// Steers toward one waypoint per call: it picks a target, sets facing from the direction,
        /// then applies force, or finishes the waypoint once close enough. Removing the reached
        /// waypoint here is what lets Update move on to the next one.
        /// </summary>
        public override void moveToWayPoint(WayPoint wayPoint)
        {
            Vector2 seekLocation = Vector2.Zero;

            //Determine travel vector
            travelVector = Vector2.Zero;

            float distanceToWayPoint = 0;
            if (wayPoint.target == WayPoint.Target.none)
            {
                seekLocation = wayPoint.Destination;

                travelVector = seekLocation - ConvertUnits.ToDisplayUnits(body.Position);
                distanceToWayPoint = travelVector.Length();

                isAccelerating = false;
            }
            else 
            {
                // Any target other than none chases the first puck's current position, and the
                // waypoint's own destination is not used.
                seekLocation = ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position);
                travelVector = seekLocation - ConvertUnits.ToDisplayUnits(body.Position);
                distanceToWayPoint = travelVector.Length();

                isAccelerating = false;
            }

            // isAccelerating ends up true only when there is distance to cover. Normalising gives
            // a unit vector, so the applied force depends on accel alone.
            if (travelVector != Vector2.Zero)
            {
                travelVector = Vector2.Normalize(travelVector);
                isAccelerating = true;
            }

            //Set the character direction.
            if (travelVector != Vector2.Zero)
            {
                if (state != CharacterState.shooting && state != CharacterState.fallen)
                {
                    float angle = VectorToAngle(travelVector);
                    angle = MathHelper.ToDegrees(angle);
                    // Angle bands in degrees: -110 to -70 faces up, 70 to 110 faces down, strictly
                    // between -70 and 70 faces right with the sprite flipped, and anything else
                    // faces left. For example, 90 gives down and 180 gives left.
                    if (angle <= -70 && angle >= -110)
                    {
                        direction = CharacterDirection.up;
                    }
                    else if (angle >= 70 && angle <= 110)
                    {
                        direction = CharacterDirection.down;
                    }
                    else if (angle < 70 && angle > -70)
                    {
                        direction = CharacterDirection.right;
                        effect = SpriteEffects.FlipHorizontally;
                    }
                    else
                    {
                        direction = CharacterDirection.left;
                        effect = SpriteEffects.None;
                    }
                }
            }



            // Fallen, stunned, shooting and checking referees get no steering force here and keep
            // their state.
            if (state != CharacterState.fallen && state != CharacterState.stunned && state != CharacterState.shooting && state != CharacterState.checking && state != CharacterState.shooting)
            {
                // isSkidding is reset on each call and set again only on a sharp turn, so Source
                // shows the skid frame just on those frames.
                isSkidding = false;

                if (!wayPoint.HardStop)
                {
                    // Ordinary waypoints count as reached within 20 units and are braked with a
                    // force of 1.2 × accel against the travel direction.
                    if (distanceToWayPoint <= 20)
                    {

                        if (wayPoint.HardStop)
                        {
                            body.LinearVelocity = Vector2.Zero;
                        }
                        else
                            body.ApplyForce(-travelVector * accel * 1.2f);

                        isAccelerating = false;

                        wayPoints.RemoveAt(0);
                        // In normal play each reached waypoint starts a celebration, which pauses
                        // steering until AdvanceAnimation returns the state to skating.
                        if (GameManager.currentGameState == GameManager.gameState.playingNormal)
                            state = CharacterState.celebrating;
                    }
                    else
                    {
                        state = CharacterState.skating;
                        isAccelerating = true;
                        // Half of accel is applied toward the target on each call while outside
                        // the arrival radius.
                        body.ApplyForce(travelVector * accel * 0.5f);

                        //This is used to get skid marks
                        if (travelVector != Vector2.Zero)
                        {
                            float angle1 = MathHelper.ToDegrees((float)Math.Atan2(body.LinearVelocity.X, -body.LinearVelocity.Y));
                            float angle2 = MathHelper.ToDegrees((float)Math.Atan2(travelVector.X, -travelVector.Y));

                            // Both angles come from Atan2(x, -y), so 0° points up the screen and
                            // 90° to the right, and the difference is folded into 0 to 180. For
                            // example, moving right (90°) while the target lies straight down
                            // (180°) gives 90, which is at least 85 and counts as a skid.
                            float diff = Math.Abs(angle1 - angle2) % 360;
                            if (diff > 180)
                                diff = 360 - diff;

                            if (diff >= 85)
                            {
                                isSkidding = true;
                                refspawnIceSkids();
                            }
                        }
                    }
                }
                else
                {
                    if (distanceToWayPoint <= 2) // Forces the AI to be exact
                    {

                        // Hard-stop waypoints need the referee within 2 units and then zero its
                        // velocity, so it halts on the spot.
                        if (wayPoint.HardStop)
                        {
                            body.LinearVelocity = Vector2.Zero;
                        }
                        else
                            body.ApplyForce(-travelVector * accel * 1.2f *.5f);

                        isAccelerating = false;

                        wayPoints.RemoveAt(0);
                        if (GameManager.currentGameState == GameManager.gameState.playingNormal)
                            state = CharacterState.celebrating;
                    }
                    else
                    {
                        // Same approach force and skid test as the ordinary branch above.
                        state = CharacterState.skating;
                        isAccelerating = true;
                        body.ApplyForce(travelVector * accel * 0.5f);

                        //This is used to get skid marks
                        if (travelVector != Vector2.Zero)
                        {
                            float angle1 = MathHelper.ToDegrees((float)Math.Atan2(body.LinearVelocity.X, -body.LinearVelocity.Y));
                            float angle2 = MathHelper.ToDegrees((float)Math.Atan2(travelVector.X, -travelVector.Y));

                            float diff = Math.Abs(angle1 - angle2) % 360;
                            if (diff > 180)
                                diff = 360 - diff;

                            if (diff >= 85)
                            {
                                isSkidding = true;
                                refspawnIceSkids();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Brightness follows the body's display y: 1 at y ≥ 0, falling linearly to 0 at y = -100.
        /// For example, y = -50 gives 1 - 0.5 = 0.5. Alpha stays at 1, and Draw scales the shadow
        /// by this same tint.
        /// </summary>
        public void setFade()
        {
            float Ypos = ConvertUnits.ToDisplayUnits(body.Position.Y);
            float fade = 0;
            if (Ypos >= 0)
            {
                fade = 1f;
            }
            else if (Ypos > -100)
            {
                fade = 1 - (Ypos / -100);
            }

            tintColor = new Color(fade, fade, fade);
        }
        #region particle dynamics
        public float refskidTimer = 0f;
        /// <summary>
        /// 0.017 s allows about one skid particle per 60 Hz frame. refskidTimer is advanced in
        /// Update and reset on each spawn.
        /// </summary>
        public float refskidTime = 0.017f;
        public void refspawnIceSkids()
        {
            if (refskidTimer >= refskidTime)
            {
                refskidTimer = 0;
                // The particle starts at the body, points against the travel direction and carries
                // the current velocity in display units.
                ParticleManager.addIceParticle(ConvertUnits.ToDisplayUnits(body.Position), -travelVector, ConvertUnits.ToDisplayUnits(body.LinearVelocity));
            }
        }
        #endregion
    }
}
