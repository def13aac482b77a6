/*
 * Runs the coach tutorial as a phase-numbered state machine whose state lives entirely in static
 * fields. loadLocation resets that state, builds the coach sprite and starts the tutorial music
 * muted. update fades the screen in and ramps the music. In phase 3 (passing) and phase 6
 * (shooting) it steers the two teammates and makes whichever one holds the puck pass it back; in
 * phases 4 and 7 it walks the player back to a mark. The trigger methods set phases 3 and 6, and
 * the populateDialogue methods queue coach speech bubbles that update and draw show one at a time.
 * triggerEndSequence starts a fade-out that finishes in endTutorialMode.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Factories;

namespace BloodHockey
{
    /// <summary>
    /// Because every field is static, loadLocation has to run before each pass through the tutorial
    /// so that values from an earlier run are cleared.
    /// </summary>
    static class Tutorial
    {
        /// <summary>
        /// Works as a queue of coach bubbles: only dialogue[0] is updated and drawn, so bubbles
        /// appear in the order the populateDialogue methods add them.
        /// </summary>
        public static List<TextBubble> dialogue = new List<TextBubble>();

        /// <summary>
        /// update only acts on phases 0, 3, 4, 6 and 7: it moves 0 to 1, 3 to 4 to 5 and 6 to 7 to
        /// 8, and no other phase number has a branch here.
        /// </summary>
        public static int phase = 0;
        /// <summary>
        /// Seconds spent in phase 0; once it reaches 3 the first dialogue is queued.
        /// </summary>
        public static float phaseTimer = 0f;
        /// <summary>
        /// Set true by the trigger methods and false when the player reaches the return mark at
        /// (1222, 457); nothing in this class reads it.
        /// </summary>
        public static bool movementEnabled = false;

        public static bool takeTutorial = true; //if it is false, they don't do basic controls.

        /// <summary>
        /// Shared by both teammates: whoever holds the puck adds elapsed time to it, and at
        /// passThreshold passes and resets it to 0. If one teammate loses the puck after 0.3 s, the
        /// other passes after only 0.2 s more.
        /// </summary>
        public static float passTimer = 0f;
        public static float passThreshold = 0.5f;
        /// <summary>
        /// pass1Complete and pass2Complete record that teammate 1 and teammate 2 have each passed
        /// at least once in phase 3; both must be set before the return mark ends the drill.
        /// </summary>
        public static bool pass1Complete = false;
        public static bool pass2Complete = false;
        /// <summary>
        /// Keeps the end-of-passing block in phase 3 from running a second time.
        /// </summary>
        public static bool passTutorialCompleted = false;
        public static bool shootTutorialCompleted = false;
        /// <summary>
        /// Seconds into phase 6; the shooting drill can only end once this reaches 30.
        /// </summary>
        public static float shootingTutorialTimer = 0f;

        /// <summary>
        /// Counts every puck that enters the right goal in any phase since loadLocation;
        /// populateDialogue4 reads it.
        /// </summary>
        public static int goals = 0;
        /// <summary>
        /// Drives the music volume ramp in update, growing by 0.5 per second of scaled time.
        /// </summary>
        public static float musicFader = 0f;

        /// <summary>
        /// Seconds since triggerEndSequence; at 3 the tutorial exits.
        /// </summary>
        public static float endTimer = 0f;
        public static bool endOfTutorial = false;
        /// <summary>
        /// Opacity factor for the full-screen black overlay. It counts down from 2 during phase 0
        /// for the fade-in and up toward 1 after triggerEndSequence for the fade-out.
        /// </summary>
        public static float faderTimer = 2f;

        /// <summary>
        /// Drawn by draw only when the depth test there passes.
        /// </summary>
        public static Sprite coach;
        public static SoundEffectInstance tutorialMusic;

        /// <summary>
        /// Resets the per-run fields and builds the two-frame coach sprite. It then starts the
        /// looping tutorial track at zero volume so update can ramp it up, and stops the story
        /// intro track in the same step.
        /// </summary>
        public static void loadLocation()
        {
            goals = 0;
            endOfTutorial = false;

            phase = 0;
            endTimer = 0f;
            faderTimer = 2f;
            passTimer = 0f;
            shootingTutorialTimer = 0f;
            movementEnabled = false;
            passTutorialCompleted = false;
            shootTutorialCompleted = false;
            takeTutorial = true;
            pass2Complete = false;
            pass1Complete = false;

            // The source frames are 25×25 regions at x = 25 and x = 75 of the coach texture; the
            // scale set next enlarges them fourfold.
            coach = new Sprite(new Vector2(1052, 417), Game1.coach, new Rectangle(25, 0, 25, 25), Vector2.Zero);
            coach.scale = 4.0f;
            coach.AddFrame(new Rectangle(75, 0, 25, 25));
            coach.effects = SpriteEffects.FlipHorizontally;
            // Each of the two frames is held for 0.8 s.
            coach.frameTime = 0.8f;

            tutorialMusic = Game1.intermissionTrack.CreateInstance();
            tutorialMusic.Volume = 0f;
            tutorialMusic.IsLooped = true;
            tutorialMusic.Play();
            StoryManager.introTrack.Stop();
        }

        public static void update(GameTime gameTime)
        {
            // Every timer below runs on this scaled time, so GameManager.timeScale speeds up or
            // slows the whole tutorial together.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            musicFader += elapsed * 0.5f;
            // The volume is musicFader × global × options × 0.5, capped at global × options × 0.5.
            // With both volumes at 1 it reaches the cap of 0.5 when musicFader hits 1, two seconds
            // in.
            tutorialMusic.Volume = MathHelper.Clamp(musicFader * MusicManager.globalVolume * MusicManager.optionsMusicVolume * 0.5f, 0, 1f * MusicManager.globalVolume * MusicManager.optionsMusicVolume * 0.5f); ;

            // Fade-in: faderTimer falls from 2 and reaches 0 after 2 s. At 3 s the first dialogue
            // is queued and phase becomes 1, which also stops draw from painting the black
            // overlay.
            if (phase == 0)
            {
                faderTimer -= elapsed;
                phaseTimer += elapsed;

                if (phaseTimer >= 3f)
                {
                    populateDialogue1();
                    phase++;
                }
            }

            // After triggerEndSequence, faderTimer is clamped into 0..1. Any value left from the
            // fade-in (about -1 after phase 0) therefore starts the fade-out at 0, and the screen
            // reaches full black about one second later.
            if (endOfTutorial)
            {
                endTimer += elapsed;

                faderTimer += elapsed;
                faderTimer = MathHelper.Clamp(faderTimer, 0, 1f);

                if(endTimer >= 3f)
                {
                    endTimer = 0f;
                    endTutorialMode();
                }
            }

            if(phase == 3 || phase == 6) //hide the UI bars
            {
                // The bars move at 90 px per second between 0 and 50, so a full slide takes about
                // 0.56 s.
                Overlay.barHeight -= elapsed * 90;
                if (Overlay.barHeight <= 0)
                    Overlay.barHeight = 0;
            }
            else
            {
                Overlay.barHeight += elapsed * 90;
                if (Overlay.barHeight >= 50)
                    Overlay.barHeight = 50;
            }

            // Passing drill: teammate 1 keeps to (1440, 680) and teammate 2 to (1440, 240), and
            // each passes back half a second after receiving the puck.
            if (phase == 3)
            {
                // Only the first queued waypoint is steered toward.
                if (GameManager.hockeyPlayerList[1].wayPoints.Count > 0)
                    GameManager.hockeyPlayerList[1].moveToWayPoint(GameManager.hockeyPlayerList[1].wayPoints[0]);

                if (GameManager.hockeyPlayerList[2].wayPoints.Count > 0)
                    GameManager.hockeyPlayerList[2].moveToWayPoint(GameManager.hockeyPlayerList[2].wayPoints[0]);

                // A teammate 100 px or more from its spot gets that spot appended as a waypoint on
                // every frame it stays that far away.
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[1].body.Position), new Vector2(1440, 680)) >= 100)
                {
                    GameManager.hockeyPlayerList[1].wayPoints.Add(new WayPoint(new Vector2(1440, 680), true, WayPoint.Target.none));
                }
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[2].body.Position), new Vector2(1440, 240)) >= 100)
                {
                    GameManager.hockeyPlayerList[2].wayPoints.Add(new WayPoint(new Vector2(1440, 240), true, WayPoint.Target.none));
                }

                // Either teammate's hold time adds to the shared passTimer; passPuckAI then sends
                // the puck on.
                if (GameManager.hockeyPlayerList[1].hasPuck)
                {
                    passTimer += elapsed;
                    if (passTimer >= passThreshold)
                    {
                        GameManager.hockeyPlayerList[1].passPuckAI();
                        passTimer = 0f;
                        pass1Complete = true;
                    }
                }
                if (GameManager.hockeyPlayerList[2].hasPuck)
                {
                    passTimer += elapsed;
                    if (passTimer >= passThreshold)
                    {
                        GameManager.hockeyPlayerList[2].passPuckAI();
                        passTimer = 0f;
                        pass2Complete = true;
                    }
                }

                // The drill ends once both teammates have passed and the player skates within 30
                // px of (1222, 457), the spot draw marks with the arrow.
                if (pass1Complete && pass2Complete && !passTutorialCompleted)
                {
                    if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[0].body.Position), new Vector2(1222, 457)) <= 30)
                    {
                        passTutorialCompleted = true;
                        movementEnabled = false;
                        // The player is stopped and given a waypoint on the mark it already stands
                        // on; phase 4 steers to it until the waypoint list is empty.
                        GameManager.hockeyPlayerList[0].body.LinearVelocity = Vector2.Zero;
                        GameManager.hockeyPlayerList[0].wayPoints.Clear();
                        GameManager.hockeyPlayerList[0].wayPoints.Add(new WayPoint(new Vector2(1222, 457), true, WayPoint.Target.none));

                        phase++;

                        // Whoever holds the puck is made to drop it. The puck becomes loose,
                        // collidable with every category, and comes to rest at (1122, 457), 100 px
                        // left of the mark.
                        if (GameManager.hockeyPlayerList[0].hasPuck)
                        {
                            GameManager.hockeyPlayerList[0].hasPuck = false;
                            PhysicsManager.puckList[0].state = Puck.puckState.loose;
                            PhysicsManager.puckList[0].coolDownTimer = 0;
                            PhysicsManager.puckList[0].Collidable = true;
                            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                        }
                        if (GameManager.hockeyPlayerList[1].hasPuck)
                        {
                            GameManager.hockeyPlayerList[1].hasPuck = false;
                            PhysicsManager.puckList[0].state = Puck.puckState.loose;
                            PhysicsManager.puckList[0].coolDownTimer = 0;
                            PhysicsManager.puckList[0].Collidable = true;
                            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                        }
                        if (GameManager.hockeyPlayerList[2].hasPuck)
                        {
                            GameManager.hockeyPlayerList[2].hasPuck = false;
                            PhysicsManager.puckList[0].state = Puck.puckState.loose;
                            PhysicsManager.puckList[0].coolDownTimer = 0;
                            PhysicsManager.puckList[0].Collidable = true;
                            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                        }

                        // This runs outside the holder checks so that a puck nobody holds is
                        // parked at the same spot too.
                        PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                        PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                    }
                }
            }
            else
            {
                // Outside phase 3, including phase 6, the puck's idle timer and idle flag are
                // cleared on every frame.
                PhysicsManager.puckList[0].idleTimer = 0f;
                PhysicsManager.puckList[0].isIdle = false;
            }

            // Walk-back after passing. While a waypoint remains the player steers to it. Once the
            // list is empty the player faces left, unflipped, toward the coach at x 1052, phase
            // becomes 5 and the post-passing dialogue is queued.
            if (phase == 4)
            {
                if (GameManager.hockeyPlayerList[0].wayPoints.Count > 0)
                {
                    GameManager.hockeyPlayerList[0].moveToWayPoint(GameManager.hockeyPlayerList[0].wayPoints[0]);
                }
                else
                {
                    GameManager.hockeyPlayerList[0].direction = HockeyMan.CharacterDirection.left;
                    GameManager.hockeyPlayerList[0].effect = SpriteEffects.None;

                    phase++;
                    populateDialogue3();
                }
            }
            else if (phase == 6)
            {
                // Counts toward the 30 s minimum length of the shooting drill.
                shootingTutorialTimer += elapsed;
                if (GameManager.hockeyPlayerList[1].wayPoints.Count > 0)
                    GameManager.hockeyPlayerList[1].moveToWayPoint(GameManager.hockeyPlayerList[1].wayPoints[0]);
                else
                {
                    // With no waypoint left, the teammate is turned to face right using the
                    // flipped sprite.
                    GameManager.hockeyPlayerList[1].direction = HockeyMan.CharacterDirection.right;
                    GameManager.hockeyPlayerList[1].effect = SpriteEffects.FlipHorizontally;
                }

                if (GameManager.hockeyPlayerList[2].wayPoints.Count > 0)
                    GameManager.hockeyPlayerList[2].moveToWayPoint(GameManager.hockeyPlayerList[2].wayPoints[0]);
                else
                {
                    GameManager.hockeyPlayerList[2].direction = HockeyMan.CharacterDirection.right;
                    GameManager.hockeyPlayerList[2].effect = SpriteEffects.FlipHorizontally;
                }



                // The shooting spots (1680, 640) and (1680, 280) sit further right than the
                // passing spots and are kept the same way as in phase 3.
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[1].body.Position), new Vector2(1680, 640)) >= 100)
                {
                    GameManager.hockeyPlayerList[1].wayPoints.Add(new WayPoint(new Vector2(1680, 640), true, WayPoint.Target.none));
                }
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[2].body.Position), new Vector2(1680, 280)) >= 100)
                {
                    GameManager.hockeyPlayerList[2].wayPoints.Add(new WayPoint(new Vector2(1680, 280), true, WayPoint.Target.none));
                }

                // This is the same return pass as in phase 3 but sets no pass flags, because this
                // drill ends on time alone.
                if (GameManager.hockeyPlayerList[1].hasPuck)
                {
                    passTimer += elapsed;
                    if (passTimer >= passThreshold)
                    {
                        GameManager.hockeyPlayerList[1].passPuckAI();
                        passTimer = 0f;
                    }
                }
                if (GameManager.hockeyPlayerList[2].hasPuck)
                {
                    passTimer += elapsed;
                    if (passTimer >= passThreshold)
                    {
                        GameManager.hockeyPlayerList[2].passPuckAI();
                        passTimer = 0f;
                    }
                }

                // Goals scored here play a sound. The unconditional checkForGoal(false) further
                // down also runs in this phase, but by then the first call has already moved a
                // scored puck away.
                checkForGoal(true);

                // After 30 s the arrow appears, and the drill ends once the player is back within
                // 30 px of the mark. The same stop, waypoint and puck parking as in phase 3
                // follow.
                if (shootingTutorialTimer >= 30)
                {
                    if (Vector2.Distance(ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[0].body.Position), new Vector2(1222, 457)) <= 30)
                    {
                        shootTutorialCompleted = true;
                        shootingTutorialTimer = 0f;
                        movementEnabled = false;
                        GameManager.hockeyPlayerList[0].body.LinearVelocity = Vector2.Zero;
                        GameManager.hockeyPlayerList[0].wayPoints.Clear();
                        GameManager.hockeyPlayerList[0].wayPoints.Add(new WayPoint(new Vector2(1222, 457), true, WayPoint.Target.none));

                        phase++;

                        if (GameManager.hockeyPlayerList[0].hasPuck)
                        {
                            GameManager.hockeyPlayerList[0].hasPuck = false;
                            PhysicsManager.puckList[0].state = Puck.puckState.loose;
                            PhysicsManager.puckList[0].coolDownTimer = 0;
                            PhysicsManager.puckList[0].Collidable = true;
                            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                        }
                        if (GameManager.hockeyPlayerList[1].hasPuck)
                        {
                            GameManager.hockeyPlayerList[1].hasPuck = false;
                            PhysicsManager.puckList[0].state = Puck.puckState.loose;
                            PhysicsManager.puckList[0].coolDownTimer = 0;
                            PhysicsManager.puckList[0].Collidable = true;
                            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                        }
                        if (GameManager.hockeyPlayerList[2].hasPuck)
                        {
                            GameManager.hockeyPlayerList[2].hasPuck = false;
                            PhysicsManager.puckList[0].state = Puck.puckState.loose;
                            PhysicsManager.puckList[0].coolDownTimer = 0;
                            PhysicsManager.puckList[0].Collidable = true;
                            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                            PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                        }

                        PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1122, 457));
                        PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;
                    }
                }
            }
            else if (phase == 7)
            {
                // Same walk-back as phase 4, except it ends in phase 8 and the closing dialogue,
                // which reads goals.
                if (GameManager.hockeyPlayerList[0].wayPoints.Count > 0)
                {
                    GameManager.hockeyPlayerList[0].moveToWayPoint(GameManager.hockeyPlayerList[0].wayPoints[0]);
                }
                else
                {
                    GameManager.hockeyPlayerList[0].direction = HockeyMan.CharacterDirection.left;
                    GameManager.hockeyPlayerList[0].effect = SpriteEffects.None;

                    phase++;
                    populateDialogue4();
                }
            }

            // Goals are counted silently in every phase, so a puck put in the right goal outside
            // the shooting drill still raises goals.
            checkForGoal(false);

            coach.Update(gameTime);

            // Only the front bubble is updated; the others wait in the list until it is removed.
            if (dialogue.Count > 0)
                dialogue[0].Update(gameTime);
        }

        /// <summary>
        /// The black overlays are drawn last so the fades cover everything this method draws.
        /// </summary>
        public static void draw(SpriteBatch spriteBatch)
        {
            // The coach is drawn here only when his Y is at least player 0's, that is, when the
            // player is at or above him on screen; otherwise this method draws no coach.
            if (coach.worldLocation.Y >= GameManager.hockeyPlayerList[0].worldLocation.Y)
                coach.Draw(spriteBatch);

            if (dialogue.Count > 0)
                dialogue[0].Draw(spriteBatch);

            // The arrow shows exactly when the current drill's end condition is waiting on the
            // player's return: phase 3 after both passes, and phase 6 after 30 s.
            if((phase == 3 && pass1Complete && pass2Complete) || (phase == 6 && shootingTutorialTimer >= 30))
            {
                // The arrow is offset up and left from (1222, 457) by twice its frame width and
                // height.
                Overlay.puckArrow.worldLocation = new Vector2(1222, 457) - new Vector2(Overlay.puckArrow.FrameWidth * 2, Overlay.puckArrow.FrameHeight * 2);
                Overlay.puckArrow.Draw(spriteBatch);
            }

            // A 1×1 source region of Game1.Assets is stretched over the viewport and tinted black;
            // faderTimer scales the tint for the fade-in.
            if (phase == 0)
                spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * faderTimer);

            if(endOfTutorial)
            {
                // Same overlay for the end fade, with faderTimer rising from 0 to 1.
                spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * faderTimer);
            }
        }

        /// <summary>
        /// Queues two coach lines and then a two-choice yes/no question. The question has no
        /// pointer and carries specialID 1337 and choices = 2.
        /// </summary>
        public static void populateDialogue1()
        {
            TextBubble text1 = new TextBubble(new Vector2(-310, -177), "\"Before I can let you join, I gotta make sure", "you can play.\"", TextBubble.TextType.plain, false, true, "Coach");
            text1.pointer = true;
            dialogue.Add(text1);
            TextBubble text2 = new TextBubble(new Vector2(-310, -177), "\"Do you need a basic tutorial on how to", "skate, pass and shoot?\"", TextBubble.TextType.plain, false, true, "Coach");
            text2.pointer = true;
            dialogue.Add(text2);
            TextBubble text3 = new TextBubble(new Vector2(-66, -177), "   yes", "   no", TextBubble.TextType.plain, false, true, "take the tutorial?");
            text3.pointer = false;
            text3.isQuestion = true;
            text3.specialID = 1337;
            text3.choices = 2;
            dialogue.Add(text3);
        }

        /// <summary>
        /// Branches on takeTutorial. When true it queues the basic-controls lines before the
        /// pass-aiming lines; when false it queues only the pass-aiming lines. With takeTutorial
        /// true and keyboard input, nothing is queued at all. Both non-empty paths end on a bubble
        /// with specialID 911.
        /// </summary>
        public static void populateDialogue2()
        {
            if(takeTutorial)
            {
                TextBubble text1 = new TextBubble(new Vector2(-310, -177), "\"Ugh... fine...\"", TextBubble.TextType.plain, false, true, "Coach");
                text1.pointer = true;
                dialogue.Add(text1);

                if (!StoryManager.usingKeyboard)
                {
                    // The runs of spaces in these lines leave room for the three button icons
                    // loaded just below.
                    TextBubble text2 = new TextBubble(new Vector2(-310, -177), "\"use the thumbstick to skate,     to pass,", "    to shoot, and     to check.\"", TextBubble.TextType.plain, false, true, "Coach");
                    text2.pointer = true;
                    dialogue.Add(text2);
                    // Each icon is a 12×12 region of Game1.Assets placed at an offset inside the
                    // bubble.
                    text2.loadSymbol(new Vector2(334, 32), new Rectangle(125, 375, 12, 12), Game1.Assets, 35);
                    text2.loadSymbol2(new Vector2(26, 50), new Rectangle(175, 375, 12, 12), Game1.Assets, 49);
                    text2.loadSymbol3(new Vector2(204, 50), new Rectangle(150, 375, 12, 12), Game1.Assets, 65);

                    TextBubble text3 = new TextBubble(new Vector2(-310, -177), "\"If you ain't smart enough to figure out the", "basic stuff, then you are screwed.\"", TextBubble.TextType.plain, false, true, "Coach");
                    text3.pointer = true;
                    dialogue.Add(text3);

                    TextBubble text4 = new TextBubble(new Vector2(-310, -177), "\"I am here to teach you the advanced stuff.\"", TextBubble.TextType.plain, false, true, "Coach");
                    text4.pointer = true;
                    dialogue.Add(text4);

                    TextBubble text5 = new TextBubble(new Vector2(-310, -177), "\"For example, did you know you can use the", "thumbstick to aim your passes?\"", TextBubble.TextType.plain, false, true, "Coach");
                    text5.pointer = true;
                    dialogue.Add(text5);

                    TextBubble text6 = new TextBubble(new Vector2(-310, -177), "\"Just aim at the person you want to pass", "to. If you ain't pointing at one, you will", "pass to the nearest teammate.\"", TextBubble.TextType.plain, false, true, "Coach");
                    text6.pointer = true;
                    dialogue.Add(text6);

                    TextBubble text7 = new TextBubble(new Vector2(-310, -177), "\"Now go try it out.\"", TextBubble.TextType.plain, false, true, "Coach");
                    text7.pointer = true;
                    text7.specialID = 911;
                    dialogue.Add(text7);
                }
                else
                {
                }
            }
            else
            {
                TextBubble text4 = new TextBubble(new Vector2(-310, -177), "\"Good. I am here to teach you the advanced", "stuff anyway.\"", TextBubble.TextType.plain, false, true, "Coach");
                text4.pointer = true;
                dialogue.Add(text4);

                TextBubble text5 = new TextBubble(new Vector2(-310, -177), "\"For example, did you know you can use the", "thumbstick to aim your passes?\"", TextBubble.TextType.plain, false, true, "Coach");
                text5.pointer = true;
                dialogue.Add(text5);

                TextBubble text6 = new TextBubble(new Vector2(-310, -177), "\"Just aim at the person you want to pass", "to. If you ain't pointing at one, you will", "pass to the nearest teammate.\"", TextBubble.TextType.plain, false, true, "Coach");
                text6.pointer = true;
                dialogue.Add(text6);

                TextBubble text7 = new TextBubble(new Vector2(-310, -177), "\"Now go try it out.\"", TextBubble.TextType.plain, false, true, "Coach");
                text7.pointer = true;
                text7.specialID = 911;
                dialogue.Add(text7);
            }
        }

        /// <summary>
        /// Queued from phase 4 once the player is back on the mark. With a gamepad it adds six
        /// bubbles, the last carrying specialID 911911; with keyboard input it adds nothing.
        /// </summary>
        public static void populateDialogue3()
        {
            if (StoryManager.usingKeyboard)
            {

            }
            else
            {
                TextBubble text8 = new TextBubble(new Vector2(-310, -177), "\"Not bad, you just gotta keep building your", "passing intuition.\"", TextBubble.TextType.plain, false, true, "Coach");
                text8.pointer = true;
                dialogue.Add(text8);

                TextBubble text9 = new TextBubble(new Vector2(-310, -177), "\"Once you get really good, you can charge", "a pass and use it offensively. but enough", "about passing.\"", TextBubble.TextType.plain, false, true, "Coach");
                text9.pointer = true;
                dialogue.Add(text9);

                TextBubble text10 = new TextBubble(new Vector2(-310, -177), "\"Now you gotta figure out how to put the", "puck in the net.\"", TextBubble.TextType.plain, false, true, "Coach");
                text10.pointer = true;
                dialogue.Add(text10);

                TextBubble text11 = new TextBubble(new Vector2(-310, -177), "\"You can aim your shots with the thumbstick.", "Try to aim where the goalie ain't.\"", TextBubble.TextType.plain, false, true, "Coach");
                text11.pointer = true;
                dialogue.Add(text11);

                TextBubble text12 = new TextBubble(new Vector2(-310, -177), "\"You can also pass the puck around a lot", "to lure the goalie out of position.\"", TextBubble.TextType.plain, false, true, "Coach");
                text12.pointer = true;
                dialogue.Add(text12);

                TextBubble text13 = new TextBubble(new Vector2(-310, -177), "\"Now go try it out.\"", TextBubble.TextType.plain, false, true, "Coach");
                text13.pointer = true;
                text13.specialID = 911911;
                dialogue.Add(text13);
            }
        }

        /// <summary>
        /// Queued from phase 7. With keyboard input nothing is added.
        /// </summary>
        public static void populateDialogue4()
        {
            if (StoryManager.usingKeyboard)
            {

            }
            else
            {
                // The opening line depends on goals: 3 gives "Not bad, 3 goals.", 1 gives "Not
                // bad, 1 goal.", and 0 gives "Umm... 0 goals?".
                if (goals > 1)
                {
                    TextBubble text14 = new TextBubble(new Vector2(-310, -177), "\"Not bad, " + goals + " goals. If you can also fight then", "you might just have some potential", " afterall...\"", TextBubble.TextType.plain, false, true, "Coach");
                    text14.pointer = true;
                    dialogue.Add(text14);
                }
                else if (goals == 1)
                {
                    TextBubble text14 = new TextBubble(new Vector2(-310, -177), "\"Not bad, " + goals + " goal. If you can also fight then", "you might just have some potential", " afterall...\"", TextBubble.TextType.plain, false, true, "Coach");
                    text14.pointer = true;
                    dialogue.Add(text14);
                }
                else
                {
                    TextBubble text14 = new TextBubble(new Vector2(-310, -177), "\"Umm... " + goals + " goals? well if you can't score then", "you better hope you can fight.\"", TextBubble.TextType.plain, false, true, "Coach");
                    text14.pointer = true;
                    dialogue.Add(text14);
                }

                TextBubble text15 = new TextBubble(new Vector2(-310, -177), "\"Also remember, you control your entire", "team during regular play. so be ready to", "switch control around using      \"", TextBubble.TextType.plain, false, true, "Coach");
                text15.pointer = true;
                // The icon fills the run of spaces at the end of the third line.
                text15.loadSymbol(new Vector2(332, 68), new Rectangle(200, 375, 12, 12), Game1.Assets, 108);
                dialogue.Add(text15);

                TextBubble text16 = new TextBubble(new Vector2(-310, -177), "\"Anyway, that's good enough. Now hit the", " showers.\"", TextBubble.TextType.plain, false, true, "Coach");
                text16.pointer = true;
                // The last bubble of this batch carries specialID 810.
                text16.specialID = 810;
                dialogue.Add(text16);
            }
        }

        /// <summary>
        /// Starts phase 3. The puck goes to (1360, 448) and is set loose, drawn and idle with
        /// idleTimer 20. The teammates' waypoints are replaced with their passing spots, player
        /// movement is enabled, and all three players are set to collide with every category.
        /// </summary>
        public static void triggerPassingSequence()
        {
            PhysicsManager.puckList[0].body.Position  = ConvertUnits.ToSimUnits(new Vector2(1360, 448));
            phase = 3;
            GameManager.hockeyPlayerList[1].wayPoints.Clear();
            GameManager.hockeyPlayerList[2].wayPoints.Clear();
            GameManager.hockeyPlayerList[2].wayPoints.Add(new WayPoint(new Vector2(1440, 240), true, WayPoint.Target.none));
            GameManager.hockeyPlayerList[1].wayPoints.Add(new WayPoint(new Vector2(1440, 680), true, WayPoint.Target.none));

            movementEnabled = true;

            PhysicsManager.puckList[0].idleTimer = 20f;
            PhysicsManager.puckList[0].isIdle = true;
            PhysicsManager.puckList[0].doDraw = true;
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            GameManager.hockeyPlayerList[0].body.CollidesWith = Category.All;
            GameManager.hockeyPlayerList[1].body.CollidesWith = Category.All;
            GameManager.hockeyPlayerList[2].body.CollidesWith = Category.All;

        }

        /// <summary>
        /// Starts phase 6 the same way with the shooting spots. Because update clears the puck's
        /// idle state outside phase 3, the idle values set here last until the next update.
        /// </summary>
        public static void triggerShootingSequence()
        {
            PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1360, 448));
            phase = 6;
            GameManager.hockeyPlayerList[1].wayPoints.Clear();
            GameManager.hockeyPlayerList[2].wayPoints.Clear();
            GameManager.hockeyPlayerList[2].wayPoints.Add(new WayPoint(new Vector2(1680, 280), true, WayPoint.Target.none));
            GameManager.hockeyPlayerList[1].wayPoints.Add(new WayPoint(new Vector2(1680, 640), true, WayPoint.Target.none));

            movementEnabled = true;

            PhysicsManager.puckList[0].idleTimer = 20f;
            PhysicsManager.puckList[0].isIdle = true;
            PhysicsManager.puckList[0].doDraw = true;
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            GameManager.hockeyPlayerList[0].body.CollidesWith = Category.All;
            GameManager.hockeyPlayerList[1].body.CollidesWith = Category.All;
            GameManager.hockeyPlayerList[2].body.CollidesWith = Category.All;
        }

        /// <summary>
        /// Builds a 2×2 box around the puck's centre in display pixels, truncated to integers, and
        /// tests it against Rink.rightGoal. For example, a centre at (1700.6, 450.2) gives the box
        /// (1699, 449, 2, 2).
        /// </summary>
        public static void checkForGoal(bool playSound)
        {
            Rectangle puckRect = new Rectangle((int)ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.X) - 1,
            (int)ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.Y) - 1, 2, 2);

            if(puckRect.Intersects(Rink.rightGoal))
            {
                goals++;
                // The puck is moved to (1600, 448) and stopped; left in the goal, it would be
                // counted again on every frame.
                PhysicsManager.puckList[0].body.Position = ConvertUnits.ToSimUnits(new Vector2(1600, 448));
                PhysicsManager.puckList[0].body.LinearVelocity = Vector2.Zero;

                if (playSound)
                {
                    // Plays at sfxVolume × 0.3 with no pitch or pan shift.
                    Game1.tutorialGoal.Play(MenuManager.sfxVolume * 0.3f, 0, 0);
                }
            }
        }

        /// <summary>
        /// Only arms the ending: update then runs the 3 s fade and calls endTutorialMode.
        /// </summary>
        public static void triggerEndSequence()
        {
            endTimer = 0;
            endOfTutorial = true;
        }

        /// <summary>
        /// Leaves the match, hands control back to story mode and switches to the shower scene.
        /// </summary>
        public static void endTutorialMode()
        {
            GameManager.currentGameState = GameManager.gameState.NotInAGame;
            Game1.controlState = Game1.ControlState.StoryMode;
            StoryManager.ChangeScene(StoryManager.Scene.Shower);
        }
    }
}
