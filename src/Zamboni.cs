/*
 * Drives a Zamboni sprite through a Farseer physics body. The body either drives itself toward
 * random or scripted waypoints or is pushed by gamepad one's left stick. Update waits startTime
 * scaled seconds before the engine starts. After that, each frame it copies the body position into
 * worldLocation, releases a smoke puff on each animation frame change, steers, and sets the engine
 * sound pitch from speed. The sprite is drawn in two halves, DrawTop and DrawBottom, whose source
 * rectangles depend on the current direction. When a non-goalie HockeyMan fixture hits the body,
 * that player falls and is sent up the x = 1120 line.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;


using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace BloodHockey
{
    /// <summary>
    /// Sprite provides frames, currentFrame, frameTime, scale, effects and the drawing fields used
    /// below.
    /// </summary>
    internal class Zamboni : Sprite
    {
        /// <summary>
        /// Left and right share the side frames; left is drawn with SpriteEffects.FlipHorizontally.
        /// </summary>
        public enum Direction
        {
            left,
            right,
            up,
            down
        }
        public List<Rectangle> topFrames = new List<Rectangle>();
        public List<Rectangle> bottomFrames = new List<Rectangle>();
        public List<Rectangle> upFrames = new List<Rectangle>();
        public List<Rectangle> downFrames = new List<Rectangle>();
        /// <summary>
        /// Source and BottomSource index these lists with currentFrame, so each list needs as many
        /// entries as the base frames list (two here).
        /// </summary>
        public List<Rectangle> sideFrames = new List<Rectangle>();
        public List<Rectangle> upFramesBottom = new List<Rectangle>();
        public List<Rectangle> downFramesBottom = new List<Rectangle>();
        public List<Rectangle> sideFramesBottom = new List<Rectangle>();
        /// <summary>
        /// Its position is in simulation units; ConvertUnits changes it to and from display pixels
        /// wherever waypoints or drawing need pixels.
        /// </summary>
        public Body body;

        /// <summary>
        /// Static, so every Zamboni shares it; handlePlayerInput moves it into oldPadState before
        /// each read.
        /// </summary>
        public static GamePadState padState;
        public static GamePadState oldPadState;

        /// <summary>
        /// Targets in display pixels, used front first; the first one gets removed once the body is
        /// within 100 pixels of it.
        /// </summary>
        public List<Vector2> waypoints = new List<Vector2>();
        public Direction direction = Direction.left;
        public Random rand = new Random();

        public bool drawEnabled = false;

        public SoundEffectInstance engineSound;

        /// <summary>
        /// Holds the last animation frame seen, so that exactly one smoke puff is emitted per frame
        /// change.
        /// </summary>
        public int smokeAlternator = 0;
        public bool smokePuffed = false;

        public bool exiting = false;
        public Vector2 toWayPoint = new Vector2(300, 300);

        public float headlightOffsetX = 100;

        public bool engineStarted = false;
        /// <summary>
        /// Counts scaled game seconds until it reaches startTime, which is 3 by default, and then
        /// the engine starts.
        /// </summary>
        public float startTimer = 0;
        public float startTime = 3;

        public bool playerControlled = false;

        public float engineSoundTimer = 0.0f;
        public float engineSoundTime = 0.041f;

        //ZAMBONI
        public Zamboni(Vector2 location)
        {
            // Each top cell in the sheet is 50x25 and each bottom cell is 50x19. The two animation
            // frames sit 70 pixels apart horizontally, and each direction has its own vertical
            // band.
            worldLocation = location;
            Texture = Game1.Zamboni;
            frames.Add(new Rectangle(0, 0, 70, 40));
            frames.Add(new Rectangle(70, 0, 70, 40));
            frameTime = 0.1f;
            sideFrames.Add(new Rectangle(10, 5, 50, 25));
            sideFrames.Add(new Rectangle(80, 5, 50, 25));
            sideFramesBottom.Add(new Rectangle(10, 30, 50, 19));
            sideFramesBottom.Add(new Rectangle(80, 30, 50, 19));
            upFrames.Add(new Rectangle(10, 158, 50, 25));
            upFrames.Add(new Rectangle(80, 158, 50, 25));
            upFramesBottom.Add(new Rectangle(10, 183, 50, 19));
            upFramesBottom.Add(new Rectangle(80, 183, 50, 19));
            downFrames.Add(new Rectangle(10, 83, 50, 25));
            downFrames.Add(new Rectangle(80, 83, 50, 25));
            downFramesBottom.Add(new Rectangle(10, 108, 50, 19));
            downFramesBottom.Add(new Rectangle(80, 108, 50, 19));

            scale = 4;
            velocity = Vector2.Zero;
            Animate = true;
            AnimateWhenStopped = true;


            // A 6 x 3 box in simulation units with density 2. FixedRotation stops contacts from
            // spinning it, so only the steering code changes body.Rotation.
            body = BodyFactory.CreateRectangle(Game1.world, 6f, 3f, 2f);
            body.BodyType = BodyType.Dynamic;
            body.FixedRotation = true;
            body.Restitution = .2f;
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(location);

            // Strong damping makes the body lose speed quickly once no force is applied, for
            // example when the stick is released.
            body.LinearDamping = .96f;

            // Every contact calls body_OnCollision, which knocks down skaters.
            body.OnCollision += new OnCollisionEventHandler(body_OnCollision);

            if (Camera.ScreenCenter.X == 512)
            {
                headlightOffsetX = 100;
            }
            else
                if (Camera.ScreenCenter.X == 683)
                {
                    headlightOffsetX = 100;
                }

            // Not looped: Update calls Play again whenever the instance has stopped. Volume
            // follows the menu's effects volume, and pitch starts at -1, the lowest value.
            engineSound = Game1.engine.CreateInstance();
            engineSound.IsLooped = false;
            engineSound.Volume = .1f * MenuManager.sfxVolume;
            engineSound.Pitch = -1;
        }

        /// <summary>
        /// Same setup as the other constructor, but with the resurfacerRiot texture; isTrue is not
        /// read.
        /// </summary>
        public Zamboni(Vector2 location, bool isTrue)
        {
            worldLocation = location;
            Texture = Game1.resurfacerRiot;
            frames.Add(new Rectangle(0, 0, 70, 40));
            frames.Add(new Rectangle(70, 0, 70, 40));
            frameTime = 0.1f;
            sideFrames.Add(new Rectangle(10, 5, 50, 25));
            sideFrames.Add(new Rectangle(80, 5, 50, 25));
            sideFramesBottom.Add(new Rectangle(10, 30, 50, 19));
            sideFramesBottom.Add(new Rectangle(80, 30, 50, 19));
            upFrames.Add(new Rectangle(10, 158, 50, 25));
            upFrames.Add(new Rectangle(80, 158, 50, 25));
            upFramesBottom.Add(new Rectangle(10, 183, 50, 19));
            upFramesBottom.Add(new Rectangle(80, 183, 50, 19));
            downFrames.Add(new Rectangle(10, 83, 50, 25));
            downFrames.Add(new Rectangle(80, 83, 50, 25));
            downFramesBottom.Add(new Rectangle(10, 108, 50, 19));
            downFramesBottom.Add(new Rectangle(80, 108, 50, 19));

            scale = 4;
            velocity = Vector2.Zero;
            Animate = true;
            AnimateWhenStopped = true;


            body = BodyFactory.CreateRectangle(Game1.world, 6f, 3f, 2f);
            body.BodyType = BodyType.Dynamic;
            body.FixedRotation = true;
            body.Restitution = .2f;
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(location);

            body.LinearDamping = .96f;

            body.OnCollision += new OnCollisionEventHandler(body_OnCollision);

            if (Camera.ScreenCenter.X == 512)
            {
                headlightOffsetX = 100;
            }
            else
                if (Camera.ScreenCenter.X == 683)
                {
                    headlightOffsetX = 100;
                }

            engineSound = Game1.engine.CreateInstance();
            engineSound.IsLooped = false;
            engineSound.Volume = .1f * MenuManager.sfxVolume;
            engineSound.Pitch = -1;
        }

        /// <summary>
        /// Top half of the current animation frame for the facing direction; left and right return
        /// the same rectangle, and effects handles the mirroring.
        /// </summary>
        public virtual Rectangle Source
        {
            get
            {
                if (direction == Direction.left)
                    return sideFrames[currentFrame];
                else if (direction == Direction.right)
                    return sideFrames[currentFrame];
                else if (direction == Direction.up)
                    return upFrames[currentFrame];
                else
                    return downFrames[currentFrame];
            }
        }
        /// <summary>
        /// Bottom-half counterpart of Source, chosen by the same direction rules.
        /// </summary>
        public virtual Rectangle BottomSource
        {
            get
            {
                if (direction == Direction.left)
                    return sideFramesBottom[currentFrame];
                else if (direction == Direction.right)
                    return sideFramesBottom[currentFrame];
                else if (direction == Direction.up)
                    return upFramesBottom[currentFrame];
                else
                    return downFramesBottom[currentFrame];
            }
        }
        /// <summary>
        /// Only fixtureB is checked for a HockeyMan, and returning true always lets the contact go
        /// on to the physics response. The fall direction is the vector from this body to the
        /// player, in display pixels. Riot-scared players use fall2 instead of fall. Afterwards the
        /// player's path is replaced with three points that walk it up x = 1120 to y = -200.
        /// </summary>
        public bool body_OnCollision(Fixture fixtureA, Fixture fixtureB, Contact contact)
        {
            if (fixtureB.UserData as HockeyMan != null)
            {
                if (!(((HockeyMan)fixtureB.UserData).playerSize == HockeyMan.CharacterSize.Goalie))
                {
                    Vector2 temp = ConvertUnits.ToDisplayUnits(((HockeyMan)fixtureB.UserData).body.Position - body.Position);
                    if (((HockeyMan)fixtureB.UserData).riotScared)
                    {
                        ((HockeyMan)fixtureB.UserData).fall2(true, temp, true, HockeyMan.CharacterSize.Fat);
                    }
                    else ((HockeyMan)fixtureB.UserData).fall(true, temp, true, HockeyMan.CharacterSize.Fat);
                    ((HockeyMan)fixtureB.UserData).wayPoints.Clear();
                    ((HockeyMan)fixtureB.UserData).wayPoints.Add(new WayPoint(new Vector2(1120, 100), false, WayPoint.Target.none));
                    ((HockeyMan)fixtureB.UserData).wayPoints.Add(new WayPoint(new Vector2(1120, 0), false, WayPoint.Target.none));
                    ((HockeyMan)fixtureB.UserData).wayPoints.Add(new WayPoint(new Vector2(1120, -200), false, WayPoint.Target.none));
                }
            }


            return true;
        }
        public override void Update(GameTime gameTime)
        {
            // Scaled by GameManager.timeScale, and used only by the start delay below.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            if (engineStarted)
            {
                // When currentFrame differs from smokeAlternator, the else branch records the new
                // frame and clears smokePuffed, so the next Update releases one puff. For example,
                // when the frame goes from 0 to 1, the puff comes one update after the change.
                if (currentFrame == smokeAlternator)
                {
                    if (!smokePuffed)
                    {
                        smokePuffed = true;
                        Vector2 offSet = new Vector2(0, 0);

                        // The offsets put the smoke behind the vehicle: -100 pixels when facing
                        // right, +75 when facing left.
                        if (direction == Direction.right)
                            offSet = new Vector2(-100, 0);
                        else
                            if (direction == Direction.left)
                                offSet = new Vector2(75, 0);
                            else
                                if (direction == Direction.up)
                                    offSet = new Vector2(-10, 40);
                                else
                                    if (direction == Direction.down)
                                        offSet = new Vector2(-10, -50);

                        // The smoke's X velocity equals the offset, so it drifts further back; the
                        // -50 Y makes it rise on screen.
                        ParticleManager.addSmokeCloud3(ConvertUnits.ToDisplayUnits(body.Position) + offSet, new Vector2(offSet.X, -50));
                    }
                }
                else
                {
                    smokeAlternator = currentFrame;
                    smokePuffed = false;
                }

                // Turns the body centre into the sprite's top-left location; the horizontal
                // correction depends on facing (90 for left, 100 for up and down, 110 for right).
                if (direction == Direction.left)
                    worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - new Vector2(90, 105);
                else if (direction == Direction.down || direction == Direction.up)
                {
                    worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - new Vector2(100, 105);
                }
                else
                    worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - new Vector2(110, 105);

                if (!playerControlled)
                {
                    if (waypoints.Count > 0)
                    {
                        toWayPoint = waypoints[0] - ConvertUnits.ToDisplayUnits(body.Position);
                        // Within 100 pixels counts as arrived; the point is removed that frame and
                        // no force is applied until the next Update.
                        if (toWayPoint.Length() <= 100)
                        {
                            waypoints.RemoveAt(0);
                        }
                        else
                            if (toWayPoint != Vector2.Zero)
                            {
                                Vector2 norm = toWayPoint;
                                norm.Normalize();
                                // The force has a fixed size, 5000 times the unit direction in
                                // simulation units, whatever the distance to the target.
                                body.ApplyForce(ConvertUnits.ToSimUnits(norm) * 5000);

                                // Atan2 in screen space, where Y points down, so negative angles
                                // mean upward movement. For example, norm (0,-1) gives -90° and
                                // selects up. The ranges -135..-45 and 45..135 pick up and down;
                                // strictly between -45 and 45 picks right; anything beyond ±135
                                // picks left. For vertical directions the box is turned by π/2 to
                                // match the sprite.
                                float angle = VectorToAngle(norm);
                                angle = MathHelper.ToDegrees(angle);

                                if (angle <= -45 && angle >= -135)
                                {
                                    direction = Direction.up;
                                    body.Rotation = (float)Math.PI / 2;
                                }
                                else
                                    if (angle >= 45 && angle <= 135)
                                    {
                                        direction = Direction.down;
                                        body.Rotation = (float)Math.PI / 2;
                                    }
                                    else
                                        if (angle < 45 && angle > -45)
                                        {
                                            effects = SpriteEffects.None;
                                            direction = Direction.right;
                                            body.Rotation = 0;
                                        }
                                        else
                                        {
                                            effects = SpriteEffects.FlipHorizontally;
                                            direction = Direction.left;
                                            body.Rotation = 0;
                                        }
                            }

                    }
                    else
                    {
                        // When the queue is empty, it is refilled here; the new point is used from
                        // the next Update.
                        generateNewWayPoint();
                    }

                    // Maps speed in simulation units per second to pitch: 0 gives -1, 8.3 gives
                    // 0.2, and about 13.8 or more gives the clamped maximum of 1.
                    engineSound.Pitch = MathHelper.Clamp(-1 + (body.LinearVelocity.Length() / 8.3f) * 1.2f, -1, 1);

                    if (engineSound.State == SoundState.Stopped)
                    {
                        engineSound.Play();
                    }
                }
                else
                {
                    engineSound.Pitch = MathHelper.Clamp(-1 + (body.LinearVelocity.Length() / 8.3f) * 1.2f, -1, 1);

                    if (engineSound.State == SoundState.Stopped)
                    {
                        engineSound.Play();
                    }

                    // Animation speeds up with speed: at rest frameTime is 0.15, and at about 7.5
                    // sim units/s it reaches the 0.05 floor.
                    frameTime = MathHelper.Clamp(0.1f - (body.LinearVelocity.Length() / 11.3f) * (0.15f) + 0.05f, 0.05f, 0.15f);
                    handlePlayerInput();
                }
            }
            else
            {
                // Before the engine starts, the body receives no force and no sound plays, but
                // base.Update below still runs.
                startTimer += elapsed;
                if (startTimer >= startTime)
                {
                    engineStarted = true;
                }
            }

            base.Update(gameTime);
        }

        public void DrawTop(SpriteBatch spriteBatch)
        {
            // Skips drawing once the body is more than 300 pixels above y = 0.
            if (ConvertUnits.ToDisplayUnits(body.Position.Y) >= -300)

                spriteBatch.Draw
                (
                Texture,
                ScreenCenter + new Vector2(0, 0),
                Source,
                tintColor,
                rotation, RelativeCenter, scale, effects, drawLayer
                );
        }

        public void DrawBottom(SpriteBatch spriteBatch)
        {
            // At scale 4 the 25-pixel top frame covers 100 pixels, so the 100-pixel offset starts
            // the bottom half where the top half ends.
            if (ConvertUnits.ToDisplayUnits(body.Position.Y) >= -300)

                spriteBatch.Draw
                (
                Texture,
                ScreenCenter + new Vector2(0, 100),
                BottomSource,
                tintColor,
                rotation, RelativeCenter, scale, effects, drawLayer
                );
        }

        /// <summary>
        /// At or above y = 0 it heads back to (1120,160) and clears exiting. Otherwise it picks a
        /// random point with X from 296 to 1623 and Y from 64 to 747, since Next's upper bound is
        /// exclusive.
        /// </summary>
        public void generateNewWayPoint()
        {
            if (ConvertUnits.ToDisplayUnits(body.Position).Y <= 0)
            {
                exiting = false;
                waypoints.Add(new Vector2(1120, 160));
            }
            else
            {
                int newX  = rand.Next(296, 1624);
                int newY = rand.Next(64, 748);
                waypoints.Add(new Vector2(newX, newY));
            }
        }

        /// <summary>
        /// Replaces any queued points. Once (1120,-800) is reached, the empty queue sends
        /// generateNewWayPoint into its y &lt;= 0 branch, which queues (1120,160) again.
        /// </summary>
        public void generateExitWaypoints()
        {
            exiting = true;
            waypoints.Clear();
            waypoints.Add(new Vector2(1120, 160));
            waypoints.Add(new Vector2(1120, -800));
        }

        /// <summary>
        /// Reads gamepad one with a circular dead zone. Stick Y is negated because stick-up is
        /// positive but screen Y grows downward. The force grows with stick deflection, so full
        /// deflection gives 10000, twice the self-driving force; the facing rules match the
        /// waypoint steering.
        /// </summary>
        public void handlePlayerInput()
        {
            oldPadState = padState;
            padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);

            if (padState.ThumbSticks.Left.Length() >= .1f)
            {
                Vector2 vector = new Vector2(padState.ThumbSticks.Left.X, -padState.ThumbSticks.Left.Y);
                body.ApplyForce(ConvertUnits.ToSimUnits(vector * 10000));

                float angle = VectorToAngle(vector);
                angle = MathHelper.ToDegrees(angle);

                if (angle <= -45 && angle >= -135)
                {
                    direction = Direction.up;
                    body.Rotation = (float)Math.PI / 2;
                }
                else
                    if (angle >= 45 && angle <= 135)
                    {
                        direction = Direction.down;
                        body.Rotation = (float)Math.PI / 2;
                    }
                    else
                        if (angle < 45 && angle > -45)
                        {
                            effects = SpriteEffects.None;
                            direction = Direction.right;
                            body.Rotation = 0;
                        }
                        else
                        {
                            effects = SpriteEffects.FlipHorizontally;
                            direction = Direction.left;
                            body.Rotation = 0;
                        }
            }
        }

        /// <summary>
        /// Unit vector for an angle in radians, with 0 pointing along +X.
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Returns radians in the range -π to π, measured from +X toward +Y.
        /// </summary>
        public float VectorToAngle(Vector2 vector)
        {
            return (float)Math.Atan2(vector.Y, vector.X);
        }
    }
}
