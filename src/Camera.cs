namespace BloodHockey
{
    using FarseerPhysics.DebugViews;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using System;
    using System.Linq;
    using FarseerPhysics;
    using FarseerPhysics.Dynamics;
    using FarseerPhysics.Factories;

    public static class Camera
    {
        public static Vector2 position;
        private static Vector2 viewPortSize = Vector2.Zero;
        private static Rectangle worldRectangle = new Rectangle(-50, -250, 1131 * 2 + 78, 500 * 2 + 120);

        public static float Zoom = 1;
        public static float ResolutionZoom = 1.0f;
        public static int yZoomOffset = 0;
        public static int xZoomOffset = 0;

        public static Vector2 ScreenCenter = new Vector2(512f, 384f);
        public static bool isShaking = false;
        public static float shakeDuration = 0.1f;
        public static float shakeTimer = 0f;
        public static Vector2 shakeVector = new Vector2(0f, 0f);
        public static Random rand = new Random();
        public static Vector2 RinkEntrance = new Vector2(540f * 2 + 40, 0); // Position off-screen where camera should start
        public static float speed = 0f;
        public static float acceleration = 200f; // Adjust acceleration for smoothness
        public static float maxSpeed = 30f; // Set the maximum speed

        public static float xResolutionOffset = 0;
        public static float yResolutionOffset = 0;

        public static float virtualWidth = 1024; //storyMode
        public static float virtualHeight = 768;

        public static float virtualWidthGame = 1024;
        public static float virtualHeightGame = 768;

        public static Vector2 velocity = new Vector2(0, 0);

        public static Matrix _transform;
        public static Matrix _transformStory;
        public static Matrix _menuTransform;

        public static void init()
        {
        }

        public static void update(GameTime gameTime)
        {
            // Frame time in seconds scaled by the game's time scale; shake timing and story
            // panning follow slow motion.
            float timeScale = (float)(gameTime.ElapsedGameTime.TotalSeconds) * (float)GameManager.timeScale;

            // Built every frame before the state branches, so the play and story matrices use the
            // position from the previous update.
            get_transformation();

            Vector2 difference = Vector2.Zero;
            float distanceToEnd = 0;
            float moveDistance = 0;

            if (Game1.controlState == Game1.ControlState.PlayingGame)
            {
                // Update the video size
                yZoomOffset = (int)(((1f - (1f / ViewManager.currentResolution.zoomFactor)) * ViewPortHeight) * .5f);  // backbuffer height not viewport
                xZoomOffset = (int)(((1f - (1f / ViewManager.currentResolution.zoomFactor)) * ViewPortWidth) * .5f);

                // INTERMISSION OVERRIDE
                if (GameManager.currentGameState == GameManager.gameState.intermission)
                {


                    // Position is the top-left corner, so the target is the entrance minus the
                    // screen centre to put the entrance in mid-view.
                    Vector2 direction = RinkEntrance - ScreenCenter  - position;

                    if (direction != Vector2.Zero)
                    {
                        direction.Normalize();
                        direction *= speed; // Adjust speed to control animation speed
                        position += direction;
                    }

                    // Deceleration logic
                    distanceToEnd = Vector2.Distance(RinkEntrance - ScreenCenter, position);
                    if (distanceToEnd < 100f) // Slow down when within 100 units of the target (increased distance)
                    {
                        if (distanceToEnd <= 0)
                        {
                            speed = 0f; // Stop exactly at the target if distance is 0 or less
                        }
                        else
                        {
                            // Speed is scaled again every frame inside 100 units, so it shrinks
                            // geometrically and the camera eases in without an exact stop.
                            speed *= distanceToEnd / 100f; // Smooth deceleration
                        }
                    }
                    else
                    {
                        // Apply acceleration to achieve smooth movement
                        speed += 20f * timeScale;
                        // Speed grows by 20 per scaled second up to 30 pixels per frame; position
                        // gains speed each frame, not speed times time.
                        if (speed > maxSpeed) // Clamp speed to maximum
                        {
                            speed = maxSpeed;
                        } 

                    }

                        }
                else if (GameManager.currentGameState == GameManager.gameState.warmUp)
                {
                    // Move the camera up at a set speed by updating position directly
                    position += new Vector2(0, -3);
                }
                else if (GameManager.currentGameState == GameManager.gameState.intermission || GameManager.currentGameState == GameManager.gameState.endOfGame)
                {
                    // No movement
                }
                else if (GameManager.currentGameState == GameManager.gameState.playingFighting || GameManager.currentGameState == GameManager.gameState.fightCelebration)
                {
                        // Focus on fight location
                        difference = GameManager.fightLocation - position - ScreenCenter;  // get distance to puck
                    

                }
                else if (GameManager.currentGameState == GameManager.gameState.Riot)
                {
                    // Phases 10 and 20 snap straight to the tracked body with no easing; other
                    // phases leave the camera alone.
                    switch (Riot.phase)
                    {
                        case 0:
                            //no camera changes, riot hockey mode before spawning
                            break;
                        case 10:
                            //puck pill
                            position = ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[0].body.Position) - ScreenCenter;
                            break;
                        case 20:
                            //zambonis
                            position = ConvertUnits.ToDisplayUnits(GameManager.Zambonis[0].body.Position) - ScreenCenter;
                            break;
                        default:
                            break;

                    }
                }
                else
                {
                    // Only the first puck in the list is followed. If no player reports having the
                    // puck, difference stays zero and the camera holds.
                    if (PhysicsManager.puckList[0].state == Puck.puckState.loose)
                    {
                        // Focus on puck
                        difference = PhysicsManager.puckList[0].shadow.WorldCenter - position - ScreenCenter;  // get distance to puck
                    }
                    else
                    {
                        foreach (HockeyMan man in GameManager.hockeyPlayerList)
                        {
                            if (man.hasPuck)
                            {
                                // Focus on puck holder
                                difference = man.WorldCenter - position - ScreenCenter;  // gets distance to the man to your pucks carrier
                                break;
                            }
                        }
                    }
                }

                // Clamp the max camera speed towards the target.
                // Stop the camera from panning if it gets closer than 1 pixel distance to the target.
                // Normalize the vector, then clamp the max target.
                moveDistance = difference.Length();
                // Below one pixel the vector is left as it is, and the clamp to at least 1 then
                // moves it by its own tiny length.
                if (moveDistance >= 1)
                {
                    if (difference != Vector2.Zero)
                        difference.Normalize();
                }
                // The step per frame is between 1 and 20 pixels; a target 50 pixels away moves the
                // camera 20 pixels this frame.
                difference *= MathHelper.Clamp(moveDistance, 1, 20);

                /// Test collision with zoomAdjusted worldRectangle
                if (position.X + difference.X < worldRectangle.X - xResolutionOffset)
                {
                    difference = new Vector2(0f, difference.Y);
                    position = new Vector2(worldRectangle.X - xResolutionOffset, position.Y);
                }
                if (position.Y + difference.Y < worldRectangle.Y - yResolutionOffset)
                {
                    difference = new Vector2(difference.X, 0);
                    position = new Vector2(position.X, worldRectangle.Y - yResolutionOffset);
                }
                // Uses ViewPort.Width here and ViewPortWidth below; both read the same stored
                // width.
                if (position.X + ViewPort.Width + difference.X > worldRectangle.X + worldRectangle.Width + xResolutionOffset)
                {
                    difference = new Vector2(0f, difference.Y);
                    position = new Vector2(worldRectangle.X + worldRectangle.Width - ViewPortWidth + xResolutionOffset, position.Y);
                }
                if (position.Y + ViewPortHeight + difference.Y > worldRectangle.Y + worldRectangle.Height + yResolutionOffset)
                {
                    difference = new Vector2(difference.X, 0);
                    position = new Vector2(position.X, worldRectangle.Y + worldRectangle.Height - ViewPortHeight + yResolutionOffset);
                }

                // Pan the camera.
                Move(difference);

                /// Camera Shake:
                if (isShaking)
                {
                    // Shake lasts shakeDuration in scaled seconds; each frame adds a fresh offset
                    // of -12 to 12 pixels per axis that is never taken back, so the camera drifts.
                    shakeTimer += (float)timeScale;
                    shakeVector = new Vector2(rand.Next(-12, 13), rand.Next(-12, 13));

                    position += shakeVector;

                    if (shakeTimer >= shakeDuration)
                    {
                        shakeTimer = 0.0f;
                        isShaking = false;
                    }
                }

            }
            else if (Game1.controlState == Game1.ControlState.StoryMode)
            {
                // Pan the camera.
                position += velocity * (float)timeScale;

                //Camera shaking with manager
                if (isShaking)
                {
                    shakeTimer += (float)timeScale;
                    shakeVector = new Vector2(rand.Next(-12, 13), rand.Next(-12, 13));

                    position += shakeVector;

                    if (shakeTimer >= shakeDuration)
                    {
                        shakeTimer = 0.0f;
                        isShaking = false;
                    }
                }
            }
            else if (Game1.controlState == Game1.ControlState.Menu)
            {
                get_transformationMenu();
                if (isShaking)
                {
                    shakeTimer += (float)timeScale;
                    // The menu shake is doubled, giving -24 to 24 pixels per axis.
                    shakeVector = new Vector2(rand.Next(-12, 13), rand.Next(-12, 13)) * 2;
                    position += shakeVector;
                    if (shakeTimer >= shakeDuration)
                    {
                        shakeTimer = 0.0f;
                        isShaking = false;
                    }
                }
                else
                {
                    //fixes camera if from a quick shake last time
                    if (WinLoss.RussiaLossMode || WinLoss.NKLossMode || WinLoss.USALossMode || WinLoss.teamID == 6)
                    {
                        // When no shake is running on these loss screens, the position is reset to
                        // the origin to undo drift from earlier shakes.
                        position = new Vector2(0, 0);
                    }
                }

            }
        }

        /// <summary>
        /// Calling again during a shake restarts the timer, so the shake lasts a full duration from
        /// the latest call.
        /// </summary>
        public static void shakeCamera()
        {
            isShaking = true;
            if (shakeTimer > 0)
                shakeTimer = 0;
        }

        public static Vector2 Position
        {
            get { return position; }
            // Copies the components into a new vector; the result is the same as assigning the
            // value directly.
            set { position = new Vector2(value.X, value.Y); }
        }

        public static Rectangle WorldRectangle
        {
            get { return worldRectangle; }
            set { worldRectangle = value; }
        }

        public static int ViewPortWidth
        {
            get { return (int)viewPortSize.X; }
            set { viewPortSize.X = value; }
        }

        public static int ViewPortHeight
        {
            get { return (int)viewPortSize.Y; }
            set { viewPortSize.Y = value; }
        }

        public static Rectangle ViewPort
        {
            get
            {
                // The position is truncated to whole pixels.
                return new Rectangle((int)Position.X, (int)Position.Y, ViewPortWidth, ViewPortHeight);
            }
        }

        /// <summary>
        /// The level offset is converted to physics units and the centre steps use pixels, so this
        /// matrix mixes unit scales.
        /// </summary>
        public static Matrix GetViewMatrix(Vector2 parallax)
        {
            /*  Create and return the view matrix from several transforms. */
            return Matrix.CreateTranslation(new Vector3(ConvertUnits.ToSimUnits(-(Position * parallax)), 0.0f)) *  // move screen according to level position, please
                Matrix.CreateTranslation(new Vector3(-ScreenCenter, 0.0f)) *                                    // make sure all rotations, scalings are done around the center of the screen
                Matrix.CreateRotationZ(0.0f) *                                                                  // rotate screen, if needed
                Matrix.CreateScale(1, 1, 1) *    // scale the entire thing, if needed
                Matrix.CreateTranslation(new Vector3(ScreenCenter, 0.0f));                                      // center the level on-screen
        }

        //moves the camera by the given offset
        public static void Move(Vector2 offset)
        {
            position += offset;
        }

        /// <summary>
        /// Always returns true, so callers draw everything.
        /// </summary>
        public static bool ObjectIsVisible(Rectangle bounds)
        {
            return true;
        }

        public static void get_transformation()
        {
            // Only zooms around the screen centre with no camera translation; the play matrix
            // leaves position out.
            _transform =    // start transform calculation
                Matrix.CreateTranslation(new Vector3(-ScreenCenter, 0.0f)) *        // make sure all rotations, scalings are done around the center of the screen
                Matrix.CreateRotationZ(0.0f) *                                      // rotate screen, if needed
                Matrix.CreateScale(new Vector3(Zoom * ResolutionZoom, Zoom * ResolutionZoom, 1)) *    // scale the entire thing, if needed
                Matrix.CreateTranslation(new Vector3(ScreenCenter, 0.0f));          // center the scale so it scales from the center of the screen
            // Moves the view by the camera position, then zooms and centres; a world point equal
            // to position ends up at ScreenCenter.
            _transformStory =    // start transform calculation
                Matrix.CreateTranslation(new Vector3(-position, 0.0f)) *        // move screen according to camera position
                Matrix.CreateRotationZ(0.0f) *                                      // rotate screen, if needed
                Matrix.CreateScale(new Vector3(Zoom * ResolutionZoom, Zoom * ResolutionZoom, 1)) *    // scale the entire thing, if needed
                Matrix.CreateTranslation(new Vector3(ScreenCenter, 0.0f));          // center the scale so it scales from the center of the screen
        }

        public static void get_transformationMenu()
        {
            // Ignores Zoom and scales only for resolution, so gameplay zoom never changes the
            // menu.
            _menuTransform =    // start transform calculation
                Matrix.CreateTranslation(new Vector3(-ScreenCenter, 0.0f)) *        // make sure all rotations, scalings are done around the center of the screen
                Matrix.CreateRotationZ(0.0f) *                                      // rotate screen, if needed
                Matrix.CreateScale(new Vector3(1 * ResolutionZoom, 1 * ResolutionZoom, 1)) *    // scale the entire thing, if needed
                Matrix.CreateTranslation(new Vector3(ScreenCenter, 0.0f));          // center the scale so it scales from the center of the screen
        }

        public static Vector2 Transform(Vector2 point)
        {
            // Converts world to screen space by subtracting the camera position, with no zoom
            // applied.
            return point - position;
        }

        public static Rectangle Transform(Rectangle rectangle)
        {
            return new Rectangle(rectangle.Left - (int)position.X, rectangle.Top - (int)position.Y, rectangle.Width, rectangle.Height);
        }
    }
}
