/*
 * Drives one hostile character in story mode: a Farseer circle body that chases the player along
 * waypoints, picks a sprite frame from its motion and state, and punches anything within reach.
 * Each Update advances the animation and may rebuild the waypoint list from a sight test against
 * the facility's barrier rectangles. It then pushes the body toward the first waypoint, may start
 * a punch, copies the body position back to the drawn location and derives a running or idle pose
 * from the velocity. currentAnimationState, frameCounter and animationTimer are shared by Update,
 * AdvanceAnimation and Source, so a state change in one decides which frame list the others use.
 * The body works in simulation units, while waypoints, barriers and sight tests use display units,
 * converted through ConvertUnits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics;



namespace BloodHockey{
    /// <summary>
    /// Extends Sprite and sets its worldLocation, effects and scale; every Update rewrites
    /// worldLocation from the physics body, so moving the goon means moving the body.
    /// </summary>
    class Goon : Sprite
    {
        //PHYSICS AND MOVEMENT
        public Body body;
        //STATES
        public enum AnimationState { idle, blinking, runningSide, runningUp, runningDown, upIdle, downIdle, stunned, scared, punching };
        /// <summary>
        /// Last facing recorded by Update's velocity test; it only chooses which idle pose to show
        /// once the goon stops pushing.
        /// </summary>
        public enum Direction { up, down, left, right };
        public AnimationState currentAnimationState = AnimationState.idle;
        public Direction direction = Direction.right;

        /// <summary>
        /// Each rectangle is a 25 by 25 pixel cell of the sprite sheet, drawn at scale 4; Source
        /// indexes the list matching the current state with frameCounter.
        /// </summary>
        public List<Rectangle> idleFrames = new List<Rectangle>();
        public List<Rectangle> blinkingFrames = new List<Rectangle>();
        public List<Rectangle> runningSide = new List<Rectangle>();
        public List<Rectangle> runningUp = new List<Rectangle>();
        public List<Rectangle> runningDown = new List<Rectangle>();
        public List<Rectangle> upIdle = new List<Rectangle>();
        public List<Rectangle> downIdle = new List<Rectangle>();
        public List<Rectangle> sideIdle = new List<Rectangle>();
        public List<Rectangle> stunnedFrames = new List<Rectangle>();
        public List<Rectangle> scaredFrames = new List<Rectangle>();
        public List<Rectangle> punchFrames = new List<Rectangle>();

        /// <summary>
        /// Route used front to back: moveToWaypoint steers toward waypoints[0] and removes normal
        /// entries within 10 pixels, but never removes a player entry, which follows the player's
        /// live position.
        /// </summary>
        public List<NPCWaypoint> waypoints = new List<NPCWaypoint>();

        /// <summary>
        /// Shared by all states, so Source clamps it whenever a state with fewer frames takes over.
        /// </summary>
        public int frameCounter = 0;
        /// <summary>
        /// Scaled seconds since the last frame step, or since the last stun or punch began;
        /// AdvanceAnimation compares it with the per-state times below.
        /// </summary>
        public float animationTimer = 0.0f;
        public bool shadowOn = true;
        /// <summary>
        /// When scareable, getStunned sets scared, and the stun then ends in the scared state
        /// instead of idle.
        /// </summary>
        public bool scareable = false;
        public bool scared = false;
        /// <summary>
        /// Gates considerPunch in Update.
        /// </summary>
        public bool aggroed = true;
        /// <summary>
        /// Gates Navigate; with it off, the route changes only through collisions with other goons
        /// and waypoint arrival.
        /// </summary>
        public bool LOSisOn = true;

        /// <summary>
        /// Position in the scared shake cycle: jitter for the first 0.5 s of each shakeTime cycle.
        /// Starting at 0.6 skips the jitter, so the first shake begins 0.7 s (1.3 − 0.6) after
        /// entering scared.
        /// </summary>
        public float shakeTimer = 0.6f;
        public float shakeTime = 1.3f;
        public Vector2 shakeVector = new Vector2(0,0);
        /// <summary>
        /// Compared with distances between body positions, so it is in simulation units, not
        /// pixels.
        /// </summary>
        public float punchRange = 2.0f;
        /// <summary>
        /// The constructor's Location, in display units.
        /// </summary>
        public Vector2 spawnPoint = new Vector2(0,0);

        /// <summary>
        /// Seconds each frame is held: idleTime for idle, upIdle and downIdle, runningTime for the
        /// three running states.
        /// </summary>
        public float idleTime = 0.8f;
        public float blinkingTime = 0.2f;
        public float runningTime = 0.16f;
        /// <summary>
        /// Reset when a punch starts and again when it ends, so the punchCoolDownThreshold wait in
        /// performPunch counts from the end of the last punch.
        /// </summary>
        public float punchTimer = 0.0f;
        public float punchCoolDownThreshold = 0.300f;
        /// <summary>
        /// Length of the punching state; scanForPunchHits runs every frame for this long.
        /// </summary>
        public float punchDuration = 0.200f;
        /// <summary>
        /// Only performPunch resets it, so once it passes punchScanThreshold the range check in
        /// considerPunch runs every frame until a punch actually starts.
        /// </summary>
        public float punchScanTimer = 0.0f;
        public float punchScanThreshold = 1.500f;
        /// <summary>
        /// Pixels subtracted from the body centre to get worldLocation.
        /// </summary>
        public Vector2 bodyOffset = new Vector2(14, 38);
        /// <summary>
        /// When false, moveToWaypoint does nothing, including its damping changes.
        /// </summary>
        public bool activeMovement = true;

        Vector2 moveVector = new Vector2(0, 0);
        /// <summary>
        /// Force magnitude per frame, applied along a unit direction toward the target.
        /// </summary>
        public float accel = 5.0f;
        /// <summary>
        /// Speed in pixels per second at or below which Update treats the body as stopped.
        /// </summary>
        public float minimumSpeed = 75.0f;

        /// <summary>
        /// Velocity components along each screen axis, recomputed in Update; screen Y grows
        /// downward, so up is −Y.
        /// </summary>
        public float upDot = 0.0f;
        public float downDot = 0.0f;
        public float rightDot = 0.0f;
        public float leftDot = 0.0f;
        /// <summary>
        /// Cleared at the start of each Update and set by moveToWaypoint when it pushes; while
        /// false, Update falls back to an idle pose.
        /// </summary>
        public bool isAccelerating = false;
        public Random rand;
        /// <summary>
        /// 1 minus the speed in pixels per second over 160: 80 px/s gives 0.5, and it goes negative
        /// above 160 px/s.
        /// </summary>
        public float runningAnimationScaler = 1.0f;
        public float stunnedTime = 0.300f;
        /// <summary>
        /// Last scanLOS result from Navigate; true means a barrier lies between this goon and the
        /// player.
        /// </summary>
        public bool debugLOS = false;

        /// <summary>
        /// Builds the frame tables, then a dynamic circle body of radius 0.5 and density 0.32 at
        /// Location converted to simulation units. Fixed rotation keeps the circle from spinning,
        /// sleeping is off so forces always act, and linear damping 10 brings it to rest quickly
        /// when nothing pushes.
        /// </summary>
        public Goon(Vector2 Location, Texture2D Texture, Rectangle Frame, Vector2 Velocity, AnimationState state)
            : base(Location, Texture, Frame, Velocity)
        {
            // 25 pixel frames become 100 pixels on screen.
            scale = 4.0f;
            currentAnimationState = state;
            // idleFrames and sideIdle hold the same two cells; runningSide starts on the same cell
            // as idle.
            idleFrames.Add(new Rectangle(25, 0, 25, 25));
            idleFrames.Add(new Rectangle(50, 75, 25, 25));
            runningSide.Add(new Rectangle(25, 0, 25, 25));
            runningSide.Add(new Rectangle(50, 0, 25, 25));

            runningDown.Add(new Rectangle(0, 25, 25, 25));
            runningDown.Add(new Rectangle(25, 25, 25, 25));

            runningUp.Add(new Rectangle(0, 50, 25, 25));
            runningUp.Add(new Rectangle(25, 50, 25, 25));

            upIdle.Add(new Rectangle(50, 50, 25, 25));
            upIdle.Add(new Rectangle(75, 75, 25, 25));

            downIdle.Add(new Rectangle(50, 25, 25, 25));
            downIdle.Add(new Rectangle(25, 75, 25, 25));

            sideIdle.Add(new Rectangle(25, 0, 25, 25));
            sideIdle.Add(new Rectangle(50, 75, 25, 25));

            stunnedFrames.Add(new Rectangle(100, 50, 25, 25));
            stunnedFrames.Add(new Rectangle(75, 50, 25, 25));
            stunnedFrames.Add(new Rectangle(75, 25, 25, 25));

            scaredFrames.Add(new Rectangle(200, 100, 25, 25));

            punchFrames.Add(new Rectangle(100, 0, 25, 25));

            spawnPoint = Location;

            // this is passed as user data here and also stored in body.UserData below, so
            // collision code can get back to the Goon.
            body = BodyFactory.CreateCircle(Game1.storyWorld, 0.5f, 0.32f, this);
            rand = new Random();
            body.BodyType = BodyType.Dynamic;
            body.FixedRotation = true;
            body.Restitution = 0.2f;
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(Location);
            body.LinearDamping = 10.0f;
            // Routes Farseer contact events to body_OnCollision.
            body.OnCollision += new OnCollisionEventHandler(body_OnCollision);
            body.UserData = this;
        }

        /// <summary>
        /// When the other fixture's user data is a Goon, the route becomes the navigation point
        /// nearest the player followed by the player itself. Any other contact leaves the route
        /// alone. Returning true lets Farseer resolve the contact normally.
        /// </summary>
        bool body_OnCollision(Fixture fixtureA, Fixture fixtureB, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            if (fixtureB.UserData as Goon != null)
            {
                waypoints.Clear();
                waypoints.Add(new NPCWaypoint(nearestNAVToPlayer()));
                waypoints.Add(new NPCWaypoint(NPCWaypoint.WaypointType.player));
            }

            return true;
        }

        /// <summary>
        /// Per-frame step, in a fixed order: animation, punch cooldown, scared shake, route, push,
        /// punch check, position sync, then pose selection from velocity.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // timeScale stretches or shrinks every timer in this class, since AdvanceAnimation
            // scales the same way.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds*GameManager.timeScale;

            AdvanceAnimation(gameTime);
            punchTimer += elapsed;

            // Cleared before moveToWaypoint so a push from the previous frame cannot keep the
            // running pose.
            isAccelerating = false;

            // With shakeTimer at 0.2 the sprite jitters; at 0.9 it is still; at 1.3 the cycle
            // wraps to 0.
            if (currentAnimationState == AnimationState.scared)
            {
                shakeTimer += elapsed;
                if (shakeTimer <= 0.5f)
                    shakeVector = new Vector2((float)rand.Next(-1, 2), (float)rand.Next(-1, 2));
                else
                    shakeVector = Vector2.Zero;

                if(shakeTimer >= shakeTime)
                {
                    shakeTimer = 0f;
                }
            }

            // Only the first player is chased; the route is rebuilt every frame once the alarm is
            // up.
            if (LOSisOn && PaperworkFacility.alarmTriggered && StoryManager.playerSprite[0].alive)
                Navigate();

            // With the player dead no force is applied, and damping slows the body to a stop.
            if(StoryManager.playerSprite[0].alive)
                moveToWaypoint();

            if (aggroed)
            {
                considerPunch(elapsed);
            }

            // Display-unit body centre minus bodyOffset.
            worldLocation = ConvertUnits.ToDisplayUnits(body.Position)-bodyOffset;
                            

            

            // Chooses the running pose from the last physics velocity. When the body is already
            // moving, this overrides the pose moveToWaypoint set this frame.
            if (body.LinearVelocity != Vector2.Zero && currentAnimationState !=AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.punching)
            {
                upDot = Vector2.Dot(body.LinearVelocity, -Vector2.UnitY);
                leftDot = Vector2.Dot(body.LinearVelocity, -Vector2.UnitX);
                downDot = Vector2.Dot(body.LinearVelocity, Vector2.UnitY);
                rightDot = Vector2.Dot(body.LinearVelocity, Vector2.UnitX);

                // upDot ≥ 0 means there is no downward component. Velocity (3, −1) gives upDot 1
                // and rightDot 3, so the right test wins and the sprite runs right, flipped; the
                // unflipped art faces left.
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

                    if (rightDot > upDot)
                    {
                        currentAnimationState = AnimationState.runningSide;
                        effects = SpriteEffects.FlipHorizontally;
                        direction = Direction.right;
                    }
                }
                else
                    if (downDot >= 0f)
                    {
                        currentAnimationState = AnimationState.runningDown;
                        direction = Direction.down;


                        if (leftDot > downDot)
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.None;
                            direction = Direction.left;
                        }

                        if (rightDot > downDot)
                        {
                            currentAnimationState = AnimationState.runningSide;
                            effects = SpriteEffects.FlipHorizontally;
                            direction = Direction.right;
                        }
                    }
            }

            // Together with the else branch, any unlocked frame in which moveToWaypoint applied no
            // force ends on the idle pose for the last facing, whatever the speed; the
            // minimumSpeed test only picks which of two identical branches runs.
            if (ConvertUnits.ToDisplayUnits(body.LinearVelocity.Length()) <= minimumSpeed && !isAccelerating && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.punching)
            {
                switch (direction)
                {
                    // Left and right share the idle state; the flip left in effects by the last
                    // side run keeps the facing.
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
            else
                if (!isAccelerating && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.punching)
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
        /// Rebuilds the route from a sight test. If a barrier blocks the line and the goon is
        /// heading straight for the player, it switches to a detour: nearest navigation point to
        /// itself, nearest to the player, then the player. A clear line makes the route the player
        /// alone. A blocked line with an empty route or a normal waypoint in front leaves the route
        /// unchanged, so a detour is followed to its end.
        /// </summary>
        public void Navigate()
        {

            // Both points in display units, to match the barrier rectangles.
            debugLOS = scanLOS(ConvertUnits.ToDisplayUnits(body.Position), ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position));
            
            if (debugLOS)
            {
                if (waypoints.Count > 0)
                {
                    if (waypoints[0].waypointType == NPCWaypoint.WaypointType.player)
                    {
                        waypoints.Clear();
                        waypoints.Add(new NPCWaypoint(nearestNAVToMe()));
                        waypoints.Add(new NPCWaypoint(nearestNAVToPlayer()));
                        waypoints.Add(new NPCWaypoint(NPCWaypoint.WaypointType.player));
                    }
                }
            }
            else
            {
                waypoints.Clear();
                waypoints.Add(new NPCWaypoint(NPCWaypoint.WaypointType.player));
            }
        }

        /// <summary>
        /// Linear scan for the navigation point nearest the body, in display units. Because of
        /// &lt;=, ties go to the later point; an empty list, or points all farther than 999999
        /// pixels, returns (0, 0).
        /// </summary>
        public Vector2 nearestNAVToMe()
        {
            Vector2 curPos = ConvertUnits.ToDisplayUnits(body.Position);
            Vector2 closest = new Vector2(0,0);
            float distance = 999999f;

            foreach (Vector2 thingy in PaperworkFacility.navigationWaypoints)
            {
                float temp = Vector2.Distance(curPos, thingy);
                if (temp <= distance)
                {
                    distance = temp;
                    closest = thingy;
                }
            }

            return closest;
        }

        /// <summary>
        /// Same scan as nearestNAVToMe, measured from the first player's body.
        /// </summary>
        public Vector2 nearestNAVToPlayer()
        {
            Vector2 curPos = ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position);
            Vector2 closest = new Vector2(0, 0);
            float distance = 999999f;

            foreach (Vector2 thingy in PaperworkFacility.navigationWaypoints)
            {
                float temp = Vector2.Distance(curPos, thingy);
                if (temp <= distance)
                {
                    distance = temp;
                    closest = thingy;
                }
            }

            return closest;
        }

        /// <summary>
        /// Returns true when the path is blocked: it samples points every 20 pixels from origin
        /// toward endPoint and stops at the first one inside any barrier. Samples sit at 0, 20, …,
        /// 20·(total−1), so a 95 pixel gap gives total 4 and tests 0, 20, 40 and 60. A gap under 20
        /// pixels gives total 0 and returns false.
        /// </summary>
        public bool scanLOS(Vector2 origin, Vector2 endPoint)
        {
            //NPC-Player LOS check, by checker LOS dots stepping over the specified intervals until wall or end point is hit
            float dist = 20;

            float length = Vector2.Distance(origin, endPoint);
            int total = (int)(length / dist);
            Vector2 vec = endPoint - origin;
            // Normalizing a zero vector would give NaN, so coincident points keep the zero vector
            // and every sample is the origin.
            if (vec != Vector2.Zero)
                vec.Normalize();

            for (int i = 0; i < total; ++i)
            {
                Vector2 newVec = origin + vec * dist * i;

                foreach (Rectangle wall in PaperworkFacility.barriers)
                {
                    // Coordinates are truncated to whole pixels before the containment test.
                    if (wall.Contains((int)newVec.X, (int)newVec.Y))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Frame for the current state. The clamp keeps frameCounter valid after switching from a
        /// longer list: leaving stunned with frameCounter 2 for two-frame idle shows idle frame 1
        /// until the next AdvanceAnimation wraps it to 0.
        /// </summary>
        public override Rectangle Source
        {
            get {
                switch (currentAnimationState) {
                    case AnimationState.idle:
                        return idleFrames[
                            (int)MathHelper.Clamp(frameCounter, 0, idleFrames.Count - 1)];

                    case AnimationState.blinking:
                        return blinkingFrames[
                            (int)MathHelper.Clamp(frameCounter, 0, blinkingFrames.Count - 1)];

                    case AnimationState.runningSide:
                        return runningSide[
                            (int)MathHelper.Clamp(frameCounter, 0, runningSide.Count - 1)];

                    case AnimationState.runningUp:
                        return runningUp[
                            (int)MathHelper.Clamp(frameCounter, 0, runningUp.Count - 1)];

                    case AnimationState.runningDown:
                        return runningDown[
                            (int)MathHelper.Clamp(frameCounter, 0, runningDown.Count - 1)];

                    case AnimationState.downIdle:
                        return downIdle[
                            (int)MathHelper.Clamp(frameCounter, 0, downIdle.Count - 1)];

                    case AnimationState.upIdle:
                        return upIdle[
                            (int)MathHelper.Clamp(frameCounter, 0, upIdle.Count - 1)];

                    case AnimationState.stunned:
                        return stunnedFrames[
                            (int)MathHelper.Clamp(frameCounter, 0, stunnedFrames.Count - 1)];

                    // scared and punching have one frame each, so frameCounter is ignored.
                    case AnimationState.scared:
                        return scaredFrames[0];

                    case AnimationState.punching:
                        return punchFrames[0];

                    default:
                        return idleFrames[0];
                }
            }
        }

        /// <summary>
        /// Pushes the body toward waypoints[0] unless the state is locked. Locked states set
        /// damping 10 so a knocked-back goon stops quickly; otherwise damping 4 lets the applied
        /// force build more speed.
        /// </summary>
        public void moveToWaypoint()
        {
            if (waypoints.Count > 0 && activeMovement)
            {
                float distance = 9999999;
                if (waypoints[0].waypointType == NPCWaypoint.WaypointType.normal)
                {
                    if (currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.punching)
                    {
                        body.LinearDamping = 4;

                        distance = 9999999;

                        Vector2 destination = waypoints[0].destination;
                        // This local hides the direction field, so the facing enum is not updated
                        // here; only Update's velocity test sets it.
                        Vector2 direction = Vector2.Zero;
                        direction = destination - ConvertUnits.ToDisplayUnits(body.Position);

                        distance = direction.Length();

                        // 10 pixel arrival radius.
                        if (distance > 10)
                        {
                            if (direction != Vector2.Zero)
                            {
                                direction.Normalize();
                                isAccelerating = true;
                            }
                            if (direction != Vector2.Zero)
                            {
                                // Atan2 on screen axes, so straight up is −90°. A direction of
                                // (0.5, −0.866) gives −60°, outside the up band, so the goon runs
                                // right with the flip; angles beyond ±110° run left.
                                float degreeAngle = VectorToAngle(direction);
                                degreeAngle = MathHelper.ToDegrees(degreeAngle);

                                if (degreeAngle <= -70f && degreeAngle >= -110f)
                                {
                                    currentAnimationState = AnimationState.runningUp;
                                }
                                else
                                   if (degreeAngle >= 70f && degreeAngle <= 110f)
                                    {
                                        currentAnimationState = AnimationState.runningDown;
                                    }
                                    else
                                        if (degreeAngle < 70f && degreeAngle > -70f)
                                        {
                                            currentAnimationState = AnimationState.runningSide;
                                            effects = SpriteEffects.FlipHorizontally;
                                        }
                                        else
                                        {
                                            currentAnimationState = AnimationState.runningSide;
                                            effects = SpriteEffects.None;
                                        }

                                // Direction is a unit vector, so the force magnitude is accel.
                                body.ApplyForce(direction * accel);
                            }
                        }
                        else
                        {
                            // Arrival drops the waypoint; the next call steers toward the
                            // following one.
                            waypoints.RemoveAt(0);
                        }
                    }
                    else
                        body.LinearDamping = 10;
                }
                else
                    if (waypoints[0].waypointType == NPCWaypoint.WaypointType.player)
                {
                    if (currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.scared && currentAnimationState != AnimationState.punching)
                    {
                        body.LinearDamping = 4;

                        distance = 9999999;

                        Vector2 destination = ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position);
                        Vector2 direction = Vector2.Zero;
                        direction = destination - ConvertUnits.ToDisplayUnits(body.Position);

                        distance = direction.Length();

                        if (distance > 10)
                        {
                            if (direction != Vector2.Zero)
                            {
                                direction.Normalize();
                                isAccelerating = true;
                            }
                            if (direction != Vector2.Zero)
                            {
                                float degreeAngle = VectorToAngle(direction);
                                degreeAngle = MathHelper.ToDegrees(degreeAngle);

                                if (degreeAngle <= -70f && degreeAngle >= -110f)
                                {
                                    currentAnimationState = AnimationState.runningUp;
                                }
                                else
                                    if (degreeAngle >= 70f && degreeAngle <= 110f)
                                    {
                                        currentAnimationState = AnimationState.runningDown;
                                    }
                                    else
                                        if (degreeAngle < 70f && degreeAngle > -70f)
                                        {
                                            currentAnimationState = AnimationState.runningSide;
                                            effects = SpriteEffects.FlipHorizontally;
                                        }
                                        else
                                        {
                                            currentAnimationState = AnimationState.runningSide;
                                            effects = SpriteEffects.None;
                                        }

                                body.ApplyForce(direction * accel);
                            }
                        }
                        else
                        {
                        }
                    }
                    else
                        body.LinearDamping = 10;
                }
            }
        }

        /// <summary>
        /// Steps frameCounter on per-state timers and handles the timed exits from stunned and
        /// punching. animationTimer is reset only on a frame step or a state exit, so time left
        /// over from the previous state counts toward the first step in the new one.
        /// </summary>
        public virtual void AdvanceAnimation(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            animationTimer += elapsed;

            // At 80 pixels per second this gives 0.5.
            runningAnimationScaler = 1.0f - ConvertUnits.ToDisplayUnits(body.LinearVelocity.Length())/160.0f;


            switch (currentAnimationState)
            {

                case AnimationState.idle:
                    if (animationTimer >= idleTime)
                    {
                        animationTimer = 0.0f;
                        frameCounter++;
                    }
                    // Wraps after the last frame; with two idle frames the counter goes 0, 1, 0.
                    if (frameCounter >= idleFrames.Count)
                    {
                        frameCounter = 0;
                    }
                    break;
                case AnimationState.blinking:
                    if (animationTimer >= blinkingTime)
                    {
                        animationTimer = 0.0f;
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
                        animationTimer = 0.0f;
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
                        animationTimer = 0.0f;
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
                        animationTimer = 0.0f;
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
                        animationTimer = 0.0f;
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
                        animationTimer = 0.0f;
                        frameCounter++;
                    }
                    if (frameCounter >= downIdle.Count)
                    {
                        frameCounter = 0;
                    }
                    break;
                case AnimationState.stunned:

                    // The frame is chosen from elapsed time rather than counted: up to 0.08 s
                    // frame 0, up to 0.16 s frame 1, then frame 2.
                    if (animationTimer <= 0.08f)
                        frameCounter=0;
                    else
                        if (animationTimer <= 0.16f)
                            frameCounter=1;
                        else 
                            frameCounter=2;

                    // The timer is not reset on exit, so after 0.3 s of stun the first idle step
                    // comes about 0.5 s later (0.8 − 0.3). A scared goon stays scared; this method
                    // never leaves that state.
                    if (animationTimer >= stunnedTime)
                    {
                        if (!scared)
                            currentAnimationState = AnimationState.idle;
                        else
                            currentAnimationState = AnimationState.scared;
                    }
                    break;
                case AnimationState.scared:
                    break;
                case AnimationState.punching:

                    // Runs on every frame of the punch, not just the first.
                    scanForPunchHits();

                    // Resetting punchTimer here starts the cooldown from the end of the punch.
                    if (animationTimer >= punchDuration)
                    {
                        currentAnimationState = AnimationState.idle;
                        animationTimer = 0.0f;
                        punchTimer = 0.0f;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Enters the stunned state, plays two sounds, spawns smoke and blood, and knocks the body
        /// away. Callers in this class pass a difference of body positions, so knockBackDirection
        /// arrives in simulation units, hence the ConvertUnits calls for the particles.
        /// </summary>
        public void getStunned(Vector2 knockBackDirection)
        {
            // Restarts the 0.08, 0.16 and 0.3 second stun timings from now.
            animationTimer = 0f;
            currentFrame = 0;
            currentAnimationState = AnimationState.stunned;
            // Pitch offset from −0.15 to 0.15 in steps of 0.01; the second play at pitch −0.9
            // layers a lower copy under it.
            float temp = rand.Next(-15, 16) / 100f;
            Game1.stunned.Play(.5f*MenuManager.sfxVolume, 0f + temp, 0f);
            Game1.stunned.Play(.5f*MenuManager.sfxVolume, -.9f, 0f);
            ParticleManager.addSmokeCloud(worldLocation, ConvertUnits.ToDisplayUnits(knockBackDirection) * 4.5f);
            ParticleManager.addBloodSpray(WorldCenter, ConvertUnits.ToDisplayUnits(knockBackDirection), 25, ConvertUnits.ToDisplayUnits(body.LinearVelocity));

            
            // Normalizing gives a fixed 300 force whatever the distance; a zero vector skips the
            // push.
            if (knockBackDirection != Vector2.Zero)
            {
                knockBackDirection.Normalize();
                knockBackDirection *= 300f;
                body.ApplyForce(knockBackDirection);
            }

            // Takes effect when the stun ends in AdvanceAnimation, which then enters scared
            // instead of idle.
            if (scareable)
                scared = true;
        }

        /// <summary>
        /// Every punchScanThreshold seconds, starts checking whether the first player is within
        /// punchRange (simulation units) and not knocked out; if so, it tries to punch.
        /// </summary>
        public void considerPunch(float elapsed)
        {
            punchScanTimer += elapsed;

            if (punchScanTimer >= punchScanThreshold && StoryManager.playerSprite[0].currentAnimationState != Protag.AnimationState.KOed)
            {
                if (Vector2.Distance(body.Position, StoryManager.playerSprite[0].body.Position) <= punchRange)
                {
                    performPunch();
                }
            }
        }

        /// <summary>
        /// Starts a punch only once the cooldown has passed and the goon is not stunned or already
        /// punching; a scared goon can still punch. The random pitch is rolled on every call, even
        /// when no punch starts.
        /// </summary>
        public void performPunch()
        {
            float temp = rand.Next(-15, 16) / 100f;
            if (punchTimer >= punchCoolDownThreshold && currentAnimationState != AnimationState.stunned && currentAnimationState != AnimationState.punching)
            {
                Game1.punch.Play(.5f*MenuManager.sfxVolume, 0f + temp, 0f);
                animationTimer = 0f;
                punchTimer = 0f;
                currentAnimationState = AnimationState.punching;
                punchScanTimer = 0f;
            }
        }

        /// <summary>
        /// Stuns every NPC, every other goon and every player that is within punchRange and not
        /// already stunned; players who are KOed are skipped too. A goon that is hit enters stunned
        /// in getStunned, so the later frames of the same punch skip it. Knockback points from this
        /// goon toward the target.
        /// </summary>
        public void scanForPunchHits()
        {
            foreach (NPC thingy in StoryManager.NPCs)
            {
                if (thingy.currentAnimationState != NPC.AnimationState.stunned)
                    if (Vector2.Distance(thingy.body.Position, body.Position) < punchRange)
                    {
                        Vector2 knockbackDirect = thingy.body.Position - body.Position;
                        thingy.getStunned(knockbackDirect);
                    }
            }

            foreach (Goon thingy in StoryManager.Goons)
            {
                if (thingy.currentAnimationState != AnimationState.stunned && thingy != this)
                    if (Vector2.Distance(thingy.body.Position, body.Position) < punchRange)
                    {
                        Vector2 knockbackDirect = thingy.body.Position - body.Position;
                        thingy.getStunned(knockbackDirect);
                    }
            }

            foreach (Protag thingy in StoryManager.playerSprite)
            {
                if (thingy.currentAnimationState != Protag.AnimationState.stunned && thingy.currentAnimationState != Protag.AnimationState.KOed)
                    if (Vector2.Distance(thingy.body.Position, body.Position) < punchRange)
                    {
                        Vector2 knockbackDirect = thingy.body.Position - body.Position;
                        thingy.getStunned(knockbackDirect);
                    }
            }
        }

        /// <summary>
        /// shakeVector is added in screen space, after the camera transform that ScreenCenter
        /// provides.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, ScreenCenter+shakeVector, Source, tintColor, rotation, RelativeCenter, scale, effects, drawLayer);
        }

        /// <summary>
        /// Draws a fixed sheet cell at 30% Azure tint at the camera-transformed worldLocation,
        /// scaled 4 with the goon's current flip; shadowOn turns it off.
        /// </summary>
        public void DrawShadow(SpriteBatch spriteBatch)
        {
            if(shadowOn)
                spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation) + new Vector2(12, 12),
                                 new Rectangle(50, 0, 25, 25), Color.Azure * 0.3f, 0.0f,
                                 new Vector2(12, 12), 4.0f, effects, drawLayer);
        }

        /// <summary>
        /// Angle in radians from +X; with screen Y pointing down, positive angles turn clockwise on
        /// screen.
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            // use trig to convert an angle to a vector.
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Radians in −π to π; moveToWaypoint converts the result to degrees for its facing bands.
        /// </summary>
        public float VectorToAngle(Vector2 vector)
        {
            // use trig to convert a vector to an angle.
            return (float)Math.Atan2(vector.Y, vector.X);
        }
    }
}
