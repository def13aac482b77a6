/*
 * Runs a scripted riot scene in which all state lives in static fields: loadEvent is called once,
 * then Update and Draw every frame. loadEvent must come first, because it creates rand and
 * redPointer, which Update, Draw and every later spawn use. It also removes four opposing players,
 * builds 22 crowd sprites, resets the timers and gives pad one back hockeyPlayerList[0]. The
 * integer phase drives both Update and Draw. Phase 0 shakes the stands with sound and dust for 8
 * seconds; phase 1 drops crowd sprites while the camera pans down; phase 2 plays two text bubbles
 * through HandleInput; phase 10 is the fight. The fight ends in game over when player 0's
 * riotHealth reaches zero, or in loadResurfacerEvent (phase 20) when he reaches the exit. Rioters
 * are HockeyMan bodies appended to GameManager.hockeyPlayerList, and clearRioters and scareRioters
 * pick them out by riotMode.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using FarseerPhysics;
using FarseerPhysics.Collision;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Controllers;
using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Input;

using System.Threading;

namespace BloodHockey
{
    static class Riot
    {

        #region GAMEPAD STUFF
        /// <summary>
        /// Current and previous pad snapshots. HandleInput compares the two so each button acts
        /// once per press rather than on every frame it is held.
        /// </summary>
        public static GamePadState padState;
        public static GamePadState oldPadState;
        #endregion

        /// <summary>
        /// Queue of text bubbles: only dialogue[0] is updated, drawn and answered, and removing it
        /// brings the next one forward.
        /// </summary>
        public static List<TextBubble> dialogue = new List<TextBubble>() { };

        /// <summary>
        /// Filled by spawnRioterSprites in a fixed order. Update addresses entries 3 to 10 and 14
        /// to 21 by index, so the list must hold 22 sprites in that order.
        /// </summary>
        public static List<Sprite> rioterSprites = new List<Sprite>() { };

        //how the scene is transitioning
        public static int phase = 0;

        /// <summary>
        /// Names for the values of phase. They are int constants, not an enum, so that they
        /// compare directly with phase.
        /// </summary>
        public static class riotRules
        {
            /// <summary>
            /// Update and Draw compare phase with the literals 0, 1, 2, 10 and 20. Only the first
            /// four values have a name here.
            /// </summary>
            public const int greeting = 0, defeated = 1, dialogue = 2, fight = 10;
        }

        //this controls changes to how the scene looks in phase 0
        public static float shakeTimer = 0;
        /// <summary>
        /// Seconds between stand shakes in phase 0; shakeTimer counts up to it and is then reset.
        /// </summary>
        public static float shakeTime = 0.05f;

        /// <summary>
        /// Offset of -2 to 2 on each axis, added to the stands wall's rest position at each shake.
        /// </summary>
        public static Vector2 shakeVector = new Vector2(0, 0);

        /// <summary>
        /// Alpha multiplier for the black overlay Draw puts over the view. 0 is clear, and because
        /// Color * float clamps each channel, any value of 1 or more is fully black. Starting at 2
        /// keeps the screen black for the first 1.25 seconds of phase 0 (2 to 1 at 0.8 per second),
        /// then it clears by 2.5 seconds.
        /// </summary>
        public static float fader = 2;

        public static float sfxTimer = 0;
        /// <summary>
        /// Wait before the next crowd smash sound. After each sound it is re-rolled to between 0.1
        /// and 0.2 seconds.
        /// </summary>
        public static float sfxTime = 0.15f;

        /// <summary>
        /// Seconds spent in the current phase. It is reset to 0 at each phase change, so every
        /// phase times from its own start.
        /// </summary>
        public static float phaseTimer = 0;

        /// <summary>
        /// Scaled seconds since player 0's riotHealth dropped to zero in the fight; triggers game
        /// over at 2.6.
        /// </summary>
        public static float gameOverTimer = 0;
        /// <summary>
        /// Camera zoom saved by loadEvent, so the game-over zoom-in can be undone before
        /// StoryManager takes over.
        /// </summary>
        public static float zoomFactorStored = 1;

        /// <summary>
        /// Created in loadEvent and null until then. loadResurfacerEvent, loadRioters,
        /// playSoundEffet and Update all draw from it.
        /// </summary>
        public static Random rand;

        public static Sprite ExitSprite;
        public static Sprite redPointer;


        /// <summary>
        /// Puts the scene into its phase 0 state. Timers, fader and lists are reset first, so a
        /// second call starts the scene over instead of adding to the old one.
        /// </summary>
        public static void loadEvent()
        {
            gameOverTimer = 0;
            phaseTimer = 0;

            shakeVector = new Vector2(0, 0);
            rioterSprites.Clear();

            fader = 2;
            // Sprite taken from ArenaAssets at 4x scale with its origin at the top-left
            // (relativeCenter zero), drawn above the stands in phases 0 and 1.
            ExitSprite = new Sprite(new Vector2(1036, -152), Game1.ArenaAssets, new Rectangle(50, 25, 44, 39), Vector2.Zero);
            ExitSprite.scale = 4;
            ExitSprite.relativeCenter = new Vector2(0, 0);

            sfxTime = 0.15f;
            sfxTimer = 0f;

            // The target point (1120, 48) minus ScreenCenter is the camera position that frames
            // that point at the centre of the view, when position marks the view's corner.
            Camera.position = new Vector2(1120, 48) - Camera.ScreenCenter;

            phase = 0;

            dialogue.Clear();

            rand = new Random();

            // The opposing team is removed before the sprites are built. The four RemoveAt(6)
            // calls need the list to still hold at least ten players.
            unloadOpposingTeam();
            spawnRioterSprites();

            shakeTimer = 0;

            // ConvertUnits turns the display coordinate into physics units before it goes to the
            // Farseer body.
            Rink.topWall2.Position = ConvertUnits.ToSimUnits(new Vector2(1124, -75));

            GameManager.currentGameState = GameManager.gameState.Riot;

            // The riot texture replaces the stands wall, which Draw then shows in front of the
            // crowd sprites.
            Rink.standsTopWall.Texture = Game1.standsTopWallRiot;

            //clear ALL the spectators - MEGA IMPORTANT
            SpectatorManager.spectators.Clear();

            // Turns player 0's sprite to face the other way for the scene.
            GameManager.hockeyPlayerList[0].effect = SpriteEffects.FlipHorizontally;

            redPointer = new Sprite(new Vector2(1122, -80), Game1.PPFAssets, new Rectangle(75, 125, 7, 6), Vector2.Zero);
            redPointer.scale = 4; ;
            // Two frames alternating every frameTime (0.3 s) make the pointer blink. It is drawn
            // only in phase 10.
            redPointer.AddFrame(new Rectangle(50, 125, 7, 6));

            redPointer.frameTime = 0.3f;

            //change their sprites
            GameManager.hockeyPlayerList[1].AnimationRiotAngry.Clear();
            // Teammates 1 to 3 each get a single-frame angry animation, taken from the same source
            // rectangle.
            GameManager.hockeyPlayerList[1].AnimationRiotAngry.Add(new Rectangle(50, 175, 25, 25));

            GameManager.hockeyPlayerList[2].AnimationRiotAngry.Clear();
            GameManager.hockeyPlayerList[2].AnimationRiotAngry.Add(new Rectangle(50, 175, 25, 25));

            GameManager.hockeyPlayerList[3].AnimationRiotAngry.Clear();
            GameManager.hockeyPlayerList[3].AnimationRiotAngry.Add(new Rectangle(50, 175, 25, 25));

            //i can clear my entire health easily
            GameManager.hockeyPlayerList[0].riotHealth = 6;
            // The match's end left him celebrating: he skates and punches from the fight's start.
            GameManager.hockeyPlayerList[0].state = HockeyMan.CharacterState.skating;
            GameManager.hockeyPlayerList[0].isCharging = false;
            // Pad one's player takes the hero back from whichever teammate the match left him on.
            GameManager.hockeyPlayerList[GameManager.playerList[0].indexBeingControlled].isAccelerating = false;
            GameManager.hockeyPlayerList[GameManager.playerList[0].indexBeingControlled].isControlled = false;
            GameManager.playerList[0].indexBeingControlled = 0;
            GameManager.setPlayersControlled();

            // Saved after all setup, so the game-over zoom can restore whatever zoom the match
            // ended with.
            zoomFactorStored = Camera.Zoom;
        }



        /// <summary>
        /// Switches the scene to phase 20. The fighting rioters are replaced with a fresh, scared
        /// crowd, and the player drives a resurfacer instead of the hockey team.
        /// </summary>
        public static void loadResurfacerEvent()
        {
            phase = 20;

            rioterSprites.Clear();

            dialogue.Clear();

            // Runs before spawnRioters, so the old rioters' bodies are disposed rather than left
            // alongside the new fifty.
            clearRioters();

            //create the zambo
            Zamboni z1 = new Zamboni(new Vector2(1120, 500), true);
            GameManager.Zambonis.Add(z1);
            z1.direction = Zamboni.Direction.right;
            // rand.Next(1, 100) gives 1 to 99, so the starting frame timer is 0.001 to 0.099
            // seconds.
            z1.timeForCurrentFrame = (rand.Next(1, 100) / 100f) * 0.1f;
            // playerControlled plus engineStarted hand this machine to the player straight away.
            z1.playerControlled = true;
            z1.engineStarted = true;

            //put the spectators back
            spawnRioters();

            //scare eveyone again
            scareRioters();


            //deposit my player known way away
            GameManager.hockeyPlayerList[0].body.Position = new Vector2(-5000, -5000);

            //I take it easy on this dude and put him very far off screen
            GameManager.hockeyPlayerList[1].body.Position = new Vector2(-6000, -5000);

            // Bodies 0 to 3 are moved by writing body.Position directly, with no unit conversion.
            // Each lands at its own corner offset, so the four bodies do not sit on one point.
            GameManager.hockeyPlayerList[2].body.Position = new Vector2(-5000, -6000);
            GameManager.hockeyPlayerList[3].body.Position = new Vector2(-6000, -6000);

        }

        /// <summary>
        /// Removes every player whose riotMode is set, from both the physics list and the draw
        /// list. Only bodies from hockeyPlayerList are disposed.
        /// </summary>
        public static void clearRioters()
        {
            //remove the team
            for (int i = GameManager.hockeyPlayerList.Count - 1; i >= 0; i--)
            {
                //removes their physics body
                if (GameManager.hockeyPlayerList[i].riotMode)
                {
                    // The body is disposed before the entry is dropped. Once removed, the loop
                    // holds no reference to dispose it later.
                    GameManager.hockeyPlayerList[i].body.Dispose();
                    GameManager.hockeyPlayerList.RemoveAt(i);
                }
            }

            // Counts down, like the loop above, so that RemoveAt never shifts an entry the loop
            // has yet to visit.
            for (int i = GameManager.hockeyPlayerDrawList.Count - 1; i >= 0; i--)
            {
                if (GameManager.hockeyPlayerDrawList[i].riotMode)
                    GameManager.hockeyPlayerDrawList.RemoveAt(i);

            }
        }

        /// <summary>
        /// The phase blocks are separate ifs, not else-ifs. A block that advances phase lets the
        /// next block run in the same frame with the same elapsed time: after the 8 second wait,
        /// phase 1 at once adds this frame's time to its freshly zeroed timer.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            // Scaled by GameManager.timeScale, so the slow motion set in the game-over branch also
            // slows every timer and fade here.
            float timeElapsec = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            // The pointer and any resurfacers are updated in every phase, even while they are not
            // drawn.
            redPointer.Update(gameTime);


            foreach (Zamboni z in GameManager.Zambonis)
            {
                z.Update(gameTime);

            }

            //phase zero is the initial scene setup, just very still and shaking and listening 
            if (phase == 0)
            {

                //get rid of fader effect
                fader -= timeElapsec * 0.8f;
                // Clamping at 0 stops the overlay from going negative once the fade-in is done.
                // The top bound of 2 keeps the starting darkness.
                fader = MathHelper.Clamp(fader, 0, 2);

                //handle starting the scene
                phaseTimer += timeElapsec;
                shakeTimer += timeElapsec;
                sfxTimer += timeElapsec;


                //handle the sfx
                if (sfxTimer >= sfxTime)
                {
                    sfxTimer = 0;
                    // rand.Next(0, 101) gives 0 to 100, so the next gap is 0.1 + 0.0 to 0.1,
                    // between 0.1 and 0.2 seconds.
                    sfxTime = (rand.Next(0, 101) / 100f) * 0.1f + 0.1f;
                    playSoundEffet();
                }

                //handle the shaking
                if (shakeTimer >= shakeTime)
                {

                    //constantly on shake
                    shakeVector = new Vector2(rand.Next(-2, 3), rand.Next(-2, 3));

                    // The wall's rest position is (0, -656), and each tick places it from that
                    // rest point rather than moving it on from the last shake, so it never drifts.
                    Rink.standsTopWall.worldLocation = new Vector2(0, -656) + shakeVector;

                    shakeTimer = 0;


                    //dust particles in the air?
                    for (int i = 0; i < 3; i++)
                        ParticleManager.addIceParticle(new Vector2(rand.Next(500, 1000), rand.Next(-100, -80)), new Vector2(0, 1), new Vector2(0, 300));

                    for (int i = 0; i < 3; i++)
                        ParticleManager.addIceParticle(new Vector2(rand.Next(500, 1000), rand.Next(-100, -80)) + new Vector2(720, 0), new Vector2(0, 1), new Vector2(0, 300));

                    ParticleManager.addSmokeCloud2(new Vector2(rand.Next(500, 1000), rand.Next(-100, -80)), new Vector2(0, -30));
                    ParticleManager.addSmokeCloud2(new Vector2(rand.Next(500, 1000), rand.Next(-100, -80)) + new Vector2(720, 0), new Vector2(0, -30));
                }



                //see the riot happens
                if (phaseTimer >= 8.0f)
                {
                    phaseTimer = 0; ;
                    phase++;

                    // Every crowd sprite switches to the two-frame idle pair, including the back
                    // row, whose frames already matched.
                    changeToIdleAnimations();
                }

            }


            //the camera goes down and we run into the opposing team and they jump down and start fighting
            if (phase == 1)
            {
                phaseTimer += timeElapsec;


                //working on the jump
                //0.3 is the phase Timer
                for (int i = 0; i < 8; i++)
                {
                    // Left sprites 3 to 10 start their jumps at 0.3 s plus 0.2 s each: index 3 at
                    // 0.3 s, index 10 at 1.7 s. The jumped flag makes each one start only once.
                    if (phaseTimer >= 0.3f + 0.2f * i && !rioterSprites[3 + i].jumped)
                    {
                        rioterSprites[3 + i].currentFrame = 0;

                        rioterSprites[3 + i].frames.Clear();

                        rioterSprites[3 + i].AddFrame(new Rectangle(50, 75, 25, 25));

                        //slight position correction;
                        rioterSprites[3 + i].worldLocation += new Vector2(0, -16);

                        rioterSprites[3 + i].jumped = true;

                        //do the relative velocity thingg:
                        rioterSprites[3 + i].velocity = new Vector2(0, 300);


                    }
                    else if (rioterSprites[3 + i].worldLocation.Y >= -40)
                    {
                        rioterSprites[3 + i].velocity = Vector2.Zero;

                        rioterSprites[3 + i].frames.Clear();

                        rioterSprites[3 + i].AddFrame(new Rectangle(0, 75, 25, 25));
                        rioterSprites[3 + i].AddFrame(new Rectangle(25, 75, 25, 25));

                    }

                }


                for (int i = 0; i < 8; i++)
                {
                    // The right group (14 to 21) jumps 0.1 s ahead of the left, from 0.2 s to 1.6
                    // s.
                    if (phaseTimer >= 0.2f + 0.2f * i && !rioterSprites[14 + i].jumped)
                    {
                        rioterSprites[14 + i].currentFrame = 0;

                        rioterSprites[14 + i].frames.Clear();

                        rioterSprites[14 + i].AddFrame(new Rectangle(50, 75, 25, 25));

                        //slight position correction;
                        rioterSprites[14 + i].worldLocation += new Vector2(0, -16);


                        rioterSprites[14 + i].jumped = true;

                        //do the relative velocity thingg:
                        rioterSprites[14 + i].velocity = new Vector2(0, 300);


                    }
                    else if (rioterSprites[14 + i].worldLocation.Y >= -40)
                    {
                        rioterSprites[14 + i].velocity = Vector2.Zero;


                        rioterSprites[14 + i].frames.Clear();

                        rioterSprites[14 + i].AddFrame(new Rectangle(0, 75, 25, 25));
                        rioterSprites[14 + i].AddFrame(new Rectangle(25, 75, 25, 25));

                    }

                }


                //camera
                if (phaseTimer >= 0.8f)
                {

                    //moving down
                    Camera.position += new Vector2(0, 140) * timeElapsec;

                    
                    // At 140 units per scaled second from 0.8 s to 4.4 s, the camera moves about
                    // 504 units down before the dialogue starts.
                    if (phaseTimer >= 4.4)
                    {
                        phase++;
                        phaseTimer = 0;

                        // Fifty rioter bodies and the two bubbles are created once, on the frame
                        // phase becomes 2. The dialogue block then runs in that same frame.
                        spawnRioters();
                        populateDialogue();

                    }
                }
            }

            //handle the dialogue in the Riot
            if (phase == 2)
            {
                // Input is read only while a bubble is waiting, so pausing through HandleInput is
                // only possible during the dialogue.
                if (dialogue.Count > 0)
                {
                    dialogue[0].Update(gameTime);
                    HandleInput();
                }
            }

            if (phase == 10)
            {

                // Health is checked before the exit test, so a player who is down at the exit
                // still goes to game over.
                if (GameManager.hockeyPlayerList[0].riotHealth <= 0)
                {
                    gameOverTimer += timeElapsec;

                    //increase the zoom and trigger the game over in a few secs
                    Camera.Zoom = Camera.Zoom + timeElapsec * 1;

                    // Slows the whole game to a fifth. From the next frame on, timeElapsec is cut
                    // by the same factor, so the 2.6 scaled seconds below last about 13 real
                    // seconds.
                    GameManager.timeScale = 0.2f;

                    // Clamps a leftover negative fader so the fade to black starts from clear. At
                    // 0.4 per scaled second it reaches 1.04, fully black, just as gameOverTimer
                    // reaches 2.6.
                    if (fader < 0)
                        fader = 0;

                    fader += timeElapsec * 0.4f;




                    // Zoom and time scale are restored around the game-over call, so whatever
                    // follows starts at normal speed and framing.
                    if (gameOverTimer >= 2.6f)
                    {
                        //reset camea zoom
                        Camera.Zoom = zoomFactorStored;

                        StoryManager.triggerGameOver();
                        GameManager.timeScale = 1;
                    }
                    

                }
                // The exit the pointer marks: the gap loadEvent opened where topWall2 stood.
                else if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[0].body.Position), new Vector2(1124, -25)) <= 25)
                    loadResurfacerEvent();

            }

                // Crowd sprites advance in every phase, though Draw shows them only in phases 0
                // and 1.
                foreach (Sprite riotSprite in rioterSprites)
                {
                    riotSprite.Update(gameTime);
                }
            }  

        /// <summary>
        /// Points every crowd sprite at the same two idle frames. Each sprite keeps its own
        /// texture, so only the frame rectangles are shared.
        /// </summary>
        public static void changeToIdleAnimations()
        {
            foreach (Sprite riotSprite in rioterSprites)
            {
                riotSprite.frames.Clear();
                riotSprite.frames.Add(new Rectangle(0, 75, 25, 25));
                riotSprite.frames.Add(new Rectangle(25, 75, 25, 25));

            }
        }

        /// <summary>
        /// Builds the two teammate bubbles. The second carries specialID 123, which HandleInput
        /// reads as the signal to start the fight (phase 10).
        /// </summary>
        public static void populateDialogue()
        {
            dialogue.Add(new TextBubble(new Vector2(-350, -47), "\"The Finnish spectators are rioting!\"", TextBubble.TextType.plain, false, true, "Teammate"));
            dialogue[0].pointer = true;

            dialogue.Add(new TextBubble(new Vector2(-350, -47), "\"Fight your way to the exit! I have an idea...\"", TextBubble.TextType.plain, false, true, "Teammate"));
            dialogue[1].pointer = true;
            dialogue[1].specialID = 123;
        }



        /// <summary>
        /// Draws what belongs to the current phase, then a full-viewport black rectangle whose
        /// alpha is fader. The overlay comes last so it covers everything drawn here.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {

            if (phase == 0)
            {


                // The crowd is drawn before the stands wall, so the wall hides any part of a
                // sprite behind it.
                foreach (Sprite riotSprite in rioterSprites)
                {

                    riotSprite.Draw(spriteBatch);

                }

                Rink.standsTopWall.Draw(spriteBatch);
                ExitSprite.Draw(spriteBatch);

                foreach (Particle i in ParticleManager.ice)
                    i.Draw(spriteBatch);

                foreach (Particle s in ParticleManager.standards)
                    s.Draw(spriteBatch);


            }


            if (phase == 1)
            {


                foreach (Sprite riotSprite in rioterSprites)
                {
                    riotSprite.Draw(spriteBatch);
                }

                Rink.standsTopWall.Draw(spriteBatch);
                ExitSprite.Draw(spriteBatch);

                foreach (Particle i in ParticleManager.ice)
                    i.Draw(spriteBatch);

                foreach (Particle s in ParticleManager.standards)
                    s.Draw(spriteBatch);






                //draw the jumped ones with a shadow
                foreach (Sprite riotSprite in rioterSprites)
                {
                    if (riotSprite.jumped)
                    {
                        riotSprite.DrawShadow(spriteBatch);
                        riotSprite.Draw(spriteBatch);
                    }

                }

            }

            // Only the front bubble is drawn; the queued ones wait until HandleInput removes it.
            if (phase == 2)
            {
                //draw the dialouge here

                

                if (dialogue.Count > 0)
                    dialogue[0].Draw(spriteBatch);




            }

            if (phase == 10)
            {
                redPointer.Draw(spriteBatch);

            }


            // Phase 20 adds nothing here, so only the fader overlay is drawn in that phase.
            if (phase == 20)
            {


            }

            //this is a little bit recursive but i think it's fine
            spriteBatch.Draw(Game1.Assets, new Rectangle(0 , 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * fader);
        }

        /// <summary>
        /// Creates 22 sprites: 11 for the left stands, then the same layout shifted 720 units
        /// right. Back-row sprites (Y -112) use the idle frame pair; front-row sprites (Y -80) use
        /// the other pair. Each sprite's starting frame and elapsed frame time are staggered so the
        /// crowd does not move in step.
        /// </summary>
        public static void spawnRioterSprites()
        {
            //REFACTOR
            Sprite r1 = new Sprite(new Vector2(648, -112), Game1.FinnishSpectatorFat, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r1.AddFrame(new Rectangle(25, 75, 25, 25));
            r1.scale = 4;
            r1.effects = SpriteEffects.None;
            r1.frameTime = 0.18f;
            r1.timeForCurrentFrame = 0.16f;
            rioterSprites.Add(r1);

            
            Sprite r2 = new Sprite(new Vector2(784, -112), Game1.FinnishSpectatorSkinny, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r2.AddFrame(new Rectangle(25, 75, 25, 25));
            r2.scale = 4;
            r2.effects = SpriteEffects.None;
            r2.frameTime = 0.18f;
            r2.timeForCurrentFrame = 0.09f;
            rioterSprites.Add(r2);


            Sprite r3 = new Sprite(new Vector2(584, -112), Game1.FinnishSpectator, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r3.AddFrame(new Rectangle(25, 75, 25, 25));
            r3.scale = 4;
            r3.effects = SpriteEffects.None;
            r3.frameTime = 0.18f;
            r3.currentFrame = 1;
            r3.timeForCurrentFrame = 0.06f;
            rioterSprites.Add(r3);


            // The first sprite of the Y -80 row and the first that Update makes jump (index 3).
            // From here on the add order sets which sprites jump.
            Sprite r4 = new Sprite(new Vector2(800, -80), Game1.FinnishSpectator, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r4.AddFrame(new Rectangle(75, 25, 25, 25));
            r4.scale = 4;
            r4.frameTime = 0.18f;

            rioterSprites.Add(r4);

            Sprite r5 = new Sprite(new Vector2(960, -80), Game1.FinnishSpectator2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r5.AddFrame(new Rectangle(75, 25, 25, 25));
            r5.scale = 4;
            r5.effects = SpriteEffects.FlipHorizontally;
            r5.frameTime = 0.18f;
            r5.timeForCurrentFrame = 0.14f;
            rioterSprites.Add(r5);


            Sprite r6 = new Sprite(new Vector2(884, -80), Game1.FinnishSpectatorFat, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r6.AddFrame(new Rectangle(75, 25, 25, 25));
            r6.scale = 4;
            r6.effects = SpriteEffects.FlipHorizontally;
            r6.frameTime = 0.18f;
            r6.timeForCurrentFrame = 0.08f;
            rioterSprites.Add(r6);


            Sprite r7 = new Sprite(new Vector2(720, -80), Game1.FinnishSpectatorSkinny2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r7.AddFrame(new Rectangle(75, 25, 25, 25));
            r7.scale = 4;
            r7.effects = SpriteEffects.FlipHorizontally;
            r7.frameTime = 0.18f;
            r7.currentFrame = 1;
            r7.timeForCurrentFrame = 0.02f;
            rioterSprites.Add(r7);


            Sprite r8 = new Sprite(new Vector2(840, -112), Game1.FinnishSpectatorFat2, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r8.AddFrame(new Rectangle(25, 75, 25, 25));
            r8.scale = 4;
            r8.effects = SpriteEffects.FlipHorizontally;
            r8.frameTime = 0.18f;
            r8.timeForCurrentFrame = 0.02f;
            rioterSprites.Add(r8);


            Sprite r9 = new Sprite(new Vector2(680, -80), Game1.FinnishSpectatorSkinny, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r9.AddFrame(new Rectangle(75, 25, 25, 25));
            r9.scale = 4;
            r9.effects = SpriteEffects.None;
            r9.frameTime = 0.18f;
            r9.currentFrame = 0;
            r9.timeForCurrentFrame = 0.05f;
            rioterSprites.Add(r9);


            Sprite r10 = new Sprite(new Vector2(600, -80), Game1.FinnishSpectator2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r10.AddFrame(new Rectangle(75, 25, 25, 25));
            r10.scale = 4;
            r10.effects = SpriteEffects.None;
            r10.frameTime = 0.18f;
            r10.currentFrame = 1;
            r10.timeForCurrentFrame = 0.09f;
            rioterSprites.Add(r10);


            Sprite r11 = new Sprite(new Vector2(520, -80), Game1.FinnishSpectatorFat2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r11.AddFrame(new Rectangle(75, 25, 25, 25));
            r11.scale = 4;
            r11.effects = SpriteEffects.FlipHorizontally;
            r11.frameTime = 0.18f;
            r11.currentFrame = 1;
            r11.timeForCurrentFrame = 0.15f;
            rioterSprites.Add(r11);

            // Horizontal offset from the left stands to the right stands; the right-hand copies
            // below are placed with it.
            Vector2 f = new Vector2(720, 0);

            Sprite r1r = new Sprite(new Vector2(648, -112) + f, Game1.FinnishSpectatorFat, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r1r.AddFrame(new Rectangle(25, 75, 25, 25));
            r1r.scale = 4;
            r1r.effects = SpriteEffects.None;
            r1r.frameTime = 0.18f;
            r1r.timeForCurrentFrame = 0.16f;
            rioterSprites.Add(r1r);

            Sprite r2r = new Sprite(new Vector2(784, -112) + f, Game1.FinnishSpectatorSkinny, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r2r.AddFrame(new Rectangle(25, 75, 25, 25));
            r2r.scale = 4;
            r2r.effects = SpriteEffects.None;
            r2r.frameTime = 0.18f;
            r2r.timeForCurrentFrame = 0.09f;
            rioterSprites.Add(r2r);


            Sprite r3r = new Sprite(new Vector2(880, -112) + f, Game1.FinnishSpectator, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r3r.AddFrame(new Rectangle(25, 75, 25, 25));
            r3r.scale = 4;
            r3r.effects = SpriteEffects.None;
            r3r.frameTime = 0.18f;
            r3r.currentFrame = 1;
            r3r.timeForCurrentFrame = 0.06f;
            rioterSprites.Add(r3r);


            Sprite r4r = new Sprite(new Vector2(800, -80) + f, Game1.FinnishSpectator, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r4r.AddFrame(new Rectangle(75, 25, 25, 25));
            r4r.scale = 4;
            r4r.frameTime = 0.18f;

            rioterSprites.Add(r4r);

            Sprite r5r = new Sprite(new Vector2(960, -80) + f, Game1.FinnishSpectator2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r5r.AddFrame(new Rectangle(75, 25, 25, 25));
            r5r.scale = 4;
            r5r.effects = SpriteEffects.FlipHorizontally;
            r5r.frameTime = 0.18f;
            r5r.timeForCurrentFrame = 0.14f;
            rioterSprites.Add(r5r);


            Sprite r6r = new Sprite(new Vector2(884, -80) + f, Game1.FinnishSpectatorFat, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r6r.AddFrame(new Rectangle(75, 25, 25, 25));
            r6r.scale = 4;
            r6r.effects = SpriteEffects.FlipHorizontally;
            r6r.frameTime = 0.18f;
            r6r.timeForCurrentFrame = 0.08f;
            rioterSprites.Add(r6r);

           
            Sprite r7r = new Sprite(new Vector2(720, -80) + f, Game1.FinnishSpectatorSkinny2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r7r.AddFrame(new Rectangle(75, 25, 25, 25));
            r7r.scale = 4;
            r7r.effects = SpriteEffects.FlipHorizontally;
            r7r.frameTime = 0.18f;
            r7r.currentFrame = 1;
            r7r.timeForCurrentFrame = 0.02f;
            rioterSprites.Add(r7r);

            Sprite r8r = new Sprite(new Vector2(840, -112) + f, Game1.FinnishSpectatorFat2, new Rectangle(0, 75, 25, 25), Vector2.Zero);
            r8r.AddFrame(new Rectangle(25, 75, 25, 25));
            r8r.scale = 4;
            r8r.effects = SpriteEffects.FlipHorizontally;
            r8r.frameTime = 0.18f;
            r8r.timeForCurrentFrame = 0.02f;
            rioterSprites.Add(r8r);

            Sprite r9r = new Sprite(new Vector2(680, -80) + f, Game1.FinnishSpectatorSkinny, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r9r.AddFrame(new Rectangle(75, 25, 25, 25));
            r9r.scale = 4;
            r9r.effects = SpriteEffects.None;
            r9r.frameTime = 0.18f;
            r9r.currentFrame = 0;
            r9r.timeForCurrentFrame = 0.05f;
            rioterSprites.Add(r9r);


            Sprite r10r = new Sprite(new Vector2(600, -80) + f, Game1.FinnishSpectator2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r10r.AddFrame(new Rectangle(75, 25, 25, 25));
            r10r.scale = 4;
            r10r.effects = SpriteEffects.None;
            r10r.frameTime = 0.18f;
            r10r.currentFrame = 1;
            r10r.timeForCurrentFrame = 0.09f;
            rioterSprites.Add(r10r);


            Sprite r11r = new Sprite(new Vector2(520, -80) + f, Game1.FinnishSpectatorFat2, new Rectangle(100, 0, 25, 25), Vector2.Zero);
            r11r.AddFrame(new Rectangle(75, 25, 25, 25));
            r11r.scale = 4;
            r11r.effects = SpriteEffects.FlipHorizontally;
            r11r.frameTime = 0.18f;
            r11r.currentFrame = 1;
            r11r.timeForCurrentFrame = 0.15f;
            rioterSprites.Add(r11r);



        }

        /// <summary>
        /// Calls loadRioters five times, making five rows of ten, fifty rioters in all. The offsets
        /// give rows at Y 55, 75, 95, 105 and 115.
        /// </summary>
        public static void spawnRioters()
        {
            loadRioters(10, 0);
            loadRioters(10, 20);
            loadRioters(10, 40);
            loadRioters(10, 50);
            loadRioters(10, 60);

        }

        /// <summary>
        /// Sets riotScared on every riotMode player and replaces its three fighting animations with
        /// scared frames. Players without riotMode keep theirs.
        /// </summary>
        public static void scareRioters()
        {
            foreach (HockeyMan p in GameManager.hockeyPlayerList)
            {
                if (p.riotMode)
                {
                    p.riotScared = true;


                    //ANIMATIONS
                    p.AnimationSkatingFightingSide.Clear();
                    p.AnimationSkatingFightingSide.Add(new Rectangle(0, 100, 25, 25));
                    p.AnimationSkatingFightingSide.Add(new Rectangle(25, 100, 25, 25));
                    p.AnimationSkatingFightingSide.Add(new Rectangle(0, 100, 25, 25));

                    p.AnimationSkatingFightingDown.Clear();
                    p.AnimationSkatingFightingDown.Add(new Rectangle(75, 75, 25, 25));
                    p.AnimationSkatingFightingDown.Add(new Rectangle(100, 75, 25, 25));

                    p.AnimationSkiddingFighting.Clear();
                    p.AnimationSkiddingFighting.Add(new Rectangle(0, 100, 25, 25));
                    p.AnimationSkiddingFighting.Add(new Rectangle(25, 100, 25, 25));
                    p.AnimationSkiddingFighting.Add(new Rectangle(0, 100, 25, 25));


                }




            }
        }

        /// <summary>
        /// Appends numOfRioters HockeyMan bodies to hockeyPlayerList in one horizontal row, each
        /// with a random look. The offset argument only moves the row down.
        /// </summary>
        public static void loadRioters(int numOfRioters, int offset)
        {

            //for now pretend they only use normal man gear
            float moveSpeed = 2f;

            // X is 928 + 59*i + 140, so a row of ten runs from 1068 to 1599, 59 units apart.
            int yOffset = 55 + offset;
            int xOffset = 140;

            for (int i = 0; i < numOfRioters; i++)
            {
                // rand.Next(0, 6) gives 0 to 5. Each value has its own case, so the default branch
                // is never taken.
                int playerType = rand.Next(0, 6);


                switch (playerType)
                {
                    //finnish people
                    case 0:

                        // The body is added to the list before size, ring, rioter look, speed and
                        // angry timer are set on it. The same index goes to changeToRioter as the
                        // switch chose.
                        HockeyMan playerA = new HockeyMan(new Vector2(928 + 59 * i + xOffset, yOffset), Game1.FinnishSpectator,
                         new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6 + i, HockeyMan.Team.away, true);

                        GameManager.hockeyPlayerList.Add(playerA);

                        playerA.playerSize = HockeyMan.CharacterSize.Normal;

                        playerA.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        playerA.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

                        playerA.ringOverride = 2;

                        playerA.changeToRioter(0);
                        playerA.accel = moveSpeed;

                        playerA.RiotAngryTimer = 10;







                        break;

                    case 1:
                        HockeyMan playerB = new HockeyMan(new Vector2(928 + 59 * i + xOffset, yOffset), Game1.FinnishSpectator2,
                       new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6 + i, HockeyMan.Team.away, true);

                        GameManager.hockeyPlayerList.Add(playerB);

                        playerB.playerSize = HockeyMan.CharacterSize.Normal;

                        playerB.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        playerB.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

                        playerB.ringOverride = 2;

                        playerB.changeToRioter(1);
                        playerB.accel = moveSpeed;

                        playerB.RiotAngryTimer = 10;


                        break;

                    case 2:
                        HockeyMan playerC = new HockeyMan(new Vector2(928 + 59 * i + xOffset, yOffset), Game1.FinnishSpectatorSkinny,
                       new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6 + i, HockeyMan.Team.away, true);

                        GameManager.hockeyPlayerList.Add(playerC);

                        playerC.playerSize = HockeyMan.CharacterSize.Normal;

                        playerC.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        playerC.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

                        playerC.ringOverride = 2;

                        playerC.changeToRioter(2);
                        playerC.accel = moveSpeed;

                        playerC.RiotAngryTimer = 10;


                        break;
                    case 3:
                        HockeyMan playerD = new HockeyMan(new Vector2(928 + 59 * i + xOffset, yOffset), Game1.FinnishSpectatorSkinny2,
                       new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6 + i, HockeyMan.Team.away, true);

                        GameManager.hockeyPlayerList.Add(playerD);

                        playerD.playerSize = HockeyMan.CharacterSize.Normal;

                        playerD.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        playerD.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

                        playerD.ringOverride = 2;

                        playerD.changeToRioter(3);
                        playerD.accel = moveSpeed;

                        playerD.RiotAngryTimer = 10;

                        break;

                    case 4:
                        HockeyMan playerE = new HockeyMan(new Vector2(928 + 59 * i + xOffset, yOffset), Game1.FinnishSpectatorFat,
                       new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6 + i, HockeyMan.Team.away, true);

                        GameManager.hockeyPlayerList.Add(playerE);

                        playerE.playerSize = HockeyMan.CharacterSize.Normal;

                        playerE.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        playerE.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

                        playerE.ringOverride = 2;

                        playerE.changeToRioter(4);
                        playerE.accel = moveSpeed;

                        playerE.RiotAngryTimer = 10;

                        break;

                    case 5:
                        HockeyMan playerF = new HockeyMan(new Vector2(928 + 59 * i + xOffset, yOffset), Game1.FinnishSpectatorFat2,
                       new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6 + i, HockeyMan.Team.away, true);

                        GameManager.hockeyPlayerList.Add(playerF);

                        playerF.playerSize = HockeyMan.CharacterSize.Normal;

                        playerF.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        playerF.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

                        playerF.ringOverride = 2;

                        playerF.changeToRioter(5);
                        playerF.accel = moveSpeed;

                        playerF.RiotAngryTimer = 10;





                        break;
                    default:
                        break;
                }





            }
        }

        /// <summary>
        /// Plays one of five smash sounds at 0.3 times the menu effects volume, with a random
        /// pitch. Update calls it on each sfx tick in phase 0.
        /// </summary>
        public static void playSoundEffet()
        {
            int numOfSfx = rand.Next(0, 5);

            // rand.Next(-50, 51) / 100 gives a pitch between -0.5 and 0.5, inside the -1 to 1
            // range SoundEffect.Play accepts.
            float pitch = (rand.Next(-50, 51) / 100f) * 1;

            switch (numOfSfx)
            {
                case 0:
                    Game1.Smash1.Play(0.3f * MenuManager.sfxVolume, pitch, 0);
                    break;

                case 1:
                    Game1.Smash2.Play(0.3f * MenuManager.sfxVolume, pitch, 0);
                    break;

                case 2:
                    Game1.Smash3.Play(0.3f * MenuManager.sfxVolume, pitch, 0);
                    break;

                case 3:
                    Game1.Smash4.Play(0.3f * MenuManager.sfxVolume, pitch, 0);
                    break;

                case 4:
                    Game1.Smash5.Play(0.3f * MenuManager.sfxVolume, pitch, 0);
                    break;


                default:
                    break;
            }

        }

        /// <summary>
        /// Each RemoveAt(6) shifts the rest of the list down one place, so four calls remove the
        /// players that were at indices 6 to 9. A list of fewer than ten throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void unloadOpposingTeam()
        {
            //remove the team
            GameManager.hockeyPlayerList.RemoveAt(6);
            GameManager.hockeyPlayerList.RemoveAt(6);
            GameManager.hockeyPlayerList.RemoveAt(6);
            GameManager.hockeyPlayerList.RemoveAt(6);
        }

        /// <summary>
        /// Appends four away players built with indices 6 to 9. They end up at list positions 6 to
        /// 9 only if the list holds exactly six players when this runs. Each body is placed far off
        /// the rink at its own spot.
        /// </summary>
        public static void reloadOpposingTeam()
        {
            HockeyMan player3 = new HockeyMan(new Vector2(1100, 300), Game1.SkinnyRed,
                      new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 6, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player3);
            // Unlike loadResurfacerEvent, the parking spot is passed through ConvertUnits before
            // it is given to the body.
            player3.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4900));
            player3.worldLocation = new Vector2(-5000, -5000);
            player3.playerSize = HockeyMan.CharacterSize.Skinny;
            player3.startingPosition = GameManager.FaceOffPositionsRight1[0];
            player3.setPlayerSize(HockeyMan.CharacterSize.Skinny, 1);
            player3.ringOverride = 2;


            HockeyMan player4 = new HockeyMan(new Vector2(1140, 300), Game1.FatRed,
                    new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 7, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player4);
            player4.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4800));
            player4.worldLocation = new Vector2(-5000, -5000);
            player4.playerSize = HockeyMan.CharacterSize.Fat;
            player4.startingPosition = GameManager.FaceOffPositionsRight1[1];
            player4.setPlayerSize(HockeyMan.CharacterSize.Fat, 1);
            player4.ringOverride = 3;

            // test enemy PPF skater
            HockeyMan player5 = new HockeyMan(new Vector2(1180, 300), Game1.NormalRed,
                     new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 8, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player5);
            player5.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4700));
            player5.worldLocation = new Vector2(-5000, -5000);
            player5.startingPosition = GameManager.FaceOffPositionsRight1[2];
            player5.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);

            // test enemy PPK fat
            HockeyMan player6 = new HockeyMan(new Vector2(1240, 300), Game1.FatRed,
                      new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 9, HockeyMan.Team.away, true);
            GameManager.hockeyPlayerList.Add(player6);
            player6.body.Position = ConvertUnits.ToSimUnits(new Vector2(-5000, -4600));
            player6.worldLocation = new Vector2(-5000, -5000);
            player6.startingPosition = GameManager.FaceOffPositionsRight1[3];
            player6.setPlayerSize(HockeyMan.CharacterSize.Fat, 1);
            player6.playerSize = HockeyMan.CharacterSize.Fat;
        }

        /// <summary>
        /// Reads pad one and handles pause, dialogue advance and question selection. Update calls
        /// it only in phase 2 while a bubble is waiting.
        /// </summary>
        public static void HandleInput()
        {
            // The old state must be saved before the new read, or both snapshots would match and
            // no press would ever be seen.
            oldPadState = padState;

            // Sets present states
            padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);

            #region USE_UPDATE_ON_PRESS_LIST
            //for pausing the game
            if (padState.IsButtonDown(Buttons.Start) && oldPadState.IsButtonUp(Buttons.Start))
            {
                // Runs only on the frame Start goes from up to down.
                Controller.pauseGame();
            }

            //move on in the dialogue boxes
            if ((padState.IsButtonDown(Buttons.X) && oldPadState.IsButtonUp(Buttons.X)) ||
                (padState.IsButtonDown(Buttons.A) && oldPadState.IsButtonUp(Buttons.A)))
            {
                //trigger the dialouge menu
                if (dialogue.Count > 0)
                {
                    // A press on an unfinished bubble speeds it up. A press on a finished bubble
                    // skips it and removes it. When the finished bubble has specialID 123, the
                    // same press also switches to phase 10, so the fight starts once the last
                    // bubble is dismissed.
                    if (dialogue[0].completed)
                    {
                        if (dialogue[0].specialID == 123)
                        {
                            phase = 10;

                            dialogue[0].skip();
                            dialogue.RemoveAt(0);


                        }
                        else
                        {
                            dialogue[0].skip();
                            dialogue.RemoveAt(0);
                        }
                       
                    }

                    else
                    {
                        dialogue[0].speedUp();
                    }
                }
            }

            //select the OTHER TEXTBOX
            if (padState.IsButtonDown(Buttons.DPadDown) && oldPadState.IsButtonUp(Buttons.DPadDown))
            {
                // Up and down only move the selection when the front bubble is a question. Both
                // teammate bubbles here are plain text.
                if (dialogue.Count > 0)
                {
                    if (dialogue[0].isQuestion)
                    {
                        dialogue[0].moveSelectionDown();
                    }
                }
            }

            if (padState.IsButtonDown(Buttons.DPadUp) && oldPadState.IsButtonUp(Buttons.DPadUp))
            {
                if (dialogue.Count > 0)
                {
                    if (dialogue[0].isQuestion)
                    {
                        dialogue[0].moveSelectionUp();
                    }
                }
            }

            #endregion

        }
    }
}
