/*
 * Plays a scripted cell scene as a phase machine. LoadLocation builds the room, the player and
 * three character sprites, and starts looping music. Each frame, Update polls the gamepad through
 * HandleInput, then steps the static phase counter through fades, a camera zoom, scripted walks,
 * timed sound cues and dialogue queues. The populateDialogue methods fill the shared dialogue
 * list, HandleInput removes its head as the player confirms, and each dialogue phase ends once the
 * list is empty. The last phase fades to black and calls StoryManager.triggerTutorialMode.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodHockey
{
    /// <summary>
    /// All state is static, so the scene exists only once and LoadLocation must be called to start
    /// it over.
    /// </summary>
    static class HoldingCell
    {
        #region fields

        /// <summary>
        /// Selects the case run by the switch in Update, from 0 to 15; each case moves on by
        /// incrementing it, so the phase lists in Draw and HandleInput must match these numbers.
        /// </summary>
        public static int phase = 0;

        /// <summary>
        /// Background drawn at 4x from a 342 by 192 source region at the world origin.
        /// </summary>
        public static Sprite mainSprite;
        /// <summary>
        /// Frame index 0 is the base rectangle and 1 to 4 are the frames added in LoadLocation, in
        /// the order added; HandleInput picks among them from the left stick.
        /// </summary>
        public static Sprite playerSprite;

        /// <summary>
        /// Only index 0 is updated and drawn, and HandleInput removes it when confirmed; each
        /// dialogue phase advances on the frame this list is empty.
        /// </summary>
        public static List<TextBubble> dialogue = new List<TextBubble>();
        /// <summary>
        /// Minimum left-stick vector length that counts as tilted; below it the player frame goes
        /// back to 0.
        /// </summary>
        public static float deadZone = 0.05f;

        /// <summary>
        /// Previous and current pad states, compared so that a button acts only on the frame it
        /// goes down.
        /// </summary>
        public static GamePadState padState, oldPadState;

        /// <summary>
        /// fader scales the black overlay's alpha in Draw: it starts at 2, falls to 0 in phase 0
        /// and climbs back to 2 in phase 15; pausetimer adds scaled seconds in the timed phases and
        /// is zeroed when they begin.
        /// </summary>
        public static float fader = 2f, pausetimer = 0f;

        /// <summary>
        /// Chooses which accusation line populateDialogue queues; resetVariables sets it false, so
        /// a true value only counts if set after LoadLocation and before phase 3 ends.
        /// </summary>
        public static bool supervisorMurdered = false;

        /// <summary>
        /// The three share the same walk logic in Update; policeman and coach start at (624, 592),
        /// the doctor below at (624, 672).
        /// </summary>
        public static Sprite doctor, policeman, coach;

        /// <summary>
        /// New looped instance made in each LoadLocation call, faded to silence in phase 15.
        /// </summary>
        public static SoundEffectInstance fearMusic;

        /// <summary>
        /// One-shot guard for the 0.5 s step of phase 7, and required before phase 7 may end.
        /// </summary>
        public static bool needleDrawn = false;

        /// <summary>
        /// Keeps the door sound in phase 3 from replaying on every frame after 0.2 s.
        /// </summary>
        public static bool doorOpened = false;

        /// <summary>
        /// Tinted black and scaled 200x; drawn after the characters, so it covers them where they
        /// overlap.
        /// </summary>
        public static Sprite BlackDoorCover;

        /// <summary>
        /// One-shot guard for the knockback at 2.7 s in phase 9.
        /// </summary>
        public static bool doctorHit = false;

        /// <summary>
        /// One-shot guard for the lean-in frame and sound in phase 12, and the condition for
        /// leaving that phase.
        /// </summary>
        public static bool coachLeanedIn = false;

        /// <summary>
        /// Holds the answer to the join question with specialID 810: slot 0 gives true, any other
        /// slot false. populateDialogue6 reads it to pick the coach's reply.
        /// </summary>
        public static bool contractAgreed = true;

        #endregion fields

        /// <summary>
        /// resetVariables runs first so phase, timers and one-shot flags start fresh; Update and
        /// Draw dereference every sprite built here, so this must run before them.
        /// </summary>
        public static void LoadLocation()
        {
            // Drops bubbles left from an earlier run so they don't show at the start of phase 4.
            dialogue.Clear();
            resetVariables();
            needleDrawn = false;
            coachSmack = false;
            fader = 2f;

            mainSprite = new Sprite(new Vector2(0f, 0f), Game1.HoldingCell_, new Rectangle(0, 0, 342, 192), Vector2.Zero);
            mainSprite.scale = 4f;
            mainSprite.relativeCenter = new Vector2(0f, 0f);

            // Player at (628, 340), base frame taken from (75, 100) of the character sheet.
            playerSprite = new Sprite(new Vector2(628f, 340f), Game1.mainCharacter,

                new Rectangle(75, 100, 25, 25),
                Vector2.Zero);
            playerSprite.scale = 4f;
            // With animation off, the frame changes only when HandleInput sets Frame.
            playerSprite.Animate = false;
            playerSprite.AddFrame(new Rectangle(100, 100, 25, 25));
            playerSprite.AddFrame(new Rectangle(125, 125, 25, 25));
            playerSprite.AddFrame(new Rectangle(100, 125, 25, 25));
            playerSprite.AddFrame(new Rectangle(125, 100, 25, 25));

            // The product with 1.4 is clamped because it can exceed the 0 to 1 range that Volume
            // takes.
            fearMusic = Game1.fearTrack.CreateInstance();
            // The multiplier 1.4 can push the product above 1. The volume is clamped to 0..1 here
            // and again in phase 15 while it fades.
            fearMusic.Volume = MathHelper.Clamp(1.4f * MusicManager.globalVolume * MusicManager.optionsMusicVolume, 0f, 1f);
            // Looping keeps the track going until phase 15 fades it.
            fearMusic.IsLooped = true;
            fearMusic.Play();

            // The doctor shares the policeman's column, 80 units lower, so both walk up the same
            // line before they split at Y 448.
            doctor = new Sprite(new Vector2(624, 672), Game1.miscCharacters2,
               new Rectangle(0, 25, 25, 25), Vector2.Zero);
            doctor.scale = 4f;
            doctor.AddFrame(new Rectangle(25, 25, 25, 25));
            // 0.22 s per frame while walking; each stop branch in Update sets 0.8 for a slower
            // idle cycle.
            doctor.frameTime = 0.22f;

            policeman = new Sprite(new Vector2(624, 592), Game1.miscCharacters2,
              new Rectangle(75, 25, 25, 25), Vector2.Zero);
            policeman.scale = 4f;
            policeman.AddFrame(new Rectangle(100, 25, 25, 25));
            policeman.frameTime = 0.22f;

            // Source is a 2 by 5 region of the shared Assets sheet, tinted black.
            BlackDoorCover = new Sprite(new Vector2(628, 946), Game1.Assets,
               new Rectangle(231, 283, 2, 5), Vector2.Zero);
            BlackDoorCover.tintColor = Color.Black;
            BlackDoorCover.scale = 200f;

            coach = new Sprite(new Vector2(624, 592), Game1.coach,
              new Rectangle(25, 50, 25, 25), Vector2.Zero);
            coach.scale = 4f;
            coach.AddFrame(new Rectangle(50, 50, 25, 25));
            coach.frameTime = 0.22f;

            // Stops StoryManager's intro track so that only fearMusic plays here.
            StoryManager.introTrack.Stop();
        }

        /// <summary>
        /// HandleInput runs before the switch, so a bubble confirmed this frame is already gone
        /// when the dialogue phase tests for an empty list; this lets phase 13 read the contract
        /// answer in the same frame.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            // Scaled seconds since the last frame. Phases 0 and 1 run at whatever scale was in
            // force, and phase 2 sets it to 1.
            float timeCheck = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            HandleInput();

            // The characters update in every phase, so a velocity set by one step keeps moving
            // them until a later step sets it to zero.
            policeman.Update(gameTime);
            doctor.Update(gameTime);
            coach.Update(gameTime);

            switch (phase)
            {
                // fader falls 2 per scaled second, so from 2 it reaches 0 after one second; the
                // clamp keeps it from going below 0.
                case 0:
                    fader -= timeCheck * 2f;
                    fader = MathHelper.Clamp(fader, 0f, 2f);

                    if (fader <= 0f)
                    {
                        phase++;
                    }
                    break;
                // Zoom falls 2 per scaled second to ResolutionZoom; the final assignment pins it
                // exactly there before phase 2.
                case 1:
                    Camera.Zoom -= timeCheck * 2f;
                    Camera.Zoom = MathHelper.Clamp(Camera.Zoom, 1f * Camera.ResolutionZoom, 200f);

                    if (Camera.Zoom <= 1f * Camera.ResolutionZoom)
                    {
                        phase++;
                        Camera.Zoom = 1f * Camera.ResolutionZoom;
                    }
                    break;
                // Runs for a single frame: both walkers start moving up at 120.
                case 2:
                    GameManager.timeScale = 1f;
                    policeman.velocity = new Vector2(0f, -120f);
                    doctor.velocity = new Vector2(0f, -120f);
                    phase++;
                    break;
                // The walks are driven by position thresholds; phase 3 only ends once every stop
                // branch has zeroed both velocities.
                case 3:
                    pausetimer += timeCheck;

                    // Door sound at 0.2 s, played once through doorOpened.
                    if (pausetimer >= 0.2f && !doorOpened)
                    {
                        doorOpened = true;
                        Game1.doorOpen.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                    }

                    // At Y 448 on column 624 the policeman turns left. Setting Y to 449 puts him
                    // just past the 448 test, so this branch stops firing, and gives the next
                    // branch an exact value for its == check.
                    if (policeman.worldLocation.Y <= 448 && policeman.worldLocation.X == 624)
                    {
                        policeman.velocity = new Vector2(-120f, 0f);
                        policeman.worldLocation = new Vector2(policeman.worldLocation.X, 449);
                        policeman.frames.Clear();
                        policeman.AddFrame(new Rectangle(75, 0, 25, 25));
                        policeman.AddFrame(new Rectangle(100, 0, 25, 25));
                    }
                    // At X 564 he turns up again; X is set to 565 for the final == check, and
                    // since X is no longer 624 the first branch can't match.
                    if (policeman.worldLocation.X <= 564 && policeman.worldLocation.Y == 449)
                    {
                        policeman.velocity = new Vector2(0f, -120f);
                        policeman.worldLocation = new Vector2(565, policeman.worldLocation.Y);
                        policeman.frames.Clear();
                        policeman.AddFrame(new Rectangle(75, 25, 25, 25));
                        policeman.AddFrame(new Rectangle(100, 25, 25, 25));
                    }
                    // He stops at Y 332 on a flipped idle cycle; this branch matches again on
                    // every later frame of the phase.
                    if (policeman.worldLocation.X == 565 && policeman.worldLocation.Y <= 332)
                    {
                        policeman.velocity = Vector2.Zero;
                        policeman.frames.Clear();
                        policeman.AddFrame(new Rectangle(75, 0, 25, 25));
                        policeman.AddFrame(new Rectangle(125, 0, 25, 25));
                        policeman.effects = SpriteEffects.FlipHorizontally;
                        policeman.frameTime = 0.8f;
                    }


                    // The doctor mirrors the policeman: right at Y 448 (set to 449), up at X 704
                    // (set to 703), stop at Y 332 on an unflipped idle cycle.
                    if (doctor.worldLocation.Y <= 448 && doctor.worldLocation.X == 624)
                    {
                        doctor.velocity = new Vector2(120f, 0f);
                        doctor.worldLocation = new Vector2(doctor.worldLocation.X, 449);
                        doctor.frames.Clear();
                        doctor.AddFrame(new Rectangle(0, 0, 25, 25));
                        doctor.AddFrame(new Rectangle(25, 0, 25, 25));
                        doctor.effects = SpriteEffects.FlipHorizontally;
                    }
                    if (doctor.worldLocation.X >= 704 && doctor.worldLocation.Y == 449)
                    {
                        doctor.velocity = new Vector2(0f, -120f);
                        doctor.worldLocation = new Vector2(703, doctor.worldLocation.Y);
                        doctor.frames.Clear();
                        doctor.AddFrame(new Rectangle(0, 25, 25, 25));
                        doctor.AddFrame(new Rectangle(25, 25, 25, 25));
                    }
                    if (doctor.worldLocation.X == 703 && doctor.worldLocation.Y <= 332)
                    {
                        doctor.velocity = Vector2.Zero;
                        doctor.frames.Clear();
                        doctor.AddFrame(new Rectangle(0, 0, 25, 25));
                        doctor.AddFrame(new Rectangle(0, 50, 25, 25));
                        doctor.effects = SpriteEffects.None;
                        doctor.frameTime = 0.8f;
                    }

                    // The phase moves on once both velocities are exactly zero, which only the
                    // stop branches set; the sentencing dialogue is then queued.
                    if (doctor.velocity == Vector2.Zero && policeman.velocity == Vector2.Zero)
                    {
                        phase++;
                        pausetimer = 0f;
                        populateDialogue();
                    }
                    break;
                // When the sentencing lines are dismissed, the doctor switches to a single still
                // frame and the needleDraw sound plays.
                case 4:
                    if (dialogue.Count > 0)
                        dialogue[0].Update(gameTime);

                    if (dialogue.Count == 0)
                    {
                        phase++;
                        doctor.frames.Clear();
                        doctor.AddFrame(new Rectangle(50, 0, 25, 25));
                        doctor.currentFrame = 0;
                        Game1.needleDraw.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                    }
                    break;
                // A one-second gap before the last-words question is queued.
                case 5:
                    pausetimer += timeCheck;

                    if (pausetimer >= 1f)
                    {
                        phase++;
                        pausetimer = 0f;
                        populateDialogue2();
                    }
                    break;
                case 6:
                    if (dialogue.Count > 0)
                        dialogue[0].Update(gameTime);

                    if (dialogue.Count == 0)
                    {
                        phase++;
                        pausetimer = 0f;
                    }
                    break;
                // pausetimer keeps growing, so each event has a flag: at 0.5 s a new doctor frame
                // and the leanIn sound, at 1.5 s the CoachSmack sound with new frames for doctor
                // and policeman, at 1.9 s the voice line. pausetimer is not zeroed here; phase 8
                // does that.
                case 7:
                    pausetimer += timeCheck;

                    if (pausetimer >= 0.5f && !needleDrawn)
                    {
                        needleDrawn = true;
                        doctor.frames.Clear();
                        doctor.AddFrame(new Rectangle(50, 50, 25, 25));
                        doctor.currentFrame = 0;
                        Game1.leanIn.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                    }
                    if (pausetimer >= 1.5f && !coachSmack)
                    {
                        coachSmack = true;
                        Game1.CoachSmack.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                        doctor.frames.Clear();
                        doctor.currentFrame = 0;
                        doctor.AddFrame(new Rectangle(75, 50, 25, 25));

                        policeman.frames.Clear();
                        policeman.currentFrame = 0;
                        policeman.AddFrame(new Rectangle(125, 50, 25, 25));
                    }
                    if (pausetimer >= 1.9f && needleDrawn)
                    {
                        phase++;
                        populateDialogue3();

                    }
                    break;

                // When the voice line is dismissed, the coach starts walking up from his start
                // point.
                case 8:

                    if (dialogue.Count > 0)
                    dialogue[0].Update(gameTime);

                    if(dialogue.Count == 0){
                    phase ++;
                    coach.velocity = new Vector2(0f, -120f);
                    pausetimer = 0f;
                    }

                break;
                // Two things run together: the doctor's timeline on pausetimer, and the coach's
                // walk, which copies the doctor's route and stops at the same X 703, Y 332 point.
                case 9:
                    pausetimer += timeCheck;
                      

                    // At 2.7 s the doctor takes a hit frame and slides right at 230; the stunned
                    // sound plays twice, the second time at pitch -0.9, and the policeman goes
                    // back to idle.
                    if (pausetimer >= 2.7f && !doctorHit)
                    {
                        doctorHit = true;
                        doctor.frames.Clear();
                        doctor.frames.Add(new Rectangle(0, 75, 25, 25));
                        doctor.currentFrame = 0;
                        doctor.velocity = new Vector2(230, 0f);
                        Game1.stunned.Play(0.5f * MenuManager.sfxVolume, 0f, 0f);
                        Game1.stunned.Play(0.5f * MenuManager.sfxVolume, -0.9f, 0f);

                        policeman.frames.Clear();
                        policeman.AddFrame(new Rectangle(75, 0, 25, 25));
                        policeman.AddFrame(new Rectangle(125, 0, 25, 25));
                        policeman.effects = SpriteEffects.FlipHorizontally;
                        policeman.frameTime = 0.8f;
                    }

                    // From 3.01 s the doctor stops; this repeats each frame until 3.2 s, setting
                    // the same values.
                    if (pausetimer >= 3.01f)
                    {
                        doctor.velocity = Vector2.Zero;
                        doctor.frames.Clear();
                        doctor.AddFrame(new Rectangle(50, 0, 25, 25));
                        doctor.currentFrame = 0;
                    }
                    // At 3.2 s the coach's lines are queued; the walk branches below still run on
                    // this frame but on no later one.
                    if (pausetimer >= 3.2f)
                    {
                        phase++;
                        populateDialogue4();
                    }

                    // Same thresholds and snapping as the doctor's route in phase 3, with the
                    // coach's own frames.
                    if ( coach.worldLocation.Y <= 448 && coach.worldLocation.X == 624)
                    {
                        coach.velocity = new Vector2(120f, 0f);
                        coach.worldLocation = new Vector2(coach.worldLocation.X, 449);
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(50, 0, 25, 25));
                        coach.AddFrame(new Rectangle(75, 0, 25, 25));
                        coach.effects = SpriteEffects.FlipHorizontally;
                    }
                    if (coach.worldLocation.X >= 704 && coach.worldLocation.Y == 449)
                    {
                        coach.velocity = new Vector2(0f, -120f);
                        coach.worldLocation = new Vector2(703, coach.worldLocation.Y);
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(25, 50, 25, 25));
                        coach.AddFrame(new Rectangle(50, 50, 25, 25));
                    }
                    if (coach.worldLocation.X == 703 && coach.worldLocation.Y <= 332)
                    {
                        coach.velocity = Vector2.Zero;
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(25, 0, 25, 25));
                        coach.AddFrame(new Rectangle(75, 0, 25, 25));
                        coach.effects = SpriteEffects.None;
                        coach.frameTime = 0.8f;
                    }
                    break;

                // After the introduction the coach walks left at 120; timeForCurrentFrame 0.1 sets
                // the time already spent on the first frame.
                case 10:
                    if (dialogue.Count > 0)
                        dialogue[0].Update(gameTime);

                    if (dialogue.Count == 0)
                    {
                        phase++;
                        coach.velocity = new Vector2(-120f, 0f);
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(50, 0, 25, 25));
                        coach.AddFrame(new Rectangle(75, 0, 25, 25));
                        coach.currentFrame = 0;
                        coach.timeForCurrentFrame = 0.1f;
                        pausetimer = 0f;

                    }
                    break;
                // After 0.2 s of that walk, about 24 units at 120 per second, the coach stops on
                // one still frame.
                case 11:
                    pausetimer += timeCheck;

                    if (pausetimer >= 0.2f)
                    {
                        coach.velocity = Vector2.Zero;
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(25, 0, 25, 25));
                        coach.currentFrame = 0;
                        phase++;
                        pausetimer = 0f;

                    }
                    break;
                // At 0.3 s comes the lean-in frame and sound; at 1 s the coach's pitch, which ends
                // with the join question, is queued.
                case 12:
                    pausetimer += timeCheck;

                    if (pausetimer >= 0.3f && !coachLeanedIn)
                    {
                        coachLeanedIn = true;
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(100, 25, 25, 25));
                        coach.currentFrame = 0;
                        Game1.coachLeanIn.Play(0.4f * MenuManager.sfxVolume, 0f, 0f);
                       
                    }

                    if (pausetimer >= 1f && coachLeanedIn)
                    {
                        phase++;
                        populateDialogue5();
                    }
                    break;

                // populateDialogue6 reads contractAgreed, which HandleInput set earlier in this
                // same Update call when the join question was confirmed.
                case 13:
                    if (dialogue.Count > 0)
                        dialogue[0].Update(gameTime);

                    if (dialogue.Count == 0)
                    {
                        phase++;
                        populateDialogue6();
                    }
                    break;

                // The coach returns to an idle cycle and is shifted 5 units right.
                case 14:
                    if (dialogue.Count > 0)
                        dialogue[0].Update(gameTime);

                    if (dialogue.Count == 0)
                    {
                        phase++;
                        coach.frames.Clear();
                        coach.AddFrame(new Rectangle(25, 0, 25, 25));
                        coach.AddFrame(new Rectangle(75, 0, 25, 25));
                        coach.effects = SpriteEffects.None;
                        coach.frameTime = 0.8f;
                        coach.worldLocation += new Vector2(5f, 0f);
                    }
                    break;

                // fader rises 0.7 per scaled second from 0. Volume is (1 - fader) times the music
                // settings, so it is silent once fader reaches 1, about 1.43 s in; fader reaches 2
                // after about 2.86 s, and tutorial mode is then triggered.
                case 15:
                    fader += timeCheck * 0.7f;
                    fearMusic.Volume = MathHelper.Clamp((1f - fader) * MusicManager.globalVolume * MusicManager.optionsMusicVolume, 0f, 1f);

                    if (fader >= 2f)
                    {
                        StoryManager.triggerTutorialMode();
                    }
                    break;
            }
        }

        /// <summary>
        /// Order sets layering: background and player, then all three shadows before any character
        /// so no shadow lies over a character, then the door cover, the current bubble, and last
        /// the overlay, which darkens everything.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            mainSprite.Draw(spriteBatch);
            playerSprite.Draw(spriteBatch);

            policeman.DrawShadow(spriteBatch);
            doctor.DrawShadow(spriteBatch);
            coach.DrawShadow(spriteBatch);

            policeman.Draw(spriteBatch);
            doctor.Draw(spriteBatch);
            coach.Draw(spriteBatch);

            BlackDoorCover.Draw(spriteBatch);

            // Bubbles are drawn only in the same phases whose input HandleInput accepts; in other
            // phases a queued bubble stays hidden.
            switch (phase)
            {
                case 4:
                    if (dialogue.Count > 0)
                        dialogue[0].Draw(spriteBatch);
                    break;

                case 6:
                    if (dialogue.Count > 0)
                        dialogue[0].Draw(spriteBatch);
                    break;
                case 8:
                    if (dialogue.Count > 0)
                        dialogue[0].Draw(spriteBatch);
                    break;
                case 10:
                    if (dialogue.Count > 0)
                        dialogue[0].Draw(spriteBatch);
                    break;
                case 13:
                    if (dialogue.Count > 0)
                        dialogue[0].Draw(spriteBatch);
                    break;
                case 14:
                    if (dialogue.Count > 0)
                        dialogue[0].Draw(spriteBatch);
                    break;
            }

            // Covers the whole viewport with a 1 by 1 region of Assets tinted Color.Black scaled
            // by fader.
            spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * fader);
        }

        /// <summary>
        /// Dialogue controls run only in the dialogue phases, but the stick-driven player frame is
        /// set in every phase.
        /// </summary>
        public static void HandleInput()
        {
            // Saving the old state before reading the new one gives edge detection: each check
            // wants down now and up last frame, so holding a button acts once.
            oldPadState = padState;
            // The circular dead zone filters the stick before the deadZone length test below.
            padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);

            if (phase == 4 || phase == 6 || phase == 8 || phase == 10 || phase == 13 || phase == 14)
            {
                // X or A removes a bubble whose text is complete and otherwise calls speedUp, so
                // one press finishes the text and a second press dismisses it.
                if ((padState.IsButtonDown(Buttons.X) && oldPadState.IsButtonUp(Buttons.X)) ||
                    (padState.IsButtonDown(Buttons.A) && oldPadState.IsButtonUp(Buttons.A)))
                {
                    if (dialogue.Count > 0)
                    {
                        if (dialogue[0].completed)
                        {
                            // The join answer is stored before the bubble is removed, so phase 13
                            // sees it in this same frame.
                            if(dialogue[0].specialID == 810){
                            if (dialogue[0].selectionSlot == 0){contractAgreed = true;}
                            else{contractAgreed = false;}
                            
                            }

                            // Removes one of the two verdict lines after the plea question. With
                            // the question at index 0, index 1 holds the evidence line and index 2
                            // the confession line; slot 0, the first option "guilty", removes
                            // index 1 so the confession line shows, and any other slot removes
                            // index 2. These removals come before RemoveAt(0), so the indices
                            // still count past the question.
                            if (dialogue[0].specialID == 666)
                            {
                                if (dialogue[0].selectionSlot == 0)
                                {
                                    dialogue.RemoveAt(1);
                                    dialogue[0].skip();
                                    dialogue.RemoveAt(0);
                                }
                                else
                                {
                                    dialogue.RemoveAt(2);
                                    dialogue[0].skip();
                                    dialogue.RemoveAt(0);
                                }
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
                // The D-pad moves the selection only on question bubbles and does nothing
                // otherwise.
                if (padState.IsButtonDown(Buttons.DPadDown) && oldPadState.IsButtonUp(Buttons.DPadDown))
                {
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
            }

            // Y above 0.6 gives frame 1 and below -0.6 frame 2, whether the stick leans left or
            // right; otherwise right gives 4 and left gives 3. With X exactly 0 neither branch
            // runs and the frame stays as it was.
            if (padState.ThumbSticks.Left.Length() > deadZone)
            {
                if (padState.ThumbSticks.Left.X > 0)//right
                {
                    if (padState.ThumbSticks.Left.Y > 0.6f)
                    {
                        playerSprite.Frame = 1;
                    }
                    else if (padState.ThumbSticks.Left.Y < -0.6f)
                    {
                        playerSprite.Frame = 2;
                    }
                    else
                    {
                        playerSprite.Frame = 4;
                    }
                }
                else if (padState.ThumbSticks.Left.X < 0)//left
                {
                    if (padState.ThumbSticks.Left.Y > 0.6f)
                    {
                        playerSprite.Frame = 1;
                    }
                    else if (padState.ThumbSticks.Left.Y < -0.6f)
                    {
                        playerSprite.Frame = 2;
                    }
                    else
                    {
                        playerSprite.Frame = 3;
                    }
                }
            }

            else
                playerSprite.Frame = 0;
        }

        /// <summary>
        /// Eight bubbles are queued but seven are shown, since the plea answer removes one of
        /// dialogue6 and dialogue7; the official speaks from (-316, -187) and the doctor from
        /// (-170, -187).
        /// </summary>
        public static void populateDialogue()
        {
            TextBubble dialogue1 = new TextBubble(new Vector2(-316f, -187f), "\"Here he is...\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue1.pointer = true;
            dialogue.Add(dialogue1);
            TextBubble dialogue2 = new TextBubble(new Vector2(-170f, -187f), "\"He looks healthy enough. his organs should", "still be viable.\"", TextBubble.TextType.plain, false, true, "Doctor");
            dialogue2.pointer = true;
            dialogue.Add(dialogue2);
            TextBubble dialogue3 = new TextBubble(new Vector2(-316f, -187f), "\"alright, let's get this over with.\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue3.pointer = true;
            dialogue.Add(dialogue3);
            TextBubble dialogue4;
            if (supervisorMurdered)
            {
                dialogue4 = new TextBubble(new Vector2(-316f, -187f), "\"Mr. -----, you hereby stand accused of", "the murder of your supervisor.\"", TextBubble.TextType.plain, false, true, "Government Official");
                dialogue4.pointer = true;
                dialogue.Add(dialogue4);
            }
            else
            {
                dialogue4 = new TextBubble(new Vector2(-316f, -187f), "\"Mr. -----, you hereby stand accused of", "assaulting your supervisor.\"", TextBubble.TextType.plain, false, true, "Government Official");
                dialogue4.pointer = true;
                dialogue.Add(dialogue4);

            }

            // In a question bubble the text lines are the options and the last argument is the
            // prompt; specialID 666 makes HandleInput drop one of the next two bubbles, so those
            // two must stay right after it.
            TextBubble dialogue5 = new TextBubble(new Vector2(-316f, -187f), "   guilty", "   not guilty", TextBubble.TextType.plain, false, true, "\"How do you plead?\"");
            dialogue5.pointer = true;
            dialogue5.isQuestion = true;
            dialogue5.specialID = 666;
            dialogue5.choices = 2;
            dialogue.Add(dialogue5);

            TextBubble dialogue6 = new TextBubble(new Vector2(-316f, -187f), "\"okay, based on the evidence at hand...\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue6.pointer = true;
            dialogue.Add(dialogue6);
            TextBubble dialogue7 = new TextBubble(new Vector2(-316f, -187f), "\"okay, based on your confession...\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue7.pointer = true;
            dialogue.Add(dialogue7);
            TextBubble dialogue8 = new TextBubble(new Vector2(-316f, -187f), "\"I hereby sentence you, Mr. -----, to death", "by lethal injection.\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue8.pointer = true;
            dialogue.Add(dialogue8);

            
        }

        /// <summary>
        /// This question has no specialID, so either option takes the ordinary removal path in
        /// HandleInput and the choice is not stored.
        /// </summary>
        public static void populateDialogue2()
        {
            TextBubble dialogue1 = new TextBubble(new Vector2(-316f, -187f), "   ............", "   \"I don't know why I did what I did.\"", TextBubble.TextType.plain, false, true, "\"any last words?\"");
            dialogue1.pointer = true;
            dialogue1.isQuestion = true;
            dialogue1.choices = 2;
            dialogue.Add(dialogue1);

            TextBubble dialogue2 = new TextBubble(new Vector2(-316f, -187f), "\"Go ahead doc, give it to him.\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue2.pointer = true;
            dialogue.Add(dialogue2);
        }

        /// <summary>
        /// Placed at (-248, 69), lower than the other bubbles.
        /// </summary>
        public static void populateDialogue3()
        {
            TextBubble dialogue1;
            dialogue1 = new TextBubble(new Vector2(-248f, 69f), "\"Stop what ya'll are doin'!\"", TextBubble.TextType.plain, false, true, "familiar voice");
            dialogue1.pointer = true;
            dialogue.Add(dialogue1);
        }

        /// <summary>
        /// The coach speaks from (-170, -187), the doctor's bubble spot, and the official answers
        /// from his usual spot.
        /// </summary>
        public static void populateDialogue4()
        {
            TextBubble dialogue1;
            dialogue1 = new TextBubble(new Vector2(-170f, -187f), "\"This kid belongs to me now.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue1.pointer = true;
            dialogue.Add(dialogue1);

            TextBubble dialogue2;
            dialogue2 = new TextBubble(new Vector2(-316f, -187f), "\"What are you talking about? who are you?\"", TextBubble.TextType.plain, false, true, "Government Official");
            dialogue2.pointer = true;
            dialogue.Add(dialogue2);

            TextBubble dialogue3;
            dialogue3 = new TextBubble(new Vector2(-170f, -187f), "\"I am an official coach from the ", "International League of Death Sports.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue3.pointer = true;
            dialogue.Add(dialogue3);
            
            TextBubble dialogue4;
            dialogue4 = new TextBubble(new Vector2(-170f, -187f), "\"Mr. ------ here has been selected for", "recruitment!\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue4.pointer = true;
            dialogue.Add(dialogue4);

            TextBubble dialogue5;
            dialogue5 = new TextBubble(new Vector2(-170f, -187f), "\"Now kindly let me have a talk with my", " latest acquisition.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue5.pointer = true;
            dialogue.Add(dialogue5);
        }



        /// <summary>
        /// All of the coach's lines sit at (-200, -187); the list ends with the join question.
        /// </summary>
        public static void populateDialogue5()
        {
            TextBubble dialogue1;
            dialogue1 = new TextBubble(new Vector2(-200f, -187f), "\"that was me on the phone, ya know.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue1.pointer = true;
            dialogue.Add(dialogue1);

            TextBubble dialogue2;
            dialogue2 = new TextBubble(new Vector2(-200f, -187f), "\"I saw records indicating that some one", "with a violent history like yours was being", "assigned to some nonsense office job.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue2.pointer = true;
            dialogue.Add(dialogue2);

            TextBubble dialogue3;
            dialogue3 = new TextBubble(new Vector2(-200f, -187f), "\"I had to have ya on my team.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue3.pointer = true;
            dialogue.Add(dialogue3);
            
            TextBubble dialogue4;
            dialogue4 = new TextBubble(new Vector2(-200f, -187f), "\"But I needed to know ya still had a killer", "in ya.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue4.pointer = true;
            dialogue.Add(dialogue4);

            TextBubble dialogue5;
            dialogue5 = new TextBubble(new Vector2(-200f, -187f), "\"We compete in the ILDS, in the sport of", "Blood hockey, a no-rules, ultra-violent", "version of ice hockey.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue5.pointer = true;
            dialogue.Add(dialogue5);

            TextBubble dialogue6;
            dialogue6 = new TextBubble(new Vector2(-200f, -187f), "\"So, what do ya say? will you join my team?\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue6.pointer = true;
            dialogue.Add(dialogue6);
           
            TextBubble dialogue7;
            dialogue7 = new TextBubble(new Vector2(-200f, -187f), "   \"Yes, its better than dying like this.\"", "   \"No, that doesn't interest me.\"", TextBubble.TextType.plain, false, true, "Join the team?");
            dialogue7.pointer = true;
            dialogue7.isQuestion = true;
            dialogue7.choices = 2;
            // specialID 810 makes HandleInput store the choice in contractAgreed. Being last in
            // the list, this question ends phase 13 as soon as it is answered.
            dialogue7.specialID = 810;
            dialogue.Add(dialogue7);


        }

        /// <summary>
        /// Two lines either way; only the first depends on contractAgreed.
        /// </summary>
        public static void populateDialogue6()
        {
            if(contractAgreed){
            TextBubble dialogue1;
            dialogue1 = new TextBubble(new Vector2(-200f, -187f), "\"I'm not gonna lie to ya kid. You're probably", "gonna die either way.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue1.pointer = true;
            dialogue.Add(dialogue1);

            TextBubble dialogue2;
            dialogue2 = new TextBubble(new Vector2(-200f, -187f), "\"Now let's get ya outtta these restraints", "and see what you are capable of.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue2.pointer = true;
            dialogue.Add(dialogue2);

            }
            else
            {
            TextBubble dialogue1;
            dialogue1 = new TextBubble(new Vector2(-200f, -187f), "\"too bad. You don't have a choice.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue1.pointer = true;
            dialogue.Add(dialogue1);

                TextBubble dialogue2;
            dialogue2 = new TextBubble(new Vector2(-200f, -187f), "\"Now let's get ya outtta these restraints", "and see what you are capable of.\"", TextBubble.TextType.plain, false, true, "Coach");
            dialogue2.pointer = true;
            dialogue.Add(dialogue2);
            }
        }
    
        /// <summary>
        /// Restores phase, dead zone, fader, timer and every flag; it leaves the sprites, the
        /// dialogue list, pad states, music and camera zoom untouched.
        /// </summary>
        public static void resetVariables()
        {
            HoldingCell.phase = 0;
            HoldingCell.deadZone = 0.05f;
            HoldingCell.fader = 2f;
            HoldingCell.supervisorMurdered = false;
            HoldingCell.pausetimer = 0f;
            HoldingCell.needleDrawn = false;
            HoldingCell.doorOpened = false;
            HoldingCell.doctorHit = false;
            HoldingCell.coachLeanedIn = false;
            HoldingCell.contractAgreed = true;
            HoldingCell.coachSmack = false;
        }

        /// <summary>
        /// One-shot guard for the 1.5 s step of phase 7; both resetVariables and LoadLocation set
        /// it back to false.
        /// </summary>
        public static bool coachSmack = false;
    }
}
