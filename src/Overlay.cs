/*
 * Draws the in-game HUD (heads-up display) on top of the rink: the black bars, the overtime
 * banner, the end-of-game trophy and winner flags, edge arrows for players off screen, the
 * idle-puck marker, the scoreboard and the "press any key" prompts. Initialize adds extra
 * animation frames to the shared sprites once. Update then moves the bars and advances the
 * animations from GameManager's state each frame. Draw places and draws them using Camera and
 * ViewManager values. All state is static and shared, and several sprites are moved and re-tinted
 * within one Draw call, so the order of steps there matters.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.DebugView;
using FarseerPhysics.Collision;

namespace BloodHockey
{
    static class Overlay
    {
        #region Initialization Section

        /// <summary>
        /// Arrow sprites cut from Game1.Assets, one per player colour, each a 9x11 source
        /// rectangle. Game1.Assets is read when these initializers run, at or before Overlay's
        /// first use, so the texture must already be loaded by then.
        /// </summary>
        public static Sprite blueArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(200, 150, 9, 11), Vector2.Zero);
        public static Sprite redArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(250, 150, 9, 11), Vector2.Zero);
        public static Sprite greenArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(225, 150, 9, 11), Vector2.Zero);
        public static Sprite yellowArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(275, 150, 9, 11), Vector2.Zero);
        /// <summary>
        /// Marker drawn above the puck while it is idle. Initialize appends its frame sequence.
        /// </summary>
        public static Sprite puckArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(0, 150, 25, 25), Vector2.Zero);



        /// <summary>
        /// Trophy shown at the end of the game, centred a little left of the screen centre.
        /// </summary>
        public static Sprite trophySprite = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(175, 400, 36, 39), Vector2.Zero);



        /// <summary>
        /// Overtime banner, with frame 0 taken from the top 31-pixel row of Game1.OverTimeText.
        /// Initialize adds rows 1 to 3 below it.
        /// </summary>
        public static Sprite overtimeText = new Sprite(Vector2.Zero, Game1.OverTimeText, new Rectangle(0, (0*31), 156, 31), Vector2.Zero);
        /// <summary>
        /// Seconds of scaled game time the overtime banner has been shown. It only grows in this
        /// class, so once it passes overtimeThreshold the banner stays hidden.
        /// </summary>
        public static float overtimeTimer = 0;
        /// <summary>
        /// The overtime banner shows while overtimeTimer is at most this many seconds, a limit
        /// checked in both Update and Draw.
        /// </summary>
        public static float overtimeThreshold = 4;
        
        /// <summary>
        /// TopBar and BottomBar are not drawn here. Draw paints the bars straight from Game1.Assets
        /// using the same 1x1 source rectangle, stretched and tinted black.
        /// </summary>
        public static Sprite TopBar = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(75, 150, 1, 1), Vector2.Zero);
        public static Sprite BottomBar = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(75, 150, 1, 1), Vector2.Zero);
        public static Sprite Aimer = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(78, 8, 1, 1), Vector2.Zero);
        /// <summary>
        /// Text drawn on the scoreboard next to each team's score, in homeColor and awayColor. The
        /// empty default draws nothing.
        /// </summary>
        public static string homeHandle = "";
        public static string awayHandle = "";
        public static Color homeColor = Color.Blue ;
        public static Color awayColor = Color.Red ;
       
        /// <summary>
        /// Scoreboard backing image, 86x18 pixels per frame, drawn at scale 4 and centred
        /// horizontally in Draw.
        /// </summary>
        public static Sprite ScoreBoard = new Sprite(Vector2.Zero, Game1.ScoreBoard, new Rectangle(0, 0, 86,18), Vector2.Zero);
       

        /// <summary>
        /// Current thickness in pixels of each black bar, kept between 0 and 50 by Update. The
        /// scoreboard and its text move down by this amount.
        /// </summary>
        public static float barHeight;
        /// <summary>
        /// Vertical distance from the viewport edge to where the bars start. Draw recomputes it
        /// from the zoom factor each frame.
        /// </summary>
        public static float barOffset;
        
        /// <summary>
        /// Appends extra animation frames and sets scale and timing on the shared sprites. It must
        /// run before the first Update or Draw for the arrows, banner and scoreboard to have their
        /// frames.
        /// </summary>
        public static void Initialize()
        {
            // Each coloured arrow gets a second frame 13 pixels below the first, giving a
            // two-frame loop at 0.15 s per frame that keeps running while stationary.
            blueArrow.AddFrame(new Rectangle(200, 163, 9, 11));
            blueArrow.frameTime = .15f;
            blueArrow.Animate = true;
            blueArrow.AnimateWhenStopped = true;
            blueArrow.scale = 4;

            redArrow.AddFrame(new Rectangle(250, 163, 9, 11));
            redArrow.frameTime = .15f;
            redArrow.Animate = true;
            redArrow.AnimateWhenStopped = true;
            redArrow.scale = 4;

            trophySprite.scale = 4;

            // Rows 1 to 3 of the banner texture follow the constructor's row 0. With frameTime
            // 0.04 the banner reaches frame 3 in about 0.12 s, and Update then stops advancing it.
            overtimeText.AddFrame(new Rectangle(0, (1 * 31), 156, 31));
            overtimeText.AddFrame(new Rectangle(0, (2 * 31), 156, 31));
            overtimeText.AddFrame(new Rectangle(0, (3 * 31), 156, 31));
            overtimeText.scale = 4;
            overtimeText.frameTime = .04f;

            greenArrow.AddFrame(new Rectangle(225, 163, 9, 11));
            greenArrow.frameTime = .15f;
            greenArrow.Animate = true;
            greenArrow.AnimateWhenStopped = true;
            greenArrow.scale = 4;

            yellowArrow.AddFrame(new Rectangle(275, 163, 9, 11));
            yellowArrow.frameTime = .15f;
            yellowArrow.Animate = true;
            yellowArrow.AnimateWhenStopped = true;
            yellowArrow.scale = 4;

            // Thirteen frames are appended after the constructor's frame at (0,150). The first
            // eight hold on x=0, then the frames alternate between x=25 and x=0. At 0.15 s each
            // this gives a pause followed by a blink, repeating about every 2.1 s.
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(25, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(25, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(25, (1 * 150), 25, 25));
            puckArrow.AddFrame(new Rectangle(0, (1 * 150), 25, 25));


            puckArrow.frameTime = .15f;
            puckArrow.Animate = true;
            puckArrow.AnimateWhenStopped = true;
            puckArrow.scale = 4;


            // The aimer's 1x1 source pixel is tinted hot pink.
            Aimer.tintColor = Color.HotPink;
            
            // scoreboard
            ScoreBoard.scale = 4;
            // Adds scoreboard rows at y = 25, 50 and 75. Animate is not set here, unlike the
            // arrows.
            ScoreBoard.AddFrame(new Rectangle(0, 1 * 25, 86, 18));
            ScoreBoard.AddFrame(new Rectangle(0, 2 * 25, 86, 18));
            ScoreBoard.AddFrame(new Rectangle(0, 3 * 25, 86, 18));
        }

        #endregion

        #region Update Section
        /// <summary>
        /// Runs once per frame before Draw. It moves the bars, advances the overtime and
        /// end-of-game animations while those states hold, and always advances the arrow and
        /// puck-marker sprites.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            // Elapsed seconds multiplied by GameManager.timeScale, so a slowed game also slows the
            // bars and the overtime timer. The sprite Update calls below still receive the
            // unscaled gameTime.
            float timePassed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            // if tutorial mode is active, the bars on top remain down the whole time
            if (GameManager.currentGameState != GameManager.gameState.tutorialMode)
            {
                // Outside active play the bars grow at 90 px per second up to 50; during
                // playingNormal or playingFaceOff they shrink to 0. At 60 fps with timeScale 1
                // each frame moves about 1.5 px, so a full slide takes about 0.56 s.
                if (GameManager.currentGameState != GameManager.gameState.playingNormal && GameManager.currentGameState != GameManager.gameState.playingFaceOff)
                {
                    barHeight += timePassed * 90;
                    if (barHeight >= 50) barHeight = 50;
                }
                else
                {
                    barHeight -= timePassed * 90;
                    if (barHeight <= 0) barHeight = 0;
                }
            }

            // The banner shows only in period 4, for its first overtimeThreshold seconds, and
            // never once the game has ended. Draw repeats this exact condition, so the two must
            // change together.
            if (GameManager.period == 4 && overtimeTimer <= overtimeThreshold && GameManager.currentGameState != GameManager.gameState.endOfGame)
            {
                overtimeTimer += timePassed;

                // The banner is re-anchored every frame to the camera centre, offset up and left,
                // so it stays fixed on screen as the camera moves.
                overtimeText.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-80, -40);
                // Animation stops at frame 3, the last row added in Initialize, so the banner
                // holds on its final frame instead of looping.
                if (overtimeText.currentFrame != 3)
                {
                    overtimeText.Update(gameTime);
                }
                

            }
            
            // At the end of the game the winner is picked by a strict goal comparison. On a tie
            // neither branch runs, and no flags or winner text are updated or drawn.
            if(GameManager.currentGameState == GameManager.gameState.endOfGame)
            {
                trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 0);
               
             // winning players flag
                if(GameManager.homeGoals > GameManager.awayGoals)
                {
                    // Clears any flip on the winner's flag before it is animated and drawn.
                    TeamManager.teamList[MenuManager.homeTeam].flagSprite.effects = SpriteEffects.None;
                    TeamManager.teamList[MenuManager.homeTeam].flagSprite.Update(gameTime);
                    TeamManager.teamList[MenuManager.homeTeam].flagSprite2.Update(gameTime);

                    // Winner text sits 180 px above the screen centre and the team logo 150 px
                    // below it, both relative to the camera so they stay fixed on screen.
                    TeamManager.teamList[MenuManager.homeTeam].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -180);
                    TeamManager.teamList[MenuManager.homeTeam].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 150);
                    // Like the overtime banner, the winner text stops on frame 3. Draw waits for
                    // that frame before showing the flags and logo.
                    if (TeamManager.teamList[MenuManager.homeTeam].winnerTextSprite.currentFrame != 3)
                        TeamManager.teamList[MenuManager.homeTeam].winnerTextSprite.Update(gameTime);
                }
                else if(GameManager.awayGoals > GameManager.homeGoals)
                {
                    TeamManager.teamList[MenuManager.awayTeam].flagSprite.effects = SpriteEffects.None;
                    TeamManager.teamList[MenuManager.awayTeam].flagSprite.Update(gameTime);

                    TeamManager.teamList[MenuManager.awayTeam].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -180);
                    TeamManager.teamList[MenuManager.awayTeam].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 150);
                    TeamManager.teamList[MenuManager.awayTeam].flagSprite2.Update(gameTime);
                    if (TeamManager.teamList[MenuManager.awayTeam].winnerTextSprite.currentFrame != 3)
                        TeamManager.teamList[MenuManager.awayTeam].winnerTextSprite.Update(gameTime);
                }
            }
            // These run in every state, so the arrows and puck marker keep animating even while
            // hidden.
            blueArrow.Update(gameTime);
            redArrow.Update(gameTime);
            greenArrow.Update(gameTime);
            yellowArrow.Update(gameTime);
            puckArrow.Update(gameTime);
        }
        #endregion

        #region Draw Section

        public static void DrawUnderlay(SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Sets barOffset as half the viewport height divided by the zoom factor. Draw overwrites
        /// barOffset with its own formula on every call, so a value set here lasts only until the
        /// next Draw.
        /// </summary>
        public static void calculateUIScaling()
        {
            barOffset = (1.0f/ViewManager.currentResolution.zoomFactor) * Camera.ViewPortHeight * .5f;
        }

        /// <summary>
        /// Draws in screen-facing order: bars, overtime banner, end-of-game display, off-screen
        /// arrows, puck marker, scoreboard, then prompts. It expects Update to have already set
        /// barHeight and each sprite's frame for this tick.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            // The margin is half the part of the viewport left over after zooming. For example,
            // zoom 2 with a 720 px viewport gives (1 - 0.5) * 720 * 0.5 = 180. Zoom 1 gives 0, so
            // the bars touch the screen edges.
            barOffset = (1 - (1.0f / ViewManager.currentResolution.zoomFactor)) * Camera.ViewPortHeight * .5f;
            if (barHeight > 0)
            {
                // The top bar runs full width, starting barOffset down. The bottom bar is placed
                // so its lower edge sits barOffset above the viewport bottom. Both stretch one
                // texel and tint it black.
                spriteBatch.Draw(Game1.Assets, new Rectangle(0, (int)barOffset, Camera.ViewPortWidth, (int)barHeight), new Rectangle(75, 150, 1, 1), Color.Black);
                spriteBatch.Draw(Game1.Assets, new Rectangle(0, Camera.ViewPortHeight - (int)barOffset - (int)barHeight, Camera.ViewPortWidth, (int)barHeight), new Rectangle(75, 150, 1, 1), Color.Black);
            }


            if (GameManager.period == 4 && overtimeTimer <= overtimeThreshold && GameManager.currentGameState != GameManager.gameState.endOfGame)
            {
                overtimeText.Draw(spriteBatch);
            }


            if (GameManager.currentGameState == GameManager.gameState.endOfGame)
            {
                trophySprite.Draw(spriteBatch);

                if(GameManager.homeGoals > GameManager.awayGoals)
                {
                    // Flags and logo appear only after the winner text has finished its animation.
                    if (TeamManager.teamList[MenuManager.homeTeam].winnerTextSprite.currentFrame == 3)
                    {
                        // Each flag is drawn four times at +-4 px around its final spot, tinted
                        // 40% black, to form a dark outline. It is then drawn once more in Azure
                        // at the centre. The tint must be switched back before that last draw, or
                        // the flag itself would come out dark.
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.tintColor = Color.Black*.4f;
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(164, 0);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(156, 0);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(160, 4);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(160, -4);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(160, 0);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.tintColor = Color.Azure;
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite.Draw(spriteBatch);

                        // Same outline pass for the second flag, centred 240 px left of the screen
                        // centre, mirroring the first flag at 160 px right.
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.tintColor = Color.Black * .4f;
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-236, 0);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-244, 0);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-240, 4);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-240, -4);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-240, 0);
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.tintColor = Color.Azure;
                        TeamManager.teamList[MenuManager.homeTeam].flagSprite2.Draw(spriteBatch);

                        TeamManager.teamList[MenuManager.homeTeam].logo.Draw(spriteBatch);
                    }
                    // Winner text is drawn on every frame of the end state, including while it is
                    // still animating.
                    TeamManager.teamList[MenuManager.homeTeam].winnerTextSprite.Draw(spriteBatch);
                }
                else if (GameManager.awayGoals > GameManager.homeGoals)
                {
                    if (TeamManager.teamList[MenuManager.awayTeam].winnerTextSprite.currentFrame == 3)
                    {
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.tintColor = Color.Black * .4f;
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(164, 0);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(156, 0);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(160, 4);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(160, -4);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(160, 0);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.tintColor = Color.Azure;
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite.Draw(spriteBatch);


                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.tintColor = Color.Black * .4f;
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-236, 0);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-244, 0);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-240, 4);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-240, -4);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.Draw(spriteBatch);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-240, 0);
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.tintColor = Color.Azure;
                        TeamManager.teamList[MenuManager.awayTeam].flagSprite2.Draw(spriteBatch);

                        TeamManager.teamList[MenuManager.awayTeam].logo.Draw(spriteBatch);
                    }
                    TeamManager.teamList[MenuManager.awayTeam].winnerTextSprite.Draw(spriteBatch);
                }
            }

            // Edge arrows are shown only in normal play. Each human player's arrow tracks the
            // hockey player it currently controls, found through indexBeingControlled.
            if (GameManager.currentGameState == GameManager.gameState.playingNormal)
            {
                foreach (Player player in GameManager.playerList)
                {
                    // Converts the physics body position from simulation units to pixels, so it
                    // can be compared with the camera's pixel rectangle.
                    Vector2 locationBehindPlayer = ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[player.indexBeingControlled].body.Position);

                    // Edges are tested left, right, top, bottom in that order, and only the first
                    // match draws. A player off a corner therefore gets a left or right arrow.
                    if (locationBehindPlayer.X < Camera.Position.X + Camera.xResolutionOffset)
                    {
                        // Keeps the arrow on screen vertically, between 50 px from the top and 75
                        // px from the bottom. For example, with the camera at Y 0 and a 720 px
                        // viewport, a player at Y 900 is clamped to 645, and the arrow is drawn 25
                        // px higher at 620.
                        float yPos = MathHelper.Clamp(locationBehindPlayer.Y, Camera.Position.Y + 50, Camera.Position.Y + Camera.ViewPortHeight - 75);
                        
                        // Player id 0 to 3 maps to blue, green, red and yellow; any other id gets
                        // no arrow. Rotation and flip are reset in every branch because the
                        // sprites are shared and keep whatever the previous draw left on them.
                        if (player.id == 0)
                        {
                            blueArrow.rotation = 0;
                            blueArrow.effects = SpriteEffects.None;
                            blueArrow.worldLocation = new Vector2(Camera.Position.X + 50 + Camera.xResolutionOffset, yPos - 25);
                            blueArrow.Draw(spriteBatch);
                        }
                        else if(player.id == 1)
                        {
                            greenArrow.rotation = 0;
                            greenArrow.effects = SpriteEffects.None;
                            greenArrow.worldLocation = new Vector2(Camera.Position.X + 50 + Camera.xResolutionOffset, yPos - 25);
                            greenArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 2)
                        {
                            redArrow.rotation = 0;
                            redArrow.effects = SpriteEffects.None;
                            redArrow.worldLocation = new Vector2(Camera.Position.X + 50 + Camera.xResolutionOffset, yPos - 25);
                            redArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 3)
                        {
                            yellowArrow.rotation = 0;
                            yellowArrow.effects = SpriteEffects.None;
                            yellowArrow.worldLocation = new Vector2(Camera.Position.X + 50 + Camera.xResolutionOffset, yPos - 25);
                            yellowArrow.Draw(spriteBatch);
                        }
                    }
                    else if (locationBehindPlayer.X > Camera.Position.X + Camera.ViewPortWidth - Camera.xResolutionOffset)
                    {
                        float yPos = MathHelper.Clamp(locationBehindPlayer.Y, Camera.Position.Y + 50, Camera.Position.Y + Camera.ViewPortHeight - 75);

                        if (player.id == 0)
                        {
                            blueArrow.rotation = 0;
                            // Flipped horizontally to point right, and placed 75 px in from the
                            // right edge plus the resolution offset.
                            blueArrow.effects = SpriteEffects.FlipHorizontally;
                            blueArrow.worldLocation = new Vector2(Camera.Position.X + Camera.ViewPortWidth - 75 - Camera.xResolutionOffset, yPos - 25);
                            blueArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 1)
                        {
                            greenArrow.rotation = 0;
                            greenArrow.effects = SpriteEffects.FlipHorizontally;
                            greenArrow.worldLocation = new Vector2(Camera.Position.X + Camera.ViewPortWidth - 75 - Camera.xResolutionOffset, yPos - 25);
                            greenArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 2)
                        {
                            redArrow.rotation = 0;
                            redArrow.effects = SpriteEffects.FlipHorizontally;
                            redArrow.worldLocation = new Vector2(Camera.Position.X + Camera.ViewPortWidth - 75 - Camera.xResolutionOffset, yPos - 25);
                            redArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 3)
                        {
                            yellowArrow.rotation = 0;
                            yellowArrow.effects = SpriteEffects.FlipHorizontally;
                            yellowArrow.worldLocation = new Vector2(Camera.Position.X + Camera.ViewPortWidth - 75 - Camera.xResolutionOffset, yPos - 25);
                            yellowArrow.Draw(spriteBatch);
                        }
                    }
                    else if (locationBehindPlayer.Y < Camera.Position.Y + Camera.yResolutionOffset)
                    {
                        // For top and bottom edges the horizontal position is clamped instead,
                        // keeping the arrow at least 50 px inside each side.
                        float xPos = MathHelper.Clamp(locationBehindPlayer.X, Camera.Position.X + 50, Camera.Position.X + Camera.ViewPortWidth - 50);

                        if (player.id == 0)
                        {
                            // A vertical flip combined with a quarter turn makes the arrow point
                            // up.
                            blueArrow.effects = SpriteEffects.FlipVertically;
                            blueArrow.rotation = (float)(Math.PI*.5);
                            blueArrow.worldLocation = new Vector2(xPos, Camera.Position.Y + 50 + Camera.yResolutionOffset);
                            blueArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 1)
                        {
                            greenArrow.effects = SpriteEffects.FlipVertically;
                            greenArrow.rotation = (float)(Math.PI*.5);
                            greenArrow.worldLocation = new Vector2(xPos, Camera.Position.Y + 50 + Camera.yResolutionOffset);
                            greenArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 2)
                        {
                            redArrow.effects = SpriteEffects.FlipVertically;
                            redArrow.rotation = (float)(Math.PI*.5);
                            redArrow.worldLocation = new Vector2(xPos, Camera.Position.Y + 50 + Camera.yResolutionOffset);
                            redArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 3)
                        {
                            yellowArrow.effects = SpriteEffects.FlipVertically;
                            yellowArrow.rotation = (float)(Math.PI*.5);
                            yellowArrow.worldLocation = new Vector2(xPos, Camera.Position.Y + 50 + Camera.yResolutionOffset);
                            yellowArrow.Draw(spriteBatch);
                        }
                    }
                    else if (locationBehindPlayer.Y > Camera.Position.Y + Camera.ViewPortHeight - Camera.yResolutionOffset)
                    {
                        float xPos = MathHelper.Clamp(locationBehindPlayer.X, Camera.Position.X + 50, Camera.Position.X + Camera.ViewPortWidth - 50);

                        if (player.id == 0)
                        {
                            blueArrow.effects = SpriteEffects.None;
                            // A negative quarter turn points it down. The 12 px shift left lines
                            // the rotated sprite up with the clamped x.
                            blueArrow.rotation = -(float)(Math.PI * .5);
                            blueArrow.worldLocation = new Vector2(xPos - 12, Camera.Position.Y + Camera.ViewPortHeight - 75 - Camera.yResolutionOffset);
                            blueArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 1)
                        {
                            greenArrow.effects = SpriteEffects.None;
                            greenArrow.rotation = -(float)(Math.PI * .5);
                            greenArrow.worldLocation = new Vector2(xPos - 12, Camera.Position.Y + Camera.ViewPortHeight - 75 - Camera.yResolutionOffset);
                            greenArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 2)
                        {
                            redArrow.effects = SpriteEffects.None;
                            redArrow.rotation = -(float)(Math.PI * .5);
                            redArrow.worldLocation = new Vector2(xPos - 12, Camera.Position.Y + Camera.ViewPortHeight - 75 - Camera.yResolutionOffset);
                            redArrow.Draw(spriteBatch);
                        }
                        else if (player.id == 3)
                        {
                            yellowArrow.effects = SpriteEffects.None;
                            yellowArrow.rotation = -(float)(Math.PI * .5);
                            yellowArrow.worldLocation = new Vector2(xPos - 12, Camera.Position.Y + Camera.ViewPortHeight - 75 - Camera.yResolutionOffset);
                            yellowArrow.Draw(spriteBatch);
                        }
                    }
                }
            }

            // Only the first puck in PhysicsManager.puckList is checked. The marker shows while it
            // is idle in normal play or the tutorial.
            if (PhysicsManager.puckList[0].isIdle && (GameManager.currentGameState == GameManager.gameState.playingNormal || GameManager.currentGameState == GameManager.gameState.tutorialMode))
            {

                // The marker is placed 48 px above and 9 px left of the puck's pixel position.
                puckArrow.worldLocation = ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position) - new Vector2(9, 48);
                puckArrow.Draw(spriteBatch);
            }

         

            #region Aimer

            Aimer.scale = 4;

            Aimer.worldLocation = new Vector2(212, 376);




            Aimer.worldLocation = new Vector2(212, 540);

            #endregion

            #region Scoreboard

            // The scoreboard is hidden during the tutorial and the Riot state. Both it and its
            // text are shifted down by barHeight + barOffset, so they slide with the top bar.
            if (GameManager.currentGameState != GameManager.gameState.tutorialMode && GameManager.currentGameState != GameManager.gameState.Riot)
            {
                ScoreBoard.worldLocation = Camera.Position + new Vector2(Camera.ViewPortWidth / 2 - ScoreBoard.FrameWidth / 2, 35 + barHeight + barOffset);
                ScoreBoard.Draw(spriteBatch);

                // Text is drawn at scale 2, so the offsets are written as N * 2. "D2" zero-pads
                // goals, for example 3 becomes "03". The away score sits 1 px lower than the home
                // score.
                spriteBatch.DrawString(Game1.font3, GameManager.homeGoals.ToString("D2"), new Vector2(Camera.ViewPortWidth / 2 - 74 * 2, 10 * 2 + barHeight + barOffset), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1);
                spriteBatch.DrawString(Game1.font3, (homeHandle), new Vector2(Camera.ViewPortWidth / 2 - 48 * 2, 10 * 2 + barHeight + barOffset), homeColor, 0, Vector2.Zero, 2, SpriteEffects.None, 1);
                spriteBatch.DrawString(Game1.font3, (awayHandle), new Vector2(Camera.ViewPortWidth / 2 + 27 * 2, 10 * 2 + barHeight + barOffset), awayColor, 0, Vector2.Zero, 2, SpriteEffects.None, 1);
                spriteBatch.DrawString(Game1.font3, GameManager.awayGoals.ToString("D2"), new Vector2(Camera.ViewPortWidth / 2 + 56 * 2, 10 * 2 + 1 + barHeight + barOffset), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1);

                // Writes GameManager.time from periodTime, dropping the fractional seconds, then
                // formats it as minutes:seconds. For example, 125.7 becomes 125 s and shows as
                // "2:05".
                GameManager.time = new TimeSpan(0, 0, (int)GameManager.periodTime);
                spriteBatch.DrawString(Game1.font3, GameManager.time.ToString(@"m\:ss"), new Vector2(Camera.ViewPortWidth / 2 - 30 * 2 + 8 + 8 * 2, 10 * 2 + barHeight + barOffset), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1);
            }
            #endregion


            // The skip prompt shows while the warm-up timer is strictly between 2 and 19 seconds.
            if (GameManager.warmUpTimer > 2 && GameManager.warmUpTimer < 19)
            {
                // Right-aligned by measuring the string: its right edge ends 30 px inside the
                // right side of the virtual game width. It sits 30 px above the bottom, lifted by
                // barOffset to clear the bottom margin.
                spriteBatch.DrawString(Game1.font2, ("press any key to skip"), new Vector2(Camera.ScreenCenter.X + Camera.virtualWidthGame / 2 - Game1.font2.MeasureString("press any key to skip").X - 30, Camera.ViewPortHeight - 30 - barOffset), Color.Azure, 0, Vector2.Zero, 1, SpriteEffects.None, 1);
            }
            // During intermission the same prompt appears once intermissionTimer passes 5.
            if (GameManager.currentGameState == GameManager.gameState.intermission && GameManager.intermissionTimer > 5)
            {
                spriteBatch.DrawString(Game1.font2, ("press any key to skip"), new Vector2(Camera.ScreenCenter.X + Camera.virtualWidthGame / 2 - Game1.font2.MeasureString("press any key to skip").X - 30, Camera.ViewPortHeight - 30 - barOffset), Color.Azure, 0, Vector2.Zero, 1, SpriteEffects.None, 1);
            }

            if (GameManager.currentGameState == GameManager.gameState.endOfGame)
            {
                
                // At the end of the game the continue prompt waits until endOfGameTimer exceeds 3.
                if (GameManager.endOfGameTimer > 3)
                    spriteBatch.DrawString(Game1.font2, ("press any key to continue"), new Vector2(Camera.ScreenCenter.X + Camera.virtualWidthGame / 2 - Game1.font2.MeasureString("press any key to continue").X - 30, Camera.ViewPortHeight - 30 - barOffset), Color.Azure, 0, Vector2.Zero, 1, SpriteEffects.None, 1);
            }

        }

        /// <summary>
        /// Draws text glyph by glyph from Game1.newFont, with each glyph's source rectangle taken
        /// from TextManager.LetterToRectangle. An empty string draws nothing, and a null string
        /// throws on text.Length.
        /// </summary>
        public static void drawStringOverlay(SpriteBatch spriteBatch, string text, Vector2 location, int scale, Color color)
        {
            int vector = 0;
            
            for (int i = 0; i < text.Length; i++)
            {
                Rectangle rect = TextManager.LetterToRectangle(text[i], true);
                // The start point is shifted left by 20 * scale * (length - 1). Glyphs are drawn
                // at 4 * scale, matching the advance below. For example, "AB" at scale 1 starts 20
                // px left of location, and a 6 px-wide glyph advances (6 - 1) * 4 = 20 px.
                spriteBatch.Draw(Game1.newFont, location - new Vector2(20 * text.Length * scale - 20 * scale, 0) + new Vector2(vector, 0), rect, color, 0, Vector2.Zero, 4 * scale, SpriteEffects.None, 1);
                // The advance uses the glyph's width minus 1, so neighbouring glyphs share one
                // source column's worth of space.
                vector += (rect.Width - 1) * 4 * scale;
            }
        }

        #endregion
    }
}
