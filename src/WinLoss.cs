/*
 * Plays the end-of-tournament scene for one of eight teams, either a victory celebration or a
 * scripted loss. triggerEndOfGameScreen resets the shared static state, stores the outcome and
 * team index, has populateSprites build that team's sprites, bodies, sounds and dialogue, and then
 * switches the menu to this screen. Update advances the timers, particles and chosen branch each
 * frame; most loss branches step a phase counter and reach sprites by their position in
 * spriteList, so populateSprites and Update must agree on insertion order. Draw repeats the same
 * branching and then adds border covers, fade overlays and a frame texture, and fadeOut ends the
 * screen through cleanUp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using FarseerPhysics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;

namespace BloodHockey
{
    /// <summary>
    /// All state is static, so only one end screen exists at a time and each field keeps its last
    /// value until triggerEndOfGameScreen resets it. Update and Draw read the same fields, so a
    /// change made in one is seen by the other in the same frame. teamID picks one of eight cases,
    /// 0 to 7, in populateSprites, Update and Draw alike, and it is also the index into
    /// TeamManager.teamList for the winner text, flags, logo and achievement of that team.
    /// </summary>
    static class WinLoss
    {
        /// <summary>
        /// Picks the celebration branch when true and the loss branch when false in
        /// populateSprites, Update and Draw. It also decides which music track the fade-out lowers.
        /// triggerEndOfGameScreen copies its argument here before populateSprites reads it.
        /// </summary>
        public static bool win = true;
        /// <summary>
        /// Case numbers follow the comments inside Update: 0 Finland, 1 Russia, 2 USA, 3 Sweden, 4
        /// Canada, 5 North Korea, 6 Czechia, 7 Germany. A value outside 0 to 7 matches no case, so
        /// only the covers, GameOver, fade overlays, frame texture and the closing
        /// ParticleManager.Draw would be built or drawn.
        /// </summary>
        public static int teamID = 2;
        //celebration timer
        public static float celebrationTimer = 0f;
        /// <summary>
        /// Becomes true on the first Update at or after 3 seconds, for both outcomes, so the four
        /// confetti bursts fire only once. On a loss no confetti is spawned and the flag only stops
        /// the check from running again.
        /// </summary>
        public static bool confetti = false; //trigger to create confetti.

        //Russia loss mode is on
        public static bool RussiaLossMode = false;
        public static bool NKLossMode = false;
        /// <summary>
        /// Set by the USA loss branch and cleared by triggerEndOfGameScreen and by cleanUp. No
        /// other code in this class reads it.
        /// </summary>
        public static bool USALossMode = false;

        /// <summary>
        /// Per-scene sprites built by populateSprites. The loss scripts in Update and Draw reach
        /// into this list by index, for example spriteList[4] in the USA loss or spriteList[8] in
        /// the North Korea loss. Adding, removing or reordering an Add call in populateSprites
        /// therefore changes what each index refers to.
        /// </summary>
        public static List<Sprite> spriteList = new List<Sprite>();
        /// <summary>
        /// A second sprite group for the Russia, North Korea and Germany losses. Keeping it apart
        /// lets Draw layer it separately, and lets Update animate its members only during chosen
        /// phases.
        /// </summary>
        public static List<Sprite> spriteList2 = new List<Sprite>();
        /// <summary>
        /// Blood particles from the addBlood methods here, each marked noExpire. Only updateBlood
        /// advances them and only drawBlood or drawBloodConditional draws them. Only
        /// triggerEndOfGameScreen clears the list, so blood stays on screen for the rest of a
        /// scene.
        /// </summary>
        public static List<Particle> bloodNoFade = new List<Particle>(); //because normal blood fades so quickly
        /// <summary>
        /// Step of the current loss script. Each branch advances it itself and zeroes phaseTimer at
        /// the same moment. The phase blocks are consecutive if statements rather than else-if, so
        /// on the frame a phase advances, the next block already runs once with phaseTimer at zero.
        /// </summary>
        public static int phase = 0;
        /// <summary>
        /// Counts the Sweden-loss hits in phase 2. Once it passes 4, each further hit also
        /// increments boneCounter, and passing 8 ends the phase.
        /// </summary>
        public static int loopCounter = 0;
        /// <summary>
        /// Each count moves spriteList[1] 4 pixels left and spriteList[2] 4 pixels right from their
        /// base offsets of -9 and -41. The Sweden loss reaches 5, which leaves them at -29 and -21,
        /// so the two have passed each other.
        /// </summary>
        public static int boneCounter = 0; //for Sweden's loss

        //for USA
        public static Sprite GameOver;

        /// <summary>
        /// Text bubbles for the scene. Update and Draw only ever touch dialogue[0], and they check
        /// Count first because some branches clear the list partway through the script.
        /// </summary>
        public static List<TextBubble> dialogue = new List<TextBubble>();
        /// <summary>
        /// HockeyMan characters with physics bodies, used by the Russia and Czechia losses. Those
        /// branches read victims[0] without checking the count, so populateSprites must have added
        /// one before Update runs.
        /// </summary>
        public static List<HockeyMan> victims = new List<HockeyMan>(); //klang victims
        /// <summary>
        /// Seconds since the screen started, scaled by GameManager.timeScale like every timer here.
        /// It gates the confetti at 3 s and the delayed start of most loss scripts, between 4 and 6
        /// s. It also gates when a win becomes skippable: 6 s for every team except the USA, which
        /// waits 8 s.
        /// </summary>
        public static float delayStartTimer = 0f;

        //screen coverage
        public static Sprite TopCover;
        /// <summary>
        /// The four covers are one-texel-thick strips from Game1.Assets, 6 by 1 or 1 by 6, scaled
        /// 600 into 3600 by 600 or 600 by 3600 bands and tinted black. DrawBlackBorder repositions
        /// them each frame so their inner edges meet the 1024 by 768 area that a 256 by 192 screen
        /// fills at scale 4.
        /// </summary>
        public static Sprite BottomCover;
        public static Sprite LeftCover;
        public static Sprite RightCover;

        /// <summary>
        /// Alpha multiplier for the fade-in overlay in Draw. It starts at 2 and loses 0.4 per
        /// second. Color channels clamp, so the overlay stays fully black while fader is above 1,
        /// which lasts the first 2.5 s. It is fully clear by 5 s and stays clear once it goes
        /// negative.
        /// </summary>
        public static float fader = 2f;

        //time since each sequency started, reset on each phase change
        public static float phaseTimer = 0f;
        /// <summary>
        /// Russia loss only. It accumulates time so that kick checks happen once every 0.3 s rather
        /// than on every frame.
        /// </summary>
        public static float kickTimer = 0f;

        //camera offsets for the Czechia loss - so the skater rises through the screens correctly
        public static float layerOffset1 = 0f;
        /// <summary>
        /// In the Czechia loss the four offsets start at 432, 320, 280 and 240 for layers 1 to 4.
        /// Phase 1 lowers them at 864, 640, 560 and 480 per second. Each start divided by its rate
        /// is 0.5, so all four layers finish rising together, half a second into the phase.
        /// </summary>
        public static float layerOffset2 = 0f;
        public static float layerOffset3 = 0f;
        public static float layerOffset4 = 0f;

        //Czeck stuff
        public static float spriteFaderCZ = 0f;
        /// <summary>
        /// Russiabg also holds the USA backdrop. Both this and NKbg are 256 by 192 screens at scale
        /// 4, with their top-left corner 512 left of and 384 above screen center.
        /// </summary>
        public static Sprite NKbg, Russiabg;
        /// <summary>
        /// Czechia parallax layers, each 256 by 300 at scale 4 and so 1200 pixels tall. Draw paints
        /// cz4 first and cz1 last, which puts cz1 in front.
        /// </summary>
        public static Sprite cz1, cz2, cz3, cz4;
        /// <summary>
        /// Created anew by each triggerEndOfGameScreen. populateSprites, Update and every addBlood
        /// method draw from it, so it stays null until the first trigger.
        /// </summary>
        public static Random rand;
        /// <summary>
        /// Limits the Czechia-loss voice clip to a single play, although the check runs on every
        /// frame after 4 s.
        /// </summary>
        public static bool playedOnce = false; //for audio

        //fnish mode
        //it's always a phase of win/loss, but finish is a special one. Controls are disabled.
        public static bool skippable = false;
        /// <summary>
        /// Nothing in this class sets it. Once it is set, Update raises fadeOutFader and lowers the
        /// music, and finally calls cleanUp and returns to the main menu.
        /// </summary>
        public static bool fadeOut = false; //once it becomes true, trigger the fadeout animation
        /// <summary>
        /// Rises 0.4 per second, so it takes 5 s to reach 2, the value at which Update leaves the
        /// screen. Draw uses it as the alpha of a second black overlay, which becomes fully opaque
        /// 2.5 s into the fade.
        /// </summary>
        public static float fadeOutFader = 0f; //from black to gone

        //Canada and Germany specific
        public static SoundEffectInstance engineSound;
        /// <summary>
        /// Canada-loss phase 3 raises it by 0.3 per second and clamps it at 1, which it reaches
        /// after about 3.3 s. Over the same span the engine pitch rises from -1 to 0 and the volume
        /// gains 0.1. triggerEndOfGameScreen resets it, so a later Canada loss starts low again.
        /// </summary>
        public static float engineRamp = 0f; //controls ramp for pitch and volume

        //Skreeterz
        public static List<Sprite> skeeters = new List<Sprite>(); 
        /// <summary>
        /// Looping insect sound started by the Finland loss. Update changes its pitch every frame,
        /// and cleanUp stops it if it was ever created.
        /// </summary>
        public static SoundEffectInstance skeeterSound;

        //bodies for the Russia loss
        public static Body topWall;
        /// <summary>
        /// Four walls around the Russia-loss victim, created in storyWorld by
        /// BodyFactory.CreateRectangle with no body type given, which in Farseer leaves them
        /// static. Top and bottom sit 270 and 380 below center and the sides at -100 and 70, so the
        /// victim's body, placed at (40, 350), starts inside the box.
        /// </summary>
        public static Body botWall;
        public static Body leftWall;
        public static Body rightWall;

        /// <summary>
        /// Entry point for the screen. Every field that an earlier run could have changed is reset
        /// here, so calling it again for another team starts from a clean state. win and teamID
        /// must be stored before populateSprites runs, because it branches on them. The menu state
        /// is switched last, after the scene exists.
        /// </summary>
        public static void triggerEndOfGameScreen(bool Win, int TeamID)
        {
            // The camera is zeroed before any sprite is built, because populateSprites places
            // everything relative to Camera.position plus ScreenCenter.
            Camera.position = new Vector2(0, 0);
            // A fresh generator for this run. populateSprites needs it immediately to scatter the
            // Finland-loss insects.
            rand = new Random();
            // Starting at 2 rather than 1 keeps the overlay fully opaque for 2.5 s before it
            // begins to clear.
            fader = 2f;
            loopCounter = 0;
            RussiaLossMode = false;
            fadeOutFader = 0f;
            boneCounter = 0;
            USALossMode = false;
            playedOnce = false;
            NKLossMode = false;
            skippable = false;
            fadeOut = false;
            phaseTimer = 0f;
            engineRamp = 0f;
            // Leftover no-fade blood from an earlier end screen is dropped. The sprite, dialogue,
            // insect and victim lists below are emptied before populateSprites refills them.
            // Otherwise sprites from two runs would mix, and the index-based lookups in Update
            // would land on the wrong sprite.
            bloodNoFade.Clear();
            kickTimer = 0f;
            phase = 0;
            delayStartTimer = 0f;
            spriteFaderCZ = 0f;
            dialogue.Clear();
            spriteList.Clear();
            spriteList2.Clear();
            skeeters.Clear();
            victims.Clear();
            // Particles still in flight from the match are removed so ParticleManager.Draw does
            // not show them over the end screen.
            ParticleManager.standards.Clear();
            ParticleManager.blood.Clear();
            ParticleManager.seizureBlood.Clear();
            ParticleManager.ice.Clear();
            // Both values are stored before populateSprites runs, because it reads them.
            win = Win;
            teamID = TeamID;
            celebrationTimer = 0f;
            confetti = false;
            layerOffset1 = 0f;
            layerOffset2 = 0f;
            layerOffset3 = 0f;
            layerOffset4 = 0f;
            // Builds the chosen team's scene. The border covers and GameOver sprite are also
            // rebuilt here on every trigger.
            populateSprites();
            MenuManager.menuState = MenuManager.MenuState.WinLossScreen;
        }

        /// <summary>
        /// Creates the border covers and GameOver text that every team uses, then builds the
        /// team-specific scene. Nearly every position is Camera.position plus ScreenCenter plus an
        /// offset, so the scene is laid out around screen center at the camera position that
        /// triggerEndOfGameScreen left at the origin. Most characters use 25 by 25 frames drawn at
        /// scale 4, so they appear 100 pixels wide, and a row spaced 75 apart overlaps by 25.
        /// </summary>
        public static void populateSprites()
        {
            //screen coverage
            TopCover = new Sprite(new Vector2(-601, 0), Game1.Assets, new Rectangle(231, 283, 6, 1), Vector2.Zero);
            TopCover.tintColor = Color.Black;
            // Scale 600 turns the 6 by 1 strip into a 3600 by 600 black band. The starting
            // location does not matter, because DrawBlackBorder replaces it every frame.
            TopCover.scale = 600f;

            BottomCover = new Sprite(new Vector2(-601, 0), Game1.Assets, new Rectangle(231, 283, 6, 1), Vector2.Zero);
            BottomCover.tintColor = Color.Black;
            BottomCover.scale = 600f;

            LeftCover = new Sprite(new Vector2(-601, 0), Game1.Assets, new Rectangle(231, 283, 1, 6), Vector2.Zero);
            LeftCover.tintColor = Color.Black;
            LeftCover.scale = 600f;

            RightCover = new Sprite(new Vector2(-601, 0), Game1.Assets, new Rectangle(231, 283, 1, 6), Vector2.Zero);
            RightCover.tintColor = Color.Black;
            RightCover.scale = 600f;

            // Shared loss title, 167 by 56 at scale 4, so 668 by 224 on screen. Draw moves it to a
            // team-specific spot before each draw, so this constructor position never shows.
            GameOver = new Sprite(new Vector2(-601, 0), Game1.GameOverText, new Rectangle(0, 0, 167, 56), Vector2.Zero);
            GameOver.tintColor = Color.Azure * 1f;
            GameOver.scale = 4f;
            GameOver.relativeCenter = new Vector2(0, 0);

            // Each case builds both outcomes for one team. The order of Add calls inside a case is
            // what the index lookups in Update and Draw rely on.
            switch (teamID)
            {
                // Finland: both outcomes start with the same four two-frame sprites in a row 300
                // below center. Each has its own frameTime between 1.8 and 1.9 s, and three start
                // with a different timeForCurrentFrame, so the four do not switch frames together.
                case 0:
                    //sprite distribution
                    if (win)
                    {
                        //flags in
                        Sprite zero = new Sprite(Camera.position+Camera.ScreenCenter+new Vector2(-65, 300), Game1.FinlandAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        zero.scale = 4f;
                        zero.AddFrame(new Rectangle(50, 0, 25, 25));
                        zero.frameTime = 1.9f;
                        spriteList.Add(zero);

                        Sprite first = new Sprite(Camera.position+Camera.ScreenCenter+ new Vector2(15, 300), Game1.FinlandAssets, new Rectangle(25, 25, 25, 25), Vector2.Zero);
                        first.scale = 4f;
                        first.AddFrame(new Rectangle(50, 25, 25, 25));
                        first.frameTime = 1.8f;
                        first.timeForCurrentFrame = 0.3f;
                        spriteList.Add(first);

                        Sprite second = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(95, 300), Game1.FinlandAssets, new Rectangle(25, 50, 25, 25), Vector2.Zero);
                        second.scale = 4f;
                        second.AddFrame(new Rectangle(50, 50, 25, 25));
                        second.frameTime = 1.9f;
                        second.timeForCurrentFrame = 0.8f;
                        spriteList.Add(second);

                        Sprite third = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-145, 300), Game1.FinlandAssets, new Rectangle(25, 75, 25, 25), Vector2.Zero);
                        third.scale = 4f;
                        third.AddFrame(new Rectangle(50, 75, 25, 25));
                        third.frameTime = 1.85f;
                        third.timeForCurrentFrame = 1.99f;
                        spriteList.Add(third);
                    }
                    else
                    {
                        // The Finland loss starts the looping insect sound at once, at a tenth of
                        // the effects volume. It keeps playing until cleanUp stops it.
                        skeeterSound = Game1.skeeters.CreateInstance();
                        skeeterSound.Volume = MenuManager.sfxVolume * 0.1f;
                        skeeterSound.IsLooped = true;
                        skeeterSound.Play();

                        //flags in
                        Sprite zero = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-65, 300), Game1.FinlandAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        zero.scale = 4f;
                        zero.AddFrame(new Rectangle(50, 0, 25, 25));
                        zero.frameTime = 1.9f;
                        spriteList.Add(zero);

                        Sprite first = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(15, 300), Game1.FinlandAssets, new Rectangle(25, 25, 25, 25), Vector2.Zero);
                        first.scale = 4f;
                        first.AddFrame(new Rectangle(50, 25, 25, 25));
                        first.frameTime = 1.8f;
                        first.timeForCurrentFrame = 0.3f;
                        spriteList.Add(first);

                        Sprite second = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(95, 300), Game1.FinlandAssets, new Rectangle(25, 50, 25, 25), Vector2.Zero);
                        second.scale = 4f;
                        second.AddFrame(new Rectangle(50, 50, 25, 25));
                        second.frameTime = 1.9f;
                        second.timeForCurrentFrame = 0.8f;
                        spriteList.Add(second);

                        Sprite third = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-145, 300), Game1.FinlandAssets, new Rectangle(25, 75, 25, 25), Vector2.Zero);
                        third.scale = 4f;
                        third.AddFrame(new Rectangle(50, 75, 25, 25));
                        third.frameTime = 1.85f;
                        third.timeForCurrentFrame = 1.99f;
                        spriteList.Add(third);

                        //Skreeeeterz
                        for (int i = 0; i < 100; i++)
                        {
                            // One hundred single-texel insects, each scaled to 4 by 4. The
                            // horizontal offset is -95 plus a value from -100 to 299, which gives
                            // -195 to 204 from center; the vertical offset is 200 to 349 below
                            // center, because rand.Next excludes its upper bound. Each starts with
                            // a velocity of -5 to 5 on each axis.
                            Sprite s = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-95 + (float)rand.Next(-100, 300), 300 + (float)rand.Next(-100, 50)), Game1.Assets, new Rectangle(36, 186, 1, 1), new Vector2((float)rand.Next(-5, 6), (float)rand.Next(-5, 6)));
                            s.scale = 4f;
                            s.frameTime = 1f;
                            // A random start from 0.00 to 1.00 in hundredths, so each insect
                            // reaches the 0.9 threshold in Update at its own time rather than all
                            // changing direction on the same frame.
                            s.timeForCurrentFrame = rand.Next(0, 101)/100f;
                            skeeters.Add(s);
                        }
                        
                        //text bubble - lost

                        TextBubble t = new TextBubble(new Vector2(-86, 196), "Perkele...", TextBubble.TextType.plain, false, true);
                        t.color = Color.Azure;
                        // The background panel is placed at the bubble's origin minus its
                        // centering vector and scaled 4 so it sits under the text. The Canada-loss
                        // bubble is built the same way with the same 62 by 11 panel.
                        t.backgroundSprite = new Sprite(t.origin - t.centeringVector, Game1.Assets, new Rectangle(0, 400, 62, 11), Vector2.Zero);
                        t.backgroundSprite.scale = 4f;
                        t.backgroundSprite.RelativeCenter = new Vector2(0, 0);
                        t.pointer = true;
                        t.showContinuer = false;
                        t.pointerLocation = TextBubble.PointerLocation.manual;
                        t.manualPointer = new Vector2(110, 41);
                        dialogue.Add(t);
                    }
                    break;

                // Russia: the backdrop sprite is laid out like every 256 by 192 screen, 1024 by
                // 768 once scaled, with its top-left corner 512 left of and 384 above center.
                case 1:
                    
                    Russiabg = new Sprite(Camera.position, Game1.RussiaScreen, new Rectangle(0, 0, 256, 192), Vector2.Zero);
                    Russiabg.relativeCenter = new Vector2(0, 0);
                    Russiabg.worldLocation = Camera.position+Camera.ScreenCenter-new Vector2(512, 384);
                    Russiabg.scale = 4f;

                    // The win builds 19 sprites. There is one centerpiece; a row of 10 at y 240
                    // running from x -360 to 315 in steps of 75; three flipped sprites at -100,
                    // -175 and -250 and three unflipped ones at 50, 125 and 200, all at y 300; and
                    // one goalie at each end, at -435 and 390.
                    if (win)
                    {
                        //playing elephants
                        Sprite zero = new Sprite(Camera.position+Camera.ScreenCenter+new Vector2(-25, 300), Game1.RussiaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        zero.scale = 4f;
                        zero.AddFrame(new Rectangle(50, 0, 25, 25));
                        zero.frameTime = 0.3f;
                        spriteList.Add(zero);
                        #region stage
                        for (int i = 0; i < 10; i++)
                        {
                            Sprite e = new Sprite(Camera.position+Camera.ScreenCenter+new Vector2(-360 + i * 75, 240), Game1.RussiaAssets, new Rectangle(50, 25, 25, 25), Vector2.Zero);
                            e.scale = 4f;
                            e.AddFrame(new Rectangle(75, 25, 25, 25));
                            e.frameTime = 0.3f;
                            spriteList.Add(e);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-100 - 75 * i, 300), Game1.RussiaAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 50, 25, 25));
                            h.frameTime = 0.3f;
                            h.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(50 + 75 * i, 300), Game1.RussiaAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 50, 25, 25));
                            h.frameTime = 0.3f;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 1; i++)
                        {
                            Sprite goalie = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-435 - 75 * i, 240), Game1.RussiaAssets, new Rectangle(0, 25, 25, 25), Vector2.Zero);
                            goalie.scale = 4f;
                            goalie.AddFrame(new Rectangle(25, 25, 25, 25));
                            goalie.frameTime = 0.3f;
                            spriteList.Add(goalie);
                        }

                        for (int i = 0; i < 1; i++)
                        {
                            Sprite goalie = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(390 + 75 * i, 240), Game1.RussiaAssets, new Rectangle(0, 25, 25, 25), Vector2.Zero);
                            goalie.scale = 4f;
                            goalie.AddFrame(new Rectangle(25, 25, 25, 25));
                            goalie.frameTime = 0.3f;
                            goalie.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(goalie);
                        }
                        #endregion
                    }
                    else
                    {
                        // Loss layout: the centerpiece goes into spriteList2, so Draw can place it
                        // under the victim while the 20 sprites in spriteList are drawn over it.
                        // Six groups of three stand in diagonal rows, each step 35 pixels lower
                        // and further out. All start on frame 1, because Update only counts a kick
                        // from a sprite on frame 0.
                        RussiaLossMode = true;

                        Sprite zero = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 240), Game1.RussiaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        zero.scale = 4f;
                        zero.AddFrame(new Rectangle(50, 0, 25, 25));
                        zero.frameTime = 0.3f;
                        zero.currentFrame = 0;
                        spriteList2.Add(zero);

                        for (int i = 0; i < 3; i++)
                        {
                            // For i from 0 to 2 this gives (-100, 250), (-105, 285) and (-110,
                            // 320), a nearly vertical line just left of center.
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-100-5*i, 250 + 35 * i), Game1.RussiaAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 50, 25, 25));
                            h.frameTime = 0.3f;
                            h.currentFrame = 1;
                            h.timeForCurrentFrame = 0.3f;
                            h.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            // This row fans out faster: (-180, 250), (-215, 285), (-250, 320).
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-180-35*i, 250 + 35 * i), Game1.RussiaAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 50, 25, 25));
                            h.frameTime = 0.3f;
                            h.currentFrame = 1;
                            h.timeForCurrentFrame = 0.3f;
                            h.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            // The outer left row uses another region of the sheet and spreads 45
                            // per step: (-280, 250), (-325, 285), (-370, 320).
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-280-45*i, 250 + 35 * i), Game1.RussiaAssets, new Rectangle(50, 25, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 25, 25, 25));
                            h.frameTime = 0.3f;
                            h.currentFrame = 1;
                            h.timeForCurrentFrame = 0.3f;
                            h.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(50 + 5*i, 250 + 35 * i), Game1.RussiaAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 50, 25, 25));
                            h.frameTime = 0.3f;
                            h.currentFrame = 1;
                            h.timeForCurrentFrame = 0.3f;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(130 + 35 * i, 250 + 35 * i), Game1.RussiaAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 50, 25, 25));
                            h.frameTime = 0.3f;
                            h.currentFrame = 1;
                            h.timeForCurrentFrame = 0.3f;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            // The outer right row mirrors the left one: (230, 250), (275, 285),
                            // (320, 320). Like the outer left row it is flipped.
                            Sprite h = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(230 + 45*i, 250 + 35 * i), Game1.RussiaAssets, new Rectangle(50, 25, 25, 25), Vector2.Zero);
                            h.scale = 4f;
                            h.AddFrame(new Rectangle(75, 25, 25, 25));
                            h.frameTime = 0.3f;
                            h.currentFrame = 1;
                            h.timeForCurrentFrame = 0.3f;
                            h.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(h);
                        }

                        for (int i = 0; i < 1; i++)
                        {
                            Sprite goalie = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-435 - 75 * i, 240), Game1.RussiaAssets, new Rectangle(0, 25, 25, 25), Vector2.Zero);
                            goalie.scale = 4f;
                            goalie.AddFrame(new Rectangle(25, 25, 25, 25));
                            goalie.frameTime = 0.3f;
                            spriteList.Add(goalie);
                        }

                        for (int i = 0; i < 1; i++)
                        {
                            Sprite goalie = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(390 + 75 * i, 240), Game1.RussiaAssets, new Rectangle(0, 25, 25, 25), Vector2.Zero);
                            goalie.scale = 4f;
                            goalie.AddFrame(new Rectangle(25, 25, 25, 25));
                            goalie.frameTime = 0.3f;
                            goalie.effects = SpriteEffects.FlipHorizontally;
                            spriteList.Add(goalie);
                        }

                        #region physics
                        // Rectangle sizes are given in display pixels and converted with
                        // ConvertUnits: 200 by 16 for top and bottom, 16 by 200 for the sides,
                        // density 1. Positions are converted the same way, so bodies and sprites
                        // share one display coordinate frame.
                        topWall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(200f), ConvertUnits.ToSimUnits(16f), 1f, null);
                        topWall.Position = ConvertUnits.ToSimUnits(Camera.position + Camera.ScreenCenter + new Vector2(0, 270));

                        botWall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(200f), ConvertUnits.ToSimUnits(16f), 1f, null);
                        botWall.Position = ConvertUnits.ToSimUnits(Camera.position + Camera.ScreenCenter + new Vector2(0, 380));

                        leftWall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(16f), ConvertUnits.ToSimUnits(200f), 1f, null);
                        leftWall.Position = ConvertUnits.ToSimUnits(Camera.position + Camera.ScreenCenter + new Vector2(-100, 325));

                        rightWall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(16f), ConvertUnits.ToSimUnits(200f), 1f, null);
                        rightWall.Position = ConvertUnits.ToSimUnits(Camera.position + Camera.ScreenCenter + new Vector2(70, 325));

                        // The victim is constructed at a fixed spot, then its body is moved inside
                        // the walls. From then on the physics body decides where it is, and Update
                        // reads victims[0].body.Position for every kick test.
                        HockeyMan ruski = new HockeyMan(new Vector2(1100, 300), Game1.NormalRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 67, HockeyMan.Team.away, true, true);
                        victims.Add(ruski);
                        ruski.body.Position = ConvertUnits.ToSimUnits(Camera.position + Camera.ScreenCenter + new Vector2(40, 350));
                        ruski.worldLocation = new Vector2(-5000, -5000);
                        ruski.playerSize = HockeyMan.CharacterSize.Skinny;
                        ruski.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        ruski.setPlayerSize(HockeyMan.CharacterSize.Normal, 1);
                        ruski.ringOverride = 2;

                        #endregion
                    }
                    break;

                // USA stores its backdrop in the Russiabg field, which is why Draw's case 2 draws
                // Russiabg.
                case 2:
                    Russiabg = new Sprite(Camera.position, Game1.USAScreen, new Rectangle(0, 0, 256, 192), Vector2.Zero);
                    Russiabg.relativeCenter = new Vector2(0, 0);
                    Russiabg.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(512, 384);
                    Russiabg.scale = 4f;

                    // Win order: doc is 0, playa 1, band 2 and bd 3. Draw gives shadows only to
                    // indices 0 and 2.
                    if (win)
                    {
                        //doc
                        Sprite doc = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-76, -92), Game1.USAAssets, new Rectangle(0, 25, 25, 25), Vector2.Zero);
                        doc.scale = 4f;
                        doc.frameTime = 0.3f;
                        spriteList.Add(doc);

                        //playa
                        Sprite playa = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-8, -76), Game1.USAAssets, new Rectangle(100, 0, 25, 25), Vector2.Zero);
                        playa.scale = 4f;
                        playa.frameTime = 0.3f;
                        spriteList.Add(playa);

                        //band
                        Sprite band = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(120, -50), Game1.USAAssets, new Rectangle(0, 50, 25, 25), Vector2.Zero);
                        band.scale = 4f;
                        band.AddFrame(new Rectangle(25, 50, 25, 25));
                        band.AddFrame(new Rectangle(50, 50, 25, 25));
                        band.AddFrame(new Rectangle(75, 50, 25, 25));
                        band.frameTime = 0.6f;
                        spriteList.Add(band);

                        //basement dweller
                        Sprite bd = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-136, -100), Game1.USAAssets, new Rectangle(0, 0, 25, 25), Vector2.Zero);
                        bd.scale = 4f;
                        bd.AddFrame(new Rectangle(25, 0, 25, 25));
                        bd.AddFrame(new Rectangle(50, 0, 25, 25));
                        bd.frameTime = 0.4f;
                        spriteList.Add(bd);

                        TextBubble tb = new TextBubble(new Vector2(-300, -241), "\"Congratulations! Your health insurance", "has been accepted!\"", TextBubble.TextType.plain, false, true, "Doctor");
                        tb.pointer = true;
                        dialogue.Add(tb);
                    }
                    else
                    {
                        // Loss order matters: muh is 0, doc 1, playa 2, band 3, bd 4, pamphlet 5
                        // and knife 6. Update's phases rewrite the frames of 0, 1, 2 and 4. In
                        // phase 4 Draw names indices 0 to 6 one by one, so the list must hold
                        // exactly these seven sprites in this order.
                        USALossMode = true;

                        //crying man
                        Sprite muh = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-84, -64), Game1.USAAssets, new Rectangle(100, 50, 25, 25), Vector2.Zero);
                        muh.scale = 4f;
                        muh.frameTime = 0.3f;
                        spriteList.Add(muh);

                        //doc
                        Sprite doc = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-76, -92), Game1.USAAssets, new Rectangle(0, 25, 25, 25), Vector2.Zero);
                        doc.scale = 4f;
                        doc.frameTime = 0.3f;
                        spriteList.Add(doc);

                        //playa
                        Sprite playa = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-8, -76), Game1.USAAssets, new Rectangle(100, 0, 25, 25), Vector2.Zero);
                        playa.scale = 4f;
                        playa.frameTime = 0.3f;
                        spriteList.Add(playa);

                        //band
                        Sprite band = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(120, -50), Game1.USAAssets, new Rectangle(0, 50, 25, 25), Vector2.Zero);
                        band.scale = 4f;
                        band.AddFrame(new Rectangle(25, 50, 25, 25));
                        band.AddFrame(new Rectangle(50, 50, 25, 25));
                        band.AddFrame(new Rectangle(75, 50, 25, 25));
                        band.frameTime = 0.6f;
                        spriteList.Add(band);

                        //basement dweller
                        Sprite bd = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-136, -100), Game1.USAAssets, new Rectangle(0, 0, 25, 25), Vector2.Zero);
                        bd.scale = 4f;
                        bd.AddFrame(new Rectangle(25, 0, 25, 25));
                        bd.AddFrame(new Rectangle(50, 0, 25, 25));
                        bd.frameTime = 0.4f;
                        spriteList.Add(bd);

                        //pamphlet
                        Sprite pamphlet = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-116, 0), Game1.USAAssets, new Rectangle(125, 25, 25, 25), Vector2.Zero);
                        pamphlet.scale = 4f;
                        spriteList.Add(pamphlet);

                        //knife
                        Sprite knife = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(48, -88), Game1.USAAssets, new Rectangle(0, 75, 25, 25), Vector2.Zero);
                        knife.scale = 4f;
                        spriteList.Add(knife);

                        // The loss bubble hides its continue marker. Update shows it from 3 s and
                        // clears it when phase 0 ends at 7 s.
                        TextBubble tb = new TextBubble(new Vector2(-300, -241), "\"Sorry, but your health insurance has", "denied coverage.\"", TextBubble.TextType.plain, false, true, "Doctor");
                        tb.pointer = true;
                        tb.showContinuer = false;
                        dialogue.Add(tb);
                    }
                    break;

                // Sweden win: two wide 75 by 25 sprites start at center and move apart at 80
                // pixels per second, one left and one right. Update turns each one around at -700
                // and +640 from center.
                case 3:
                    if (win)
                    {
                        Sprite Wai = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(0, 200), Game1.SwedenAssets, new Rectangle(0, 25, 75, 25), Vector2.Zero);
                        Wai.scale = 4f;
                        Wai.AddFrame(new Rectangle(75, 25, 75, 25));
                        Wai.frameTime = 0.3f;
                        spriteList.Add(Wai);
                        Wai.velocity = new Vector2(-80, 0);

                        Sprite Yai = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(0, 260), Game1.SwedenAssets, new Rectangle(0, 25, 75, 25), Vector2.Zero);
                        Yai.scale = 4f;
                        Yai.AddFrame(new Rectangle(75, 25, 75, 25));
                        Yai.effects = SpriteEffects.FlipHorizontally;
                        Yai.frameTime = 0.3f;
                        spriteList.Add(Yai);
                        Yai.velocity = new Vector2(80, 0);

                        Sprite Thai = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), Game1.SwedenAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        Thai.scale = 4f;
                        Thai.AddFrame(new Rectangle(50, 0, 25, 25));
                        Thai.AddFrame(new Rectangle(75, 0, 25, 25));
                        Thai.AddFrame(new Rectangle(100, 0, 25, 25));
                        Thai.frameTime = 0.3f;
                        spriteList.Add(Thai);
                    }
                    else
                    {
                        // Loss order: Wailose is 0, Yailose 1, Thailose 2, Skusailose 3 and
                        // Skailose 4. Update uses 0 to 3 by index, and Draw redraws 3 and 4 above
                        // the late blood. Yailose and Thailose start at -9 and -41, the base
                        // offsets that Update shifts by boneCounter.
                        Sprite Wailose = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 240), Game1.SwedenAssets, new Rectangle(0, 75, 25, 25), Vector2.Zero);
                        Wailose.scale = 4f;
                        Wailose.frameTime = 0.3f;
                        spriteList.Add(Wailose);

                        Sprite Yailose = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-9, 300), Game1.SwedenAssets, new Rectangle(100, 50, 25, 25), Vector2.Zero);
                        Yailose.scale = 4f;
                        spriteList.Add(Yailose);

                        Sprite Thailose = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-41, 300), Game1.SwedenAssets, new Rectangle(125, 50, 25, 25), Vector2.Zero);
                        Thailose.scale = 4f;
                        spriteList.Add(Thailose);

                        Sprite Skusailose = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), Game1.SwedenAssets, new Rectangle(50, 50, 25, 25), Vector2.Zero);
                        Skusailose.scale = 4f;
                        spriteList.Add(Skusailose);

                        Sprite Skailose = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), Game1.SwedenAssets, new Rectangle(50, 100, 25, 25), Vector2.Zero);
                        Skailose.scale = 4f;
                        spriteList.Add(Skailose);
                    }
                    break;

                // Canada win: seven sprites, each cycling eight frames at 0.3 s. One sits at -25,
                // three to the left at -96, -196 and -296, and three to the right at 50, 150 and
                // 250, all 300 below center.
                case 4:
                    if (win)
                    {
                        //canada gooses
                        Sprite zero = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), Game1.CanadaAssets, new Rectangle(25, 50, 25, 25), Vector2.Zero);
                        zero.scale = 4f;
                        //swim
                        zero.AddFrame(new Rectangle(50, 50, 25, 25));
                        zero.AddFrame(new Rectangle(75, 50, 25, 25));
                        zero.AddFrame(new Rectangle(100, 50, 25, 25));
                        zero.AddFrame(new Rectangle(125, 50, 25, 25));
                        zero.AddFrame(new Rectangle(0, 75, 25, 25));
                        zero.AddFrame(new Rectangle(25, 75, 25, 25));
                        zero.AddFrame(new Rectangle(50, 75, 25, 25));

                        zero.frameTime = 0.3f;
                        spriteList.Add(zero);

                        Sprite first = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-96, 300), Game1.CanadaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        first.scale = 4f;
                        first.AddFrame(new Rectangle(50, 0, 25, 25));
                        first.AddFrame(new Rectangle(75, 0, 25, 25));
                        first.AddFrame(new Rectangle(100, 0, 25, 25));
                        first.AddFrame(new Rectangle(125, 0, 25, 25));
                        first.AddFrame(new Rectangle(0, 25, 25, 25));
                        first.AddFrame(new Rectangle(25, 25, 25, 25));
                        first.AddFrame(new Rectangle(50, 25, 25, 25));
                        first.frameTime = 0.3f;
                        spriteList.Add(first);

                        Sprite sec = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-196, 300), Game1.CanadaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        sec.scale = 4f;
                        sec.AddFrame(new Rectangle(50, 0, 25, 25));
                        sec.AddFrame(new Rectangle(75, 0, 25, 25));
                        sec.AddFrame(new Rectangle(100, 0, 25, 25));
                        sec.AddFrame(new Rectangle(125, 0, 25, 25));
                        sec.AddFrame(new Rectangle(0, 25, 25, 25));
                        sec.AddFrame(new Rectangle(25, 25, 25, 25));
                        sec.AddFrame(new Rectangle(50, 25, 25, 25));
                        sec.frameTime = 0.3f;
                        spriteList.Add(sec);

                        Sprite third = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-296, 300), Game1.CanadaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        third.scale = 4f;
                        third.AddFrame(new Rectangle(50, 0, 25, 25));
                        third.AddFrame(new Rectangle(75, 0, 25, 25));
                        third.AddFrame(new Rectangle(100, 0, 25, 25));
                        third.AddFrame(new Rectangle(125, 0, 25, 25));
                        third.AddFrame(new Rectangle(0, 25, 25, 25));
                        third.AddFrame(new Rectangle(25, 25, 25, 25));
                        third.AddFrame(new Rectangle(50, 25, 25, 25));
                        third.frameTime = 0.3f;
                        spriteList.Add(third);

                        Sprite four = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(50, 300), Game1.CanadaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        four.scale = 4f;
                        four.AddFrame(new Rectangle(50, 0, 25, 25));
                        four.AddFrame(new Rectangle(75, 0, 25, 25));
                        four.AddFrame(new Rectangle(100, 0, 25, 25));
                        four.AddFrame(new Rectangle(125, 0, 25, 25));
                        four.AddFrame(new Rectangle(0, 25, 25, 25));
                        four.AddFrame(new Rectangle(25, 25, 25, 25));
                        four.AddFrame(new Rectangle(50, 25, 25, 25));
                        four.frameTime = 0.3f;
                        spriteList.Add(four);

                        Sprite five = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(150, 300), Game1.CanadaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        five.scale = 4f;
                        five.AddFrame(new Rectangle(50, 0, 25, 25));
                        five.AddFrame(new Rectangle(75, 0, 25, 25));
                        five.AddFrame(new Rectangle(100, 0, 25, 25));
                        five.AddFrame(new Rectangle(125, 0, 25, 25));
                        five.AddFrame(new Rectangle(0, 25, 25, 25));
                        five.AddFrame(new Rectangle(25, 25, 25, 25));
                        five.AddFrame(new Rectangle(50, 25, 25, 25));
                        five.frameTime = 0.3f;
                        spriteList.Add(five);

                        Sprite six = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(250, 300), Game1.CanadaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        six.scale = 4f;
                        six.AddFrame(new Rectangle(50, 0, 25, 25));
                        six.AddFrame(new Rectangle(75, 0, 25, 25));
                        six.AddFrame(new Rectangle(100, 0, 25, 25));
                        six.AddFrame(new Rectangle(125, 0, 25, 25));
                        six.AddFrame(new Rectangle(0, 25, 25, 25));
                        six.AddFrame(new Rectangle(25, 25, 25, 25));
                        six.AddFrame(new Rectangle(50, 25, 25, 25));
                        six.frameTime = 0.3f;
                        spriteList.Add(six);
                    }
                    else
                    {
                        // Canada loss: the engine sound is not looped, so Update restarts it each
                        // time it stops. It starts at pitch -1, the lowest pitch
                        // SoundEffectInstance accepts.
                        engineSound = Game1.engine.CreateInstance();
                        engineSound.IsLooped = false;
                        engineSound.Volume = 0.1f * MenuManager.sfxVolume;
                        engineSound.Pitch = -1f;

                        // Loss order: wAil is 0 and Eskimo 1. Eskimo uses a 50 by 50 frame, 200
                        // pixels on screen. Update changes both by index.
                        Sprite wAil = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(0, 306), Game1.CanadaAssets, new Rectangle(0, 150, 25, 25), Vector2.Zero);
                        wAil.scale = 4f;
                        wAil.frameTime = 0.3f;
                        spriteList.Add(wAil);

                        Sprite Eskimo = new Sprite(Camera.position+Camera.ScreenCenter+new Vector2(-200, 290), Game1.CanadaAssets, new Rectangle(0, 100, 50, 50), Vector2.Zero);
                        Eskimo.scale = 4f;
                        Eskimo.frameTime = 0.3f;
                        spriteList.Add(Eskimo);

                        //text bubble 
                        TextBubble t = new TextBubble(new Vector2(-240, 160), "Sorry!", TextBubble.TextType.plain, false, true);
                        t.color = Color.Azure;
                        t.backgroundSprite = new Sprite(t.origin - t.centeringVector, Game1.Assets, new Rectangle(0, 400, 62, 11), Vector2.Zero);
                        t.backgroundSprite.scale = 4f;
                        t.backgroundSprite.RelativeCenter = new Vector2(0, 0);
                        t.pointer = true;
                        t.showContinuer = false;
                        t.pointerLocation = TextBubble.PointerLocation.manual;
                        t.manualPointer = new Vector2(110, 41);
                        dialogue.Add(t);
                    }
                    break;

                // North Korea: the backdrop is kept in NKbg. Draw paints it on top of two direct
                // draws of the same texture.
                case 5:
                    NKbg = new Sprite(Camera.position, Game1.NorthKoreaScreen, new Rectangle(0, 0, 256, 192), Vector2.Zero);
                    NKbg.relativeCenter = new Vector2(0, 0);
                    NKbg.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(512, 384);
                    NKbg.scale = 4f;
                    //win
                    if (win)
                    {
                        // Win: 18 sprites in a row at y 240, x from -450 to 400 in steps of 50, so
                        // each 100-pixel sprite overlaps its neighbour by half. All share one long
                        // frame list played at 0.1 s per frame.
                        for (int i = 0; i < 18; i++)
                        {
                            Sprite Kid = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-450 + i * 50, 240), Game1.NorthKoreaAssets, new Rectangle(0, 150, 25, 25), Vector2.Zero);
                            Kid.scale = 4f;
                            Kid.AddFrame(new Rectangle(25, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 150, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(125, 175, 25, 25));
                            Kid.AddFrame(new Rectangle(0, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(25, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(50, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(75, 200, 25, 25));
                            Kid.AddFrame(new Rectangle(100, 200, 25, 25));
                            Kid.frameTime = 0.1f;
                            spriteList.Add(Kid);
                        }
                        Sprite blonde = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), Game1.NorthKoreaAssets, new Rectangle(0, 75, 25, 25), Vector2.Zero);
                        blonde.scale = 4f;
                        blonde.AddFrame(new Rectangle(25, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 75, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(125, 100, 25, 25));
                        blonde.AddFrame(new Rectangle(0, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(25, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(50, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(75, 125, 25, 25));
                        blonde.AddFrame(new Rectangle(100, 125, 25, 25));
                        blonde.frameTime = 0.1f;
                        spriteList.Add(blonde);
                    }
                    else
                    {
                        NKLossMode = true;

                        Sprite rive = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, -340), Game1.NorthKoreaAssets, new Rectangle(100, 50, 25, 17), Vector2.Zero);
                        rive.scale = 4f;
                        rive.AddFrame(new Rectangle(125, 50, 25, 17));
                        rive.frameTime = 0.3f;
                        spriteList.Add(rive);

                        Sprite crane = new Sprite(Camera.position+Camera.ScreenCenter+new Vector2(50, -340), Game1.NorthKoreaAssets, new Rectangle(25, 25, 25, 17), Vector2.Zero);
                        crane.scale = 4f;
                        spriteList.Add(crane);

                        Sprite crane2 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(125, -340), Game1.NorthKoreaAssets, new Rectangle(25, 25, 25, 17), Vector2.Zero);
                        crane2.scale = 4f;
                        spriteList.Add(crane2);

                        Sprite crane3 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(200, -340), Game1.NorthKoreaAssets, new Rectangle(25, 25, 25, 17), Vector2.Zero);
                        crane3.scale = 4f;
                        spriteList.Add(crane3);

                        Sprite crane4 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-100, -340), Game1.NorthKoreaAssets, new Rectangle(25, 25, 25, 17), Vector2.Zero);
                        crane4.scale = 4f;
                        spriteList.Add(crane4);

                        Sprite crane5 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-175, -340), Game1.NorthKoreaAssets, new Rectangle(25, 25, 25, 17), Vector2.Zero);
                        crane5.scale = 4f;
                        spriteList.Add(crane5);

                        Sprite crane6 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-250, -340), Game1.NorthKoreaAssets, new Rectangle(25, 25, 25, 17), Vector2.Zero);
                        crane6.scale = 4f;
                        spriteList.Add(crane6);

                        Sprite Crane = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-300, 270), Game1.NorthKoreaAssets2, new Rectangle(0, 0, 75, 50), Vector2.Zero);
                        Crane.scale = 4f;
                        spriteList.Add(Crane);

                        Sprite oil = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(300, 300), Game1.NorthKoreaAssets, new Rectangle(50, 250, 25, 25), Vector2.Zero);
                        oil.scale = 4f;
                        spriteList.Add(oil);

                        // crane7 and ballOil go into spriteList2, at indices 0 and 1. Both run at
                        // 0.05 s per frame. Update advances ballOil only during phase 1 (0.2 s)
                        // and crane7 only during phase 2 (0.4 s), and Draw shows each one only in
                        // its phase.
                        Sprite crane7 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(300, 300), Game1.NorthKoreaAssets, new Rectangle(0, 225, 25, 25), Vector2.Zero);
                        crane7.scale = 4f;
                        crane7.AddFrame(new Rectangle(25, 225, 25, 25));
                        crane7.AddFrame(new Rectangle(50, 225, 25, 25));
                        crane7.AddFrame(new Rectangle(75, 225, 25, 25));
                        crane7.AddFrame(new Rectangle(100, 225, 25, 25));
                        crane7.AddFrame(new Rectangle(125, 225, 25, 25));
                        crane7.AddFrame(new Rectangle(0, 250, 25, 25));
                        crane7.AddFrame(new Rectangle(25, 250, 25, 25));
                        crane7.AddFrame(new Rectangle(100, 250, 25, 25));
                        //bend
                        crane7.AddFrame(new Rectangle(100, 250, 25, 25));
                        crane7.AddFrame(new Rectangle(100, 250, 25, 25));
                        //kapow!
                        crane7.frameTime = 0.05f;
                        spriteList2.Add(crane7);

                        Sprite ballOil = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-100, 270), Game1.NorthKoreaAssets, new Rectangle(0, 225, 25, 25), Vector2.Zero);
                        ballOil.scale = 4f;
                        ballOil.AddFrame(new Rectangle(25, 275, 25, 25));
                        ballOil.AddFrame(new Rectangle(50, 275, 25, 25));
                        ballOil.AddFrame(new Rectangle(75, 275, 25, 25));
                        ballOil.AddFrame(new Rectangle(100, 275, 25, 25));
                        ballOil.AddFrame(new Rectangle(125, 275, 25, 25));
                        ballOil.AddFrame(new Rectangle(0, 300, 25, 25));
                        ballOil.AddFrame(new Rectangle(25, 300, 25, 25));                        
                        ballOil.frameTime = 0.05f;
                        spriteList2.Add(ballOil);
                    }
                    break;

                // Czechia: all four layers share one start, 512 left of and 384 + 432 = 816 above
                // center. Their 1200-pixel height therefore ends exactly 384 below center, the
                // bottom of the scene. The win leaves them there.
                case 6:
                    cz1 = new Sprite(Camera.position, Game1.CzechiaScreen1, new Rectangle(0, 0, 256, 300), Vector2.Zero);
                    cz1.relativeCenter = new Vector2(0, 0);
                    cz1.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(512, 384) + new Vector2(0, -432);
                    cz1.scale = 4f;

                    cz2 = new Sprite(Camera.position, Game1.CzechiaScreen2, new Rectangle(0, 0, 256, 300), Vector2.Zero);
                    cz2.relativeCenter = new Vector2(0, 0);
                    cz2.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(512, 384) + new Vector2(0, -432);
                    cz2.scale = 4f;

                    cz3 = new Sprite(Camera.position, Game1.CzechiaScreen3, new Rectangle(0, 0, 256, 300), Vector2.Zero);
                    cz3.relativeCenter = new Vector2(0, 0);
                    cz3.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(512, 384) + new Vector2(0, -432);
                    cz3.scale = 4f;

                    cz4 = new Sprite(Camera.position, Game1.CzechiaScreen4, new Rectangle(0, 0, 256, 300), Vector2.Zero);
                    cz4.relativeCenter = new Vector2(0, 0);
                    cz4.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(512, 384) + new Vector2(0, -432);
                    cz4.scale = 4f;

                    // The win mirrors the Sweden win. Two wide sprites move apart at 80 px/s and
                    // are bounced at the same limits in Update, with a slower two-frame
                    // centerpiece between them.
                    if (win)
                    {
                        Sprite gooses1 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(0, 200), Game1.CzechiaAssets, new Rectangle(0, 25, 75, 25), Vector2.Zero);
                        gooses1.scale = 4f;
                        gooses1.AddFrame(new Rectangle(75, 25, 75, 25));
                        gooses1.frameTime = 0.3f;
                        spriteList.Add(gooses1);
                        gooses1.velocity = new Vector2(-80, 0);

                        Sprite gooses2 = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(0, 260), Game1.CzechiaAssets, new Rectangle(0, 25, 75, 25), Vector2.Zero);
                        gooses2.scale = 4f;
                        gooses2.AddFrame(new Rectangle(75, 25, 75, 25));
                        gooses2.effects = SpriteEffects.FlipHorizontally;
                        gooses2.frameTime = 0.3f;
                        spriteList.Add(gooses2);
                        gooses2.velocity = new Vector2(80, 0);

                        Sprite Volta = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), Game1.CzechiaAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        Volta.scale = 4f;
                        Volta.AddFrame(new Rectangle(50, 0, 25, 25));
                        Volta.frameTime = 1.3f;
                        spriteList.Add(Volta);
                    }
                    else
                    {
                        // The loss lowers each layer by its own offset, so the layers start
                        // displaced by different amounts. Phase 1 raises them at rates that bring
                        // all four back at the same moment.
                        layerOffset4 = 240f;
                        layerOffset3 = 280f;
                        layerOffset2 = 320f;
                        layerOffset1 = 432f;

                        cz1.worldLocation += new Vector2(0, layerOffset1);
                        cz2.worldLocation += new Vector2(0, layerOffset2);
                        cz3.worldLocation += new Vector2(0, layerOffset3);
                        cz4.worldLocation += new Vector2(0, layerOffset4);

                        // The victim is created away from the scene and then has its body moved to
                        // 290 below center.
                        HockeyMan czJizz = new HockeyMan(new Vector2(1100, 300), Game1.NormalTeal, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, 67, HockeyMan.Team.away, true, true);
                        victims.Add(czJizz);
                        czJizz.body.Position = ConvertUnits.ToSimUnits(Camera.position + Camera.ScreenCenter + new Vector2(0, 290));
                        // The display location is copied from the body minus bodyOffset, so the
                        // victim is drawn where its body is even before its first Update, which
                        // only runs from phase 3.
                        czJizz.worldLocation = ConvertUnits.ToDisplayUnits(czJizz.body.Position) - czJizz.bodyOffset;
                        czJizz.startingPosition = GameManager.FaceOffPositionsRight1[0];
                        czJizz.setPlayerSize(HockeyMan.CharacterSize.Normal, 6);
                        czJizz.ringOverride = 2;


                        // aaa is spriteList[0]. It starts fully transparent (tint times 0), 200
                        // above center. Update fades it in, then drops it toward the victim.
                        Sprite aaa = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-12, -200), Game1.CzechiaAssets, new Rectangle(0, 50, 25, 25), Vector2.Zero);
                        aaa.scale = 4f;
                        aaa.AddFrame(new Rectangle(25, 50, 25, 25));
                        aaa.frameTime = 0.08f;
                        aaa.currentFrame = 0;
                        aaa.tintColor = Color.Azure * 0;
                        spriteList.Add(aaa);
                    }
                    break;

                // Germany win: seven sprites in a row at y 240, from -265 to 215 in steps of 80.
                // Each has twelve frames played at 0.3 s.
                case 7:
                    if (win)
                    {
                        Sprite doc = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-25, 240), Game1.GermanyAssets, new Rectangle(25, 50, 25, 25), Vector2.Zero);
                        doc.scale = 4f;
                        doc.AddFrame(new Rectangle(50, 50, 25, 25));
                        doc.AddFrame(new Rectangle(75, 50, 25, 25));
                        doc.AddFrame(new Rectangle(100, 50, 25, 25));
                        doc.AddFrame(new Rectangle(125, 50, 25, 25));
                        doc.AddFrame(new Rectangle(0, 75, 25, 25));
                        doc.AddFrame(new Rectangle(25, 75, 25, 25));
                        doc.AddFrame(new Rectangle(50, 75, 25, 25));
                        doc.AddFrame(new Rectangle(75, 75, 25, 25));
                        doc.AddFrame(new Rectangle(100, 75, 25, 25));
                        doc.AddFrame(new Rectangle(125, 75, 25, 25));
                        doc.AddFrame(new Rectangle(0, 100, 25, 25));
                        doc.frameTime = 0.3f;
                        spriteList.Add(doc);

                        Sprite playa = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(55, 240), Game1.GermanyAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        playa.scale = 4f;
                        playa.AddFrame(new Rectangle(50, 0, 25, 25));
                        playa.AddFrame(new Rectangle(75, 0, 25, 25));
                        playa.AddFrame(new Rectangle(100, 0, 25, 25));
                        playa.AddFrame(new Rectangle(125, 0, 25, 25));
                        playa.AddFrame(new Rectangle(0, 25, 25, 25));
                        playa.AddFrame(new Rectangle(25, 25, 25, 25));
                        playa.AddFrame(new Rectangle(50, 25, 25, 25));
                        playa.AddFrame(new Rectangle(75, 25, 25, 25));
                        playa.AddFrame(new Rectangle(100, 25, 25, 25));
                        playa.AddFrame(new Rectangle(125, 25, 25, 25));
                        playa.AddFrame(new Rectangle(0, 50, 25, 25));
                        playa.frameTime = 0.3f;
                        spriteList.Add(playa);

                        Sprite band = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(135, 240), Game1.GermanyAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        band.scale = 4f;
                        band.AddFrame(new Rectangle(50, 0, 25, 25));
                        band.AddFrame(new Rectangle(75, 0, 25, 25));
                        band.AddFrame(new Rectangle(100, 0, 25, 25));
                        band.AddFrame(new Rectangle(125, 0, 25, 25));
                        band.AddFrame(new Rectangle(0, 25, 25, 25));
                        band.AddFrame(new Rectangle(25, 25, 25, 25));
                        band.AddFrame(new Rectangle(50, 25, 25, 25));
                        band.AddFrame(new Rectangle(75, 25, 25, 25));
                        band.AddFrame(new Rectangle(100, 25, 25, 25));
                        band.AddFrame(new Rectangle(125, 25, 25, 25));
                        band.AddFrame(new Rectangle(0, 50, 25, 25));
                        band.frameTime = 0.3f;
                        spriteList.Add(band);

                        Sprite bd = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(215, 240), Game1.GermanyAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        bd.scale = 4f;
                        bd.AddFrame(new Rectangle(50, 0, 25, 25));
                        bd.AddFrame(new Rectangle(75, 0, 25, 25));
                        bd.AddFrame(new Rectangle(100, 0, 25, 25));
                        bd.AddFrame(new Rectangle(125, 0, 25, 25));
                        bd.AddFrame(new Rectangle(0, 25, 25, 25));
                        bd.AddFrame(new Rectangle(25, 25, 25, 25));
                        bd.AddFrame(new Rectangle(50, 25, 25, 25));
                        bd.AddFrame(new Rectangle(75, 25, 25, 25));
                        bd.AddFrame(new Rectangle(100, 25, 25, 25));
                        bd.AddFrame(new Rectangle(125, 25, 25, 25));
                        bd.AddFrame(new Rectangle(0, 50, 25, 25));
                        bd.frameTime = 0.3f;
                        spriteList.Add(bd);

                        Sprite skus = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-105, 240), Game1.GermanyAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        skus.scale = 4f;
                        skus.AddFrame(new Rectangle(50, 0, 25, 25));
                        skus.AddFrame(new Rectangle(75, 0, 25, 25));
                        skus.AddFrame(new Rectangle(100, 0, 25, 25));
                        skus.AddFrame(new Rectangle(125, 0, 25, 25));
                        skus.AddFrame(new Rectangle(0, 25, 25, 25));
                        skus.AddFrame(new Rectangle(25, 25, 25, 25));
                        skus.AddFrame(new Rectangle(50, 25, 25, 25));
                        skus.AddFrame(new Rectangle(75, 25, 25, 25));
                        skus.AddFrame(new Rectangle(100, 25, 25, 25));
                        skus.AddFrame(new Rectangle(125, 25, 25, 25));
                        skus.AddFrame(new Rectangle(0, 50, 25, 25));
                        skus.frameTime = 0.3f;
                        spriteList.Add(skus);

                        Sprite bek = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-185, 240), Game1.GermanyAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        bek.scale = 4f;
                        bek.AddFrame(new Rectangle(50, 0, 25, 25));
                        bek.AddFrame(new Rectangle(75, 0, 25, 25));
                        bek.AddFrame(new Rectangle(100, 0, 25, 25));
                        bek.AddFrame(new Rectangle(125, 0, 25, 25));
                        bek.AddFrame(new Rectangle(0, 25, 25, 25));
                        bek.AddFrame(new Rectangle(25, 25, 25, 25));
                        bek.AddFrame(new Rectangle(50, 25, 25, 25));
                        bek.AddFrame(new Rectangle(75, 25, 25, 25));
                        bek.AddFrame(new Rectangle(100, 25, 25, 25));
                        bek.AddFrame(new Rectangle(125, 25, 25, 25));
                        bek.AddFrame(new Rectangle(0, 50, 25, 25));
                        bek.frameTime = 0.3f;
                        spriteList.Add(bek);

                        Sprite sven = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-265, 240), Game1.GermanyAssets, new Rectangle(25, 0, 25, 25), Vector2.Zero);
                        sven.scale = 4f;
                        sven.AddFrame(new Rectangle(50, 0, 25, 25));
                        sven.AddFrame(new Rectangle(75, 0, 25, 25));
                        sven.AddFrame(new Rectangle(100, 0, 25, 25));
                        sven.AddFrame(new Rectangle(125, 0, 25, 25));
                        sven.AddFrame(new Rectangle(0, 25, 25, 25));
                        sven.AddFrame(new Rectangle(25, 25, 25, 25));
                        sven.AddFrame(new Rectangle(50, 25, 25, 25));
                        sven.AddFrame(new Rectangle(75, 25, 25, 25));
                        sven.AddFrame(new Rectangle(100, 25, 25, 25));
                        sven.AddFrame(new Rectangle(125, 25, 25, 25));
                        sven.AddFrame(new Rectangle(0, 50, 25, 25));
                        sven.frameTime = 0.3f;
                        spriteList.Add(sven);
                    }
                    else
                    {
                        // The Germany loss sets up the same non-looping, low-pitch engine sound as
                        // the Canada loss.
                        engineSound = Game1.engine.CreateInstance();
                        engineSound.IsLooped = false;
                        engineSound.Volume = 0.1f * MenuManager.sfxVolume;
                        engineSound.Pitch = -1f;

                        // Loss order: comeBack is 0, coach 1, shout 2 and KRangler 3 in
                        // spriteList, and KRinggo sits alone in spriteList2. Update adds a second
                        // frame to 1 and 3 in phase 0 and later removes it with RemoveAt(1). That
                        // works only because each of them has exactly one frame from construction.
                        Sprite comeBack = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(150, 248), Game1.GermanyAssets, new Rectangle(100, 175, 25, 25), Vector2.Zero);
                        comeBack.scale = 4f;
                        spriteList.Add(comeBack);

                        Sprite coach = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(34, 300), Game1.GermanyAssets, new Rectangle(50, 150, 25, 25), Vector2.Zero);
                        coach.scale = 4f;
                        spriteList.Add(coach);

                        Sprite shout = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(22, 232), Game1.GermanyAssets, new Rectangle(0, 175, 25, 25), Vector2.Zero);
                        shout.scale = 4f;
                        shout.AddFrame(new Rectangle(25, 175, 25, 25));
                        shout.frameTime = 0.21f;
                        spriteList.Add(shout);

                        Sprite KRangler = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-75, 240), Game1.GermanyAssets, new Rectangle(0, 125, 50, 50), Vector2.Zero);
                        KRangler.scale = 4f;
                        KRangler.frameTime = 0.1f;
                        spriteList.Add(KRangler);

                        Sprite KRinggo = new Sprite(Camera.position + Camera.ScreenCenter + new Vector2(-110, 257), Game1.GermanyAssets, new Rectangle(50, 100, 25, 25), Vector2.Zero);
                        KRinggo.scale = 4f;
                        KRinggo.frameTime = 0.1f;
                        spriteList2.Add(KRinggo);
                    }                    
                    break;
            }
        }

        /// <summary>
        /// Per-frame driver. The shared timers, particles and fades run first, then the fade-out
        /// check and the one-time confetti, and finally the team branch. Each branch calls Update
        /// on its own sprites, so sprites advance only where and when the branch chooses. Several
        /// scripts use this to freeze sprites until a delay has passed.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            // Every timer uses game time multiplied by GameManager.timeScale, so slowing the game
            // slows this script as well.
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            celebrationTimer += dt; //also used for skreeterz
            delayStartTimer += dt;

            // ParticleManager is updated for every team, which moves the confetti and any
            // particles added through it.
            ParticleManager.Update(gameTime);

            fader -= dt * 0.4f;

            //end game
            if (fadeOut)
            {
                // At 0.4 per second fadeOutFader reaches 2 after 5 s, and at that point cleanUp
                // runs and the menu returns to MainMenu.
                fadeOutFader += dt * 0.4f;
                if (fadeOutFader >= 2f)
                {
                    cleanUp();
                    MenuManager.menuState = MenuManager.MenuState.MainMenu;
                }
                // The music volume is the normal mix level minus a quarter of fadeOutFader,
                // clamped to 0..1. With a mix level of 1 it falls to 0.5 as fadeOutFader reaches
                // 2. cleanUp then restores victory to the full mix level.
                if(win) MusicManager.victory.Volume = MathHelper.Clamp(1f * MusicManager.globalVolume * MusicManager.optionsMusicVolume - fadeOutFader * 0.25f, 0, 1);
                else MusicManager.doom.Volume = MathHelper.Clamp(1f * MusicManager.globalVolume * MusicManager.optionsMusicVolume - fadeOutFader * 0.25f, 0, 1);
            }

            //general confetti handling
            if (!confetti && delayStartTimer >= 3f)
            {
                // On a win, two bursts of 200 come from each bottom corner, 600 left or right and
                // 600 below center. The boolean argument differs between the two sides.
                if (win)
                {
                    ParticleManager.addConfetti2(Camera.Position + Camera.ScreenCenter + new Vector2(-600, 600), 200, true);
                    ParticleManager.addConfetti2(Camera.Position + Camera.ScreenCenter + new Vector2(-600, 600), 200, true);
                    ParticleManager.addConfetti2(Camera.Position + Camera.ScreenCenter + new Vector2(600, 600), 200, false);
                    ParticleManager.addConfetti2(Camera.Position + Camera.ScreenCenter + new Vector2(600, 600), 200, false);

                    StoryManager.introTrack.Stop(); //don't loop on the win/loss screen
                }
                // Set for both outcomes so the 3-second check above runs its body only once.
                confetti = true;
            }

            switch (teamID)
            {
                case 0:
                    //finland

                    if (win)
                    {
                        // The trophy, winner text and logo are repositioned every frame around the
                        // current camera. winnerTextSprite is advanced until it reaches frame 3
                        // and then left there. Draw shows the trophy, flags and logo only from
                        // that frame on, so frame 3 marks the end of the reveal. Every win branch
                        // repeats this pattern.
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -100);
                        TeamManager.teamList[0].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[0].flagSprite.Update(gameTime);
                        TeamManager.teamList[0].flagSprite2.Update(gameTime);
                        TeamManager.teamList[0].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -260);
                        TeamManager.teamList[0].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -40);
                        if(TeamManager.teamList[0].winnerTextSprite.currentFrame != 3) TeamManager.teamList[0].winnerTextSprite.Update(gameTime);

                        // From 6 s the screen can be skipped. The achievement call and StoreStats
                        // then repeat on every frame.
                        if (delayStartTimer >= 6f)
                        {
                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_FINLAND");
                            Steamworks.SteamUserStats.StoreStats();
                        }

                            foreach (Sprite s in spriteList)
                            {
                                s.Update(gameTime);
                            }
                    }
                    else
                    {
                        // Loss: the four sprites animate freely, then each insect is updated and
                        // jittered.
                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                        foreach (Sprite s in skeeters)
                        {
                            //squirm skreeters
                            s.Update(gameTime);
                            // A per-frame jitter of -0.8, 0 or 0.8 on each axis, on top of the
                            // movement that s.Update applies.
                            s.worldLocation = s.worldLocation=s.worldLocation + new Vector2(rand.Next(-1, 2), rand.Next(-1, 2))*0.8f;
                           
                            // When an insect's frame clock reaches 0.9, it picks a new velocity of
                            // -25 to 25 on each axis in steps of 5, and its clock is reset to zero
                            // by hand.
                            if (s.timeForCurrentFrame >= 0.9)
                            {
                                s.velocity = new Vector2(rand.Next(-5, 6), rand.Next(-5, 6))*5f;
                                s.timeForCurrentFrame = 0f;

                                foreach (Sprite human in spriteList)
                                {
                                    // Any sprite within 25 pixels of the insect gets a
                                    // two-particle leak through ParticleManager, not through this
                                    // class's no-fade list. The direction is x -20 to 20 and y -2
                                    // to 20, scaled by 0.3, so it is mostly downward.
                                    if (Vector2.Distance(human.worldLocation, s.worldLocation) <= 25)
                                    {
                                        //global scaling takes care of the skreeter blood amounts
                                        ParticleManager.addBloodLeak(s.worldLocation, new Vector2(rand.Next(-20, 21), rand.Next(-2, 21))*(0.3f), 2, Vector2.Zero);
                                    }
                                }
                            }
                        }
                        // Finland's line shows from 4.5 s and is cleared at 7 s, and the screen
                        // becomes skippable at 7.5 s.
                        if (dialogue.Count > 0 && delayStartTimer >= 4.5f) dialogue[0].Update(gameTime);
                        if (delayStartTimer >= 7f) dialogue.Clear();
                        if (delayStartTimer >= 7.5f)
                        {
                            skippable = true;
                        }
                        // Random-walk pitch: each frame adds between -0.08 and +0.11, then clamps
                        // to ±0.5. The step averages +0.015, so the pitch drifts toward the upper
                        // limit and wobbles near it.
                        skeeterSound.Pitch = MathHelper.Clamp(skeeterSound.Pitch + rand.Next(-8, 12)/100f, -0.5f, 0.5f);
                    }
                    break;

                case 1:
                    //russia

                    if (win)
                    {
                        // Same reveal pattern as Finland, using Russia's positions: the trophy
                        // sits 60 above center and the logo 150 below.
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -60);
                        TeamManager.teamList[1].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[1].flagSprite.Update(gameTime);
                        TeamManager.teamList[1].flagSprite2.Update(gameTime);
                        TeamManager.teamList[1].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, 30);
                        TeamManager.teamList[1].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 150);
                        if(TeamManager.teamList[1].winnerTextSprite.currentFrame != 3) TeamManager.teamList[1].winnerTextSprite.Update(gameTime);

                        if (delayStartTimer >= 6f)
                        {
                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_RUSSIA");
                            Steamworks.SteamUserStats.StoreStats();
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    else
                    {
                        // Camera.update is called only in this branch of the screen, alongside the
                        // shakes that the kicks trigger.
                        Camera.update(gameTime);
                        kickTimer += dt;

                        // Every 0.3 s once 4 s have passed, each list is scanned for a sprite on
                        // frame 0 whose point 30 pixels below its location is within 50 pixels of
                        // the victim's body. The first match knocks the victim away along the line
                        // from that point to the body and shakes the camera. break ends the scan,
                        // so each list lands at most one kick per check.
                        if (kickTimer >= 0.3f && delayStartTimer >= 4f)
                        {
                            kickTimer = 0f;

                            foreach (Sprite s in spriteList)
                            {
                                //did we just kick him?
                                if (Vector2.Distance(s.worldLocation + new Vector2(0, 30), ConvertUnits.ToDisplayUnits(victims[0].body.Position)) <= 50f && s.currentFrame == 0)
                                {
                                    victims[0].fall(true, (ConvertUnits.ToDisplayUnits(victims[0].body.Position) - (s.worldLocation + new Vector2(0, 30))), true, HockeyMan.CharacterSize.Fat);
                                    Camera.shakeCamera();
                                    break;
                                }
                            }

                            foreach (Sprite s in spriteList2)
                            {
                                //did we just kick him?
                                if (Vector2.Distance(s.worldLocation + new Vector2(0, 30), ConvertUnits.ToDisplayUnits(victims[0].body.Position)) <= 50f && s.currentFrame == 0)
                                {
                                    victims[0].fall(true, (ConvertUnits.ToDisplayUnits(victims[0].body.Position) - (s.worldLocation + new Vector2(0, 30))), true, HockeyMan.CharacterSize.Fat);
                                    Camera.shakeCamera();
                                    break;
                                }
                            }
                        }
                        else if (kickTimer >= 0.3f) kickTimer = 0f;

                        // Sprites stay frozen on their starting frame 1 until 4 s, so none can
                        // pass the frame-0 kick test early.
                        if (delayStartTimer >= 4f)
                        {
                            foreach (Sprite s in spriteList)
                            {
                                s.Update(gameTime);
                            }
                        }

                        if (delayStartTimer >= 4f)
                        {
                            foreach (Sprite s in spriteList2)
                            {
                                s.Update(gameTime);
                            }
                        }

                        // Victims update every frame. After 4 s, any state other than stunned or
                        // fallen is forced back to injured on each frame.
                        foreach (HockeyMan h in victims)
                        {
                            h.Update(gameTime);
                            if (delayStartTimer >= 4f) if (h.state != HockeyMan.CharacterState.stunned && h.state != HockeyMan.CharacterState.fallen)
                                {
                                    h.state = HockeyMan.CharacterState.injured;
                                }
                        }
                        // The Russia loss can be skipped from 7.5 s.
                        if (delayStartTimer >= 7.5f)
                        {
                            skippable = true;
                        }

                        // The physics step uses the same scaled time, capped at 1/30 s. A 0.1 s
                        // hitch therefore advances storyWorld by only 0.033 s, so one long frame
                        // cannot become one large step.
                        Game1.storyWorld.Step(Math.Min(((float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale), (1f / 30f)));
                    }
                    break;

                case 2:
                    //USA
                    if (win)
                    {
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 260);
                        TeamManager.teamList[2].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[2].flagSprite.Update(gameTime);
                        TeamManager.teamList[2].flagSprite2.Update(gameTime);
                        TeamManager.teamList[2].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -320);
                        TeamManager.teamList[2].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 320);
                        if(TeamManager.teamList[2].winnerTextSprite.currentFrame != 3) TeamManager.teamList[2].winnerTextSprite.Update(gameTime);

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                        // USA win: the doctor's line appears at 3 s. Skipping and the achievement
                        // come at 8 s, later than for the other wins.
                        if (dialogue.Count > 0 && delayStartTimer >= 3f) dialogue[0].Update(gameTime);
                        if (delayStartTimer >= 8f)
                        {
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_USA");
                            Steamworks.SteamUserStats.StoreStats();
                            skippable = true;
                        }
                    }
                    else
                    {
                        //lonely - USA special mechanics
                        updateBlood(gameTime);

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                        if (dialogue.Count > 0 && delayStartTimer >= 3f) dialogue[0].Update(gameTime);
                        // phaseTimer starts at once, with no startup delay, so the loss runs 7 + 1
                        // + 1 + 2.5 + 2 = 13.5 s before it becomes skippable.
                        phaseTimer += dt;
                        if (phase == 0)
                        {
                            //doc yells
                            if (phaseTimer >= 7f)
                            {
                                // The doctor's line ends at 7 s, and doc (index 1) is cut down to
                                // a single different frame for the next second.
                                phase++;
                                dialogue.Clear();
                                phaseTimer = 0f;

                                spriteList[1].frames.Clear();
                                spriteList[1].frames.Add(new Rectangle(100, 25, 25, 25));
                            }
                        }
                        // Phase 1 rebuilds doc's position every frame with a shake of up to 1
                        // pixel around its home offset (-76, -92). That offset must match the one
                        // in populateSprites, or doc jumps when the phase starts.
                        if (phase == 1)
                        {
                            //BOO!
                            spriteList[1].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-76, -92) + new Vector2(rand.Next(-1, 2), rand.Next(-1, 2));

                            if (phaseTimer >= 1f)
                            {
                                // After 1 s, doc gets its original frame back, muh (0) and bd (4)
                                // are each cut down to one new frame, and two sounds play.
                                phase++;
                                phaseTimer = 0f;
                                spriteList[1].frames.Clear();
                                spriteList[1].frames.Add(new Rectangle(0, 25, 25, 25));
                                Game1.startled.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);

                                spriteList[0].frames.Clear();
                                spriteList[0].AddFrame(new Rectangle(125, 50, 25, 25));

                                spriteList[4].frames.Clear();
                                spriteList[4].currentFrame = 0;
                                spriteList[4].AddFrame(new Rectangle(75, 0, 25, 25));
                                Game1.flatline.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                            }
                        }
                        if (phase == 2)
                        {
                            //flatline
                            if (phaseTimer >= 1f)
                            {
                                // After another second, playa (2) switches to a new frame and a
                                // third sound plays.
                                phase++;
                                phaseTimer = 0f;
                                spriteList[2].frames.Clear();
                                spriteList[2].AddFrame(new Rectangle(125, 0, 25, 25));
                                Game1.bleedOut.Play(MenuManager.sfxVolume * 0.5f, 0f, 0f);
                            }
                        }
                        // Phase 3 shakes playa by up to 2 pixels and adds a 4-particle leak every
                        // frame in a random direction. With bloodVolume below 0.25 the count
                        // truncates to zero. In the 1-in-121 case where both random components are
                        // 0, the particles get no velocity at all.
                        if (phase == 3)
                        {
                            //boom!
                            spriteList[2].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-8, -76) + new Vector2(rand.Next(-2, 3), rand.Next(-2, 3));

                            addBloodLeak(Camera.position + Camera.ScreenCenter + new Vector2(-2, -70), new Vector2(rand.Next(-5, 6), rand.Next(-5, 6)), 4, Vector2.Zero);

                            // After 2.5 s come twenty bursts of 40 particles each (times
                            // bloodVolume), a sound and a camera shake, and then playa's last
                            // frame.
                            if (phaseTimer >= 2.5f)
                            {
                                phase++;
                                phaseTimer = 0f;
                                
                                for (int i = 0; i < 20; i++)
                                {
                                    addBloodLeak(Camera.position + Camera.ScreenCenter + new Vector2(-2, -70), new Vector2(rand.Next(-20, 21), rand.Next(-20, 21)), 40, Vector2.Zero);
                                }
                                Game1.pop.Play(MenuManager.sfxVolume * 0.5f, 0f, 0f);
                                Camera.shakeCamera();

                                spriteList[2].frames.Clear();
                                spriteList[2].AddFrame(new Rectangle(50, 75, 25, 25));
                            }
                        }
                        if (phase == 4)
                        {
                            // Phase 4 only waits 2 s before allowing a skip. Draw uses the same
                            // phaseTimer to hold back the final redraw of playa for 0.3 s.
                            if (phaseTimer >= 2f) skippable = true;
                        }
                    }
                    break;

                case 3:
                    //Sweden
                    if (win)
                    {
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-300, 80);
                        TeamManager.teamList[3].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[3].flagSprite.Update(gameTime);
                        TeamManager.teamList[3].flagSprite2.Update(gameTime);
                        TeamManager.teamList[3].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -340);
                        TeamManager.teamList[3].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(220, 100);

                        //big gooses switch directions
                        if (spriteList[0].worldLocation.X < Camera.position.X + Camera.ScreenCenter.X - 700)
                        {
                            // When a sprite leaves the band from -700 to +640 around center, it is
                            // put one pixel back inside, its velocity is reversed and its facing
                            // is set to match. Moving it back inside keeps the test from firing
                            // again on the next frame.
                            spriteList[0].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X - 699, spriteList[0].worldLocation.Y);
                            spriteList[0].velocity = -spriteList[0].velocity;
                            spriteList[0].effects = SpriteEffects.FlipHorizontally;
                        }
                        if (spriteList[0].worldLocation.X > Camera.position.X + Camera.ScreenCenter.X + 640)
                        {
                            spriteList[0].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X + 639, spriteList[0].worldLocation.Y);
                            spriteList[0].velocity = -spriteList[0].velocity;
                            spriteList[0].effects = SpriteEffects.None;
                        }

                        if (spriteList[1].worldLocation.X < Camera.position.X + Camera.ScreenCenter.X - 700)
                        {
                            spriteList[1].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X - 699, spriteList[1].worldLocation.Y);
                            spriteList[1].velocity = -spriteList[1].velocity;
                            spriteList[1].effects = SpriteEffects.FlipHorizontally;
                        }
                        if (spriteList[1].worldLocation.X > Camera.position.X + Camera.ScreenCenter.X + 640)
                        {
                            spriteList[1].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X + 639, spriteList[1].worldLocation.Y);
                            spriteList[1].velocity = -spriteList[1].velocity;
                            spriteList[1].effects = SpriteEffects.None;
                        }

                        if (TeamManager.teamList[3].winnerTextSprite.currentFrame != 3) TeamManager.teamList[3].winnerTextSprite.Update(gameTime);
                        if (delayStartTimer >= 6f)
                        {
                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_SWEDEN");
                            Steamworks.SteamUserStats.StoreStats();
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    else
                    {
                        //wail skus yai -> throw 3
                        phaseTimer += dt;
                        // The Sweden loss runs phaseTimer and the no-fade blood every frame. Its
                        // script starts at 6 s.
                        updateBlood(gameTime);
                        // At 6 s phase 0 becomes 1: Wailose (0) gets a two-frame loop at 0.3 s,
                        // restarted from frame 0, and moves 20 pixels down; Skusailose (3) gets
                        // one new frame.
                        if (delayStartTimer >= 6f && phase == 0)
                        {
                            phase++;
                            phaseTimer = 0f;

                            spriteList[0].frames.Clear();
                            spriteList[0].frames.Add(new Rectangle(50, 75, 25, 25));
                            spriteList[0].frames.Add(new Rectangle(25, 75, 25, 25));
                            spriteList[0].frameTime = 0.3f;
                            spriteList[0].currentFrame = 0;
                            spriteList[0].timeForCurrentFrame = 0f;
                            spriteList[0].worldLocation += new Vector2(0, 20);

                            spriteList[3].frames.Clear();
                            spriteList[3].frames.Add(new Rectangle(75, 75, 25, 25));
                        }

                        // Phase 1 waits for Wailose to reach frame 1. It then fires the first
                        // burst, 140 particles (times bloodVolume) aimed upward with a ±45 degree
                        // spread, plays a sound and shakes Skusailose.
                        if (phase == 1)
                        {
                            if (spriteList[0].currentFrame == 1)
                            {
                                phase++;
                                phaseTimer = 0f;

                                addBloodLeak4(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), new Vector2(rand.Next(-2, 3), rand.Next(-21, 0)), 140, Vector2.Zero);
                                Game1.pop.Play(MenuManager.sfxVolume * 0.5f, 0f, 0f);
                                spriteList[3].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-25, 300) + new Vector2(rand.Next(-4, 5), rand.Next(-4, 5));
                            }
                        }

                        if (phase == 2)
                        {
                            // Each later hit needs Wailose on frame 1 and at least 0.4 s since the
                            // previous hit.
                            if (spriteList[0].currentFrame == 1 && phaseTimer >= 0.4f)
                            {
                                phaseTimer = 0f;

                                addBloodLeak4(Camera.position + Camera.ScreenCenter + new Vector2(-25, 300), new Vector2(rand.Next(-2, 3), rand.Next(-21, 0)), 140, Vector2.Zero);
                                Game1.pop.Play(MenuManager.sfxVolume * 0.5f, 0f, 0f);
                                // loopCounter runs from 1 to 9 here. Hits 5 to 9 each add to
                                // boneCounter, so it ends at 5, and the ninth hit in this phase
                                // (the tenth overall) ends the phase.
                                loopCounter++;
                                if (loopCounter > 4)
                                {
                                    boneCounter++;
                                }
                                if (loopCounter > 8)
                                {
                                    // Final pose: Skusailose gets a resting frame, and Wailose
                                    // gets a single frame and moves 10 up, ending 10 below its
                                    // start. The two side sprites drop 4 pixels.
                                    phase++;
                                    phaseTimer = 0f;
                                    spriteList[3].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-25, 300);
                                    spriteList[3].frames.Clear();
                                    spriteList[3].frames.Add(new Rectangle(75, 50, 25, 25));

                                    spriteList[0].frames.Clear();
                                    spriteList[0].frames.Add(new Rectangle(0, 75, 25, 25));
                                    spriteList[0].worldLocation -= new Vector2(0, 10);
                                    spriteList[0].currentFrame = 0;

                                    spriteList[1].worldLocation += new Vector2(0, 4);
                                    spriteList[2].worldLocation += new Vector2(0, 4);
                                }
                            }
                            else
                            {
                                // Between hits, the three sprites are put back at their base
                                // offsets, with the two side sprites moved by boneCounter as
                                // described at that field.
                                spriteList[3].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-25, 300);
                                spriteList[1].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-9, 300) + new Vector2(-4, 0) * boneCounter;
                                spriteList[2].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-41, 300) + new Vector2(4, 0) * boneCounter;
                            }

                            // While Wailose is on frame 1, all three shake by up to 4 pixels. This
                            // block runs after the one above, so on those frames it replaces the
                            // exact positions set there.
                            if (spriteList[0].currentFrame == 1)
                            {
                                spriteList[3].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-25, 300) + new Vector2(rand.Next(-4, 5), rand.Next(-4, 5));
                                spriteList[1].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-9, 300) + new Vector2(rand.Next(-4, 5), rand.Next(-4, 5)) + new Vector2(-4, 0) * boneCounter;
                                spriteList[2].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-41, 300) + new Vector2(rand.Next(-4, 5), rand.Next(-4, 5)) + new Vector2(4, 0) * boneCounter;
                            }
                        }

                        if (phase == 3)
                        {
                            if (phaseTimer > 1f) skippable = true;
                        }


                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    break;

                case 4:
                    //Canada
                    if (win)
                    {
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -20);
                        TeamManager.teamList[4].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[4].flagSprite.Update(gameTime);
                        TeamManager.teamList[4].flagSprite2.Update(gameTime);
                        TeamManager.teamList[4].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -180);
                        TeamManager.teamList[4].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 40);
                        if (TeamManager.teamList[4].winnerTextSprite.currentFrame != 3) TeamManager.teamList[4].winnerTextSprite.Update(gameTime);

                        if(delayStartTimer >= 6f)
                        {
                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_CANADA");
                            Steamworks.SteamUserStats.StoreStats();
                        }

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    else
                    {
                        //the 6 clowns - up until last Eskimo in, no blood particles
                        phaseTimer += dt;
                        updateBlood(gameTime);
                        // At 4 s phase 0 becomes 1: Eskimo (1) gains a second frame at 0.2 s and
                        // starts moving right at 60 px/s.
                        if (phase == 0 && delayStartTimer >= 4f)
                        {
                            spriteList[1].AddFrame(new Rectangle(50, 100, 50, 50));
                            spriteList[1].frameTime = 0.2f;
                            phase++;
                            phaseTimer = 0f;

                            spriteList[1].velocity = new Vector2(60, 0);
                        }
                        if (phase == 1)
                        {
                            // The engine sound does not loop, so it is restarted whenever it
                            // stops, held at the lowest pitch.
                            engineSound.Pitch = -1;
                            if (engineSound.State == SoundState.Stopped)
                            {
                                engineSound.Play();
                            }

                            // At 1.68 s Eskimo stops, having moved 100.8 pixels right from -200 to
                            // about -99. wAil (0) switches to a single new frame and a sound
                            // plays.
                            if (phaseTimer >= 1.68f)
                            {
                                spriteList[1].velocity = new Vector2(0, 0);
                                phase++;
                                phaseTimer = 0f;

                                spriteList[0].frames.Clear();
                                spriteList[0].frames.Add(new Rectangle(25, 150, 25, 25));
                                Game1.CoachSmack.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                            }
                        }
                        if (phase == 2)
                        {
                            engineSound.Pitch = -1;
                            if (engineSound.State == SoundState.Stopped)
                            {
                                engineSound.Play();
                            }

                            // After 0.5 s wAil gets a second frame, and both sprites switch to
                            // 0.05 s frames.
                            if (phaseTimer >= 0.5f)
                            {
                                phase++;
                                phaseTimer = 0f;
                                spriteList[0].frames.Add(new Rectangle(50, 150, 25, 25));
                                spriteList[0].frameTime = 0.05f;
                                spriteList[1].frameTime = 0.05f;
                            }
                        }
                        if (phase == 3)
                        {
                            // engineRamp climbs from 0 to 1 over about 3.3 s. At a ramp of 0.5,
                            // for example, the pitch is -0.5 and the volume is 0.1 × sfxVolume +
                            // 0.05.
                            engineRamp += dt * 0.3f;
                            engineRamp = MathHelper.Clamp(engineRamp, 0f, 1f);
                            engineSound.Pitch = -1f + engineRamp;
                            engineSound.Volume = 0.1f * MenuManager.sfxVolume + 0.1f * engineRamp;
                            // Each restart of the sound in this phase also sends an 8-particle
                            // leak up and to the right.
                            if (engineSound.State == SoundState.Stopped)
                            {
                                engineSound.Play();
                                addBloodLeak(Camera.position + Camera.ScreenCenter + new Vector2(30, 340), new Vector2(rand.Next(3, 6), rand.Next(-5, 0)), 8, Vector2.Zero);
                            }

                            // Eskimo is pinned to (-99, 290), where phase 1 left it, with a shake
                            // that grows with the ramp to at most 4 pixels across and 1 down.
                            spriteList[1].worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-99, 290) + new Vector2(rand.Next(-4, 5), rand.Next(-1, 2))*engineRamp;

                            // At 5.5 s: twenty bursts of 20 fast particles to the right, Eskimo's
                            // added frame removed at index 1, and wAil reduced to one final frame.
                            if (phaseTimer >= 5.5f)
                            {
                                phase++;
                                phaseTimer = 0f;
                                Game1.pop.Play(MenuManager.sfxVolume * 0.5f, 0f, 0f);

                                for (int i = 0; i < 20; i++)
                                {
                                    addBloodLeak2(Camera.position + Camera.ScreenCenter + new Vector2(30, 340), new Vector2(rand.Next(3, 60), rand.Next(-10, 3)), 20, Vector2.Zero);
                                }

                                spriteList[1].frames.RemoveAt(1);
                                spriteList[1].currentFrame = 0;
                                spriteList[0].frames.Clear();
                                spriteList[0].currentFrame = 0;
                                spriteList[0].frames.Add(new Rectangle(75, 150, 25, 25));
                            }
                        }
                        if (phase == 4)
                        {
                            if (phaseTimer >= 1f)
                            {
                                phase++;
                                phaseTimer = 0f;
                            }
                        }
                        // Phase 5 starts 1 s later. The bubble is updated here, and Draw shows it
                        // only in this phase; skipping opens 2 s later.
                        if (phase == 5)
                        {
                            if (dialogue.Count > 0) dialogue[0].Update(gameTime);
                            if (phaseTimer >= 2f) skippable = true;
                        }


                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    break;

                case 5:
                    //North Korea
                    if (win)
                    {
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 60);
                        TeamManager.teamList[5].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[5].flagSprite.Update(gameTime);
                        TeamManager.teamList[5].flagSprite2.Update(gameTime);
                        TeamManager.teamList[5].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -240);
                        TeamManager.teamList[5].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, 150);
                        if (TeamManager.teamList[5].winnerTextSprite.currentFrame != 3) TeamManager.teamList[5].winnerTextSprite.Update(gameTime);

                        if (delayStartTimer >= 6f)
                        {
                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_NORTHKOREA");
                            Steamworks.SteamUserStats.StoreStats();
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    else
                    {
                        //Army Day
                        phaseTimer += dt;
                        updateBlood(gameTime);
                        // At 6 s phase 0 becomes 1: Crane (7) switches to a second 75 by 50
                        // region, a sound plays and the camera shakes.
                        if (delayStartTimer >= 6f && phase == 0)
                        {
                            phase++;
                            phaseTimer = 0f;

                            spriteList[7].frames.Clear();
                            spriteList[7].AddFrame(new Rectangle(75, 0, 75, 50));

                            Game1.Tank.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                            Camera.shakeCamera();
                        }
                        if(phase == 1)
                        {
                            // ballOil (spriteList2[1]) advances only while phase 1 lasts, which is
                            // 0.2 s.
                            spriteList2[1].Update(gameTime);

                            // Then Crane gets a third region, oil (8) gets a new frame, and twenty
                            // bursts of 40 particles come from (300, 280) with a sound.
                            if (phaseTimer >= 0.2f)
                            {
                                phase++;
                                phaseTimer = 0f;

                                spriteList[7].frames.Clear();
                                spriteList[7].AddFrame(new Rectangle(150, 0, 75, 50));
                                spriteList[8].frames.Clear();
                                spriteList[8].AddFrame(new Rectangle(75, 250, 25, 25));
                                Camera.shakeCamera();

                                for (int i = 0; i < 20; i++)
                                {
                                    addBloodLeak2(Camera.position + Camera.ScreenCenter + new Vector2(300, 280), new Vector2(rand.Next(-20, 21), rand.Next(-20, 21)), 40, Vector2.Zero);
                                }

                                Game1.Explosion1.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                            }
                        }
                        if (phase == 2)
                        {
                            // crane7 (spriteList2[0]) animates only during these 0.4 s. Draw also
                            // shows it only in phase 2.
                            spriteList2[0].Update(gameTime);

                            if (phaseTimer >= 0.4f)
                            {
                                phase++;
                                phaseTimer = 0f;
                            }
                        }
                        if (phase == 3)
                        {
                            if (phaseTimer >= 2f) skippable = true;
                        }


                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    break;

                case 6:
                    //Czechia
                    if (win)
                    {
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -100);
                        TeamManager.teamList[6].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[6].flagSprite.Update(gameTime);
                        TeamManager.teamList[6].flagSprite2.Update(gameTime);
                        TeamManager.teamList[6].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -260);
                        TeamManager.teamList[6].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -40);

                        if (spriteList[0].worldLocation.X < Camera.position.X + Camera.ScreenCenter.X - 700)
                        {
                            spriteList[0].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X - 699, spriteList[0].worldLocation.Y);
                            spriteList[0].velocity = -spriteList[0].velocity;
                            spriteList[0].effects = SpriteEffects.FlipHorizontally;
                        }
                        if (spriteList[0].worldLocation.X > Camera.position.X + Camera.ScreenCenter.X + 640)
                        {
                            spriteList[0].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X + 639, spriteList[0].worldLocation.Y);
                            spriteList[0].velocity = -spriteList[0].velocity;
                            spriteList[0].effects = SpriteEffects.None;
                        }

                        if (spriteList[1].worldLocation.X < Camera.position.X + Camera.ScreenCenter.X - 700)
                        {
                            spriteList[1].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X - 699, spriteList[1].worldLocation.Y);
                            spriteList[1].velocity = -spriteList[1].velocity;
                            spriteList[1].effects = SpriteEffects.FlipHorizontally;
                        }
                        if (spriteList[1].worldLocation.X > Camera.position.X + Camera.ScreenCenter.X + 640)
                        {
                            spriteList[1].worldLocation = new Vector2(Camera.position.X + Camera.ScreenCenter.X + 639, spriteList[1].worldLocation.Y);
                            spriteList[1].velocity = -spriteList[1].velocity;
                            spriteList[1].effects = SpriteEffects.None;
                        }

                        if (delayStartTimer >= 6f)
                        {

                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_CZECHIA");
                            Steamworks.SteamUserStats.StoreStats();
                        }
                        if (TeamManager.teamList[6].winnerTextSprite.currentFrame != 3) TeamManager.teamList[6].winnerTextSprite.Update(gameTime);

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    else
                    {
                        updateBlood(gameTime);

                        phaseTimer += dt;

                        //play an audio chunk
                        if(!playedOnce && delayStartTimer >= 4f)
                        {
                            Game1.coachLeanIn.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                            playedOnce = true;
                        }

                        // Phase 0 runs from 4 s. spriteFaderCZ rises by 8 per second, so aaa fades
                        // from invisible to full over 0.125 s.
                        if (delayStartTimer >= 4f && phase == 0)
                        {
                            spriteFaderCZ+=dt*8f;
                            spriteList[0].tintColor = Color.Azure * spriteFaderCZ;

                            if (spriteFaderCZ >= 1f)
                            {
                                phase++;
                                phaseTimer = 0f;
                            }
                        }

                        if (phase == 1)
                        {
                            // Each offset counts down at its own rate and stops at zero. cz2 to
                            // cz4 stop moving once their offset reaches zero, while cz1 keeps
                            // moving until the phase ends. At 864 per second for 0.5 s, cz1 rises
                            // 432, back to the shared start.
                            layerOffset4 = MathHelper.Clamp(layerOffset4 - dt * 480, 0, 240);
                            layerOffset3 = MathHelper.Clamp(layerOffset3 - dt * 560, 0, 280);
                            layerOffset2 = MathHelper.Clamp(layerOffset2 - dt * 640, 0, 320);
                            layerOffset1 = MathHelper.Clamp(layerOffset1 - dt * 864, 0, 432);
                            cz1.worldLocation += new Vector2(0, -dt * 864);
                            if (layerOffset2 > 0) cz2.worldLocation += new Vector2(0, -dt * 640);
                            if (layerOffset3 > 0) cz3.worldLocation += new Vector2(0, -dt * 560);
                            if (layerOffset4 > 0) cz4.worldLocation += new Vector2(0, -dt * 480);

                            if (layerOffset1 <= 0)
                            {
                                phase++;
                                phaseTimer = 0f;
                            }
                        }

                        if(phase == 2)
                        {
                            // aaa falls at 864 px/s from 200 above center until it is 256 below.
                            // That 456-pixel drop takes about 0.53 s.
                            spriteList[0].worldLocation += new Vector2(0, dt * 864);

                            if (spriteList[0].worldLocation.Y >= Camera.position.Y + Camera.ScreenCenter.Y + 256)
                            {
                                phase++;
                                phaseTimer = 0f;

                                // Thirty bursts of 60 particles each. Only the direction of this
                                // vector counts, because addBloodLeak2 normalises it.
                                for (int i = 0; i < 30; i++)
                                {
                                    addBloodLeak2(Camera.position + Camera.ScreenCenter + new Vector2(5, 290), new Vector2(rand.Next(-20, 21), rand.Next(-20, 21))*5f, 60, Vector2.Zero);
                                }
                                Game1.pop.Play(MenuManager.sfxVolume * 0.5f, 0f, 0f);
                                Camera.shakeCamera();
                            }
                        }

                        if (phase == 3)
                        {
                            // The victim is updated only from phase 3 on, and it is set to the
                            // injured state on each frame.
                            victims[0].state = HockeyMan.CharacterState.injured;
                            victims[0].Update(gameTime);

                            if (phaseTimer >= 2f) skippable = true;
                        }

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    break;

                case 7:
                    //germany
                    if (win)
                    {
                        Overlay.trophySprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -100);
                        TeamManager.teamList[7].flagSprite.effects = SpriteEffects.None;
                        TeamManager.teamList[7].flagSprite.Update(gameTime);
                        TeamManager.teamList[7].flagSprite2.Update(gameTime);
                        TeamManager.teamList[7].winnerTextSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-50, -300);
                        TeamManager.teamList[7].logo.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-20, -40);
                        if (TeamManager.teamList[7].winnerTextSprite.currentFrame != 3) TeamManager.teamList[7].winnerTextSprite.Update(gameTime);

                        if (delayStartTimer >= 6f)
                        {
                            skippable = true;
                            Steamworks.SteamUserStats.SetAchievement("TOURNAMENT_GERMANY");
                            Steamworks.SteamUserStats.StoreStats();
                        }

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                    }
                    else
                    {
                        phaseTimer += dt;
                        updateBlood(gameTime);
                        //coach KR throws KR guy around
                        if (delayStartTimer>=5f && phase == 0)
                        {
                            // At 5 s phase 0 becomes 1: comeBack (0) changes frame, coach (1) and
                            // KRangler (3) each gain a second frame, and shout (2) walks left at
                            // 20 px/s with 0.14 s frames.
                            phase++;
                            phaseTimer = 0f;

                            spriteList[0].frames.Clear();
                            spriteList[0].frames.Add(new Rectangle(125, 175, 25, 25));

                            spriteList[1].frames.Add(new Rectangle(125, 150, 25, 25));

                            spriteList[2].velocity = new Vector2(-20, 0);
                            spriteList[2].frameTime = 0.14f;

                            spriteList[3].frames.Add(new Rectangle(75, 125, 50, 50));

                            Game1.coachLeanIn.Play(MenuManager.sfxVolume * 0.3f, 0f, 0f);
                        }

                        if (phase == 1)
                        {
                            engineSound.Pitch = -1;
                            if (engineSound.State == SoundState.Stopped)
                            {
                                engineSound.Play();
                            }
                           
                            // At 4.4 s shout stops, 88 pixels further left, and KRangler speeds up
                            // to 0.05 s frames.
                            if (phaseTimer >= 4.4f)
                            {
                                spriteList[2].velocity = new Vector2(0, 0);
                                spriteList[3].frameTime = 0.05f;
                                phase++;
                                phaseTimer = 0f;
                                Game1.shredding.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                            }
                        }
                        if (phase == 2)
                        {
                            // Each frame of phase 2 adds 10 rain particles (times bloodVolume,
                            // rounded down) aimed straight up from (-70, 210). The total therefore
                            // depends on frame rate; at 60 fps over 1.5 s it is 90 calls.
                            addBloodRain(Camera.position + Camera.ScreenCenter + new Vector2(-70, 210), new Vector2(0, -50), 10, new Vector2(0, 0));
                            // After 1.5 s, the added frames of KRangler and coach are removed at
                            // index 1, and KRinggo is launched left at 200 px/s.
                            if(phaseTimer >= 1.5f)
                            {
                                phase++;
                                spriteList[3].frameTime = 0.1f;
                                spriteList[3].frames.RemoveAt(1);
                                spriteList[3].currentFrame = 0;
                                phaseTimer = 0f;

                                spriteList[1].frames.RemoveAt(1);
                                spriteList[1].currentFrame = 0;

                                spriteList2[0].velocity = new Vector2(-200, 0);

                                Game1.WeinerEject.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                            }
                        }
                        if (phase == 3)
                        {
                            // Gravity of 160 px/s² is added by hand. After 0.5 s KRinggo has moved
                            // about 100 pixels left and 20 down, and then it is stopped.
                            spriteList2[0].velocity += new Vector2(0, 160) * dt;
                            if (phaseTimer >= 0.5f)
                            {
                                spriteList2[0].velocity = Vector2.Zero;
                                phase++;
                                phaseTimer = 0f;
                                Game1.WeinerBounce.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);

                                spriteList2[0].AddFrame(new Rectangle(75, 100, 25, 25));
                                spriteList2[0].frameTime = 0.1f;
                            }
                        }
                        if (phase == 4)
                        {
                            // 0.2 s later the landing frame is removed and the screen becomes
                            // skippable, 5 + 4.4 + 1.5 + 0.5 + 0.2 = 11.6 s after the start.
                            if (phaseTimer >= 0.2f)
                            {
                                phase++;
                                phaseTimer = 0f;

                                spriteList2[0].frames.RemoveAt(1);
                                spriteList2[0].currentFrame = 0;

                                skippable = true;
                            }
                        }

                        foreach (Sprite s in spriteList)
                        {
                            s.Update(gameTime);
                        }
                        foreach (Sprite s in spriteList2)
                        {
                            s.Update(gameTime);
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Draws in painter's order: a black clear, the team's backdrop and branch, then the shared
        /// layers. GameOver is a single shared sprite, so each branch sets its position before
        /// drawing it. Several branches draw the same sprite or list more than once to put it both
        /// under and over blood or particles.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.GraphicsDevice.Clear(new Color(0, 0, 0));

            switch (teamID)
            {
                case 0:
                    //finland
                    spriteBatch.Draw(Game1.FinlandScreen, Camera.position + Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);

                    // Flag locations and tints are set here every frame rather than in Update, and
                    // the flags, trophy and logo appear only once the winner text rests on frame
                    // 3.
                    if (win)
                    {
                        //winner textbox
                        if (TeamManager.teamList[0].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            TeamManager.teamList[0].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(180, -120);
                            TeamManager.teamList[0].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[0].flagSprite.Draw(spriteBatch);
                            TeamManager.teamList[0].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-260, -120);
                            TeamManager.teamList[0].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[0].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[0].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[0].winnerTextSprite.Draw(spriteBatch);

                        //players
                        foreach (Sprite s in spriteList)
                        {
                            // All shadows are drawn before any sprite, so no shadow falls across a
                            // neighbouring sprite.
                            s.DrawShadow(spriteBatch);
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        // On a win particles are drawn last, so the confetti covers the people.
                        ParticleManager.Draw(spriteBatch);
                    }
                    else
                    {
                        foreach (Sprite s in spriteList)
                        {
                            s.DrawShadow(spriteBatch);
                        }
                        // On a loss the particles go between the shadows and the people. Then come
                        // the title, the insects and, from 4.5 s, the bubble, matching Update's
                        // timing.
                        ParticleManager.Draw(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        // Every branch uses a horizontal offset of -334 for GameOver. At scale 4
                        // its 167-pixel width becomes 668, so -334 is half of that.
                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -300);
                        GameOver.Draw(spriteBatch);

                        foreach (Sprite s in skeeters)
                        {
                            s.Draw(spriteBatch);
                        }

                        if (dialogue.Count > 0 && delayStartTimer >= 4.5f) dialogue[0].Draw(spriteBatch);
                    }
                    break;

                // Russia draws its backdrop three times: the texture at ScreenCenter alone, the
                // texture at Camera.position plus ScreenCenter, and Russiabg, which was placed at
                // the second spot when it was built.
                case 1:
                    //russia
                    spriteBatch.Draw(Game1.RussiaScreen, Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);

                    spriteBatch.Draw(Game1.RussiaScreen, Camera.position + Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);
                    Russiabg.Draw(spriteBatch);

                    if (win)
                    {
                        //winner textbox
                        if (TeamManager.teamList[1].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);

                            TeamManager.teamList[1].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(280, -100);
                            TeamManager.teamList[1].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[1].flagSprite.Draw(spriteBatch);
                            TeamManager.teamList[1].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-360, -100);
                            TeamManager.teamList[1].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[1].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[1].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[1].winnerTextSprite.Draw(spriteBatch);

                        //players
                        foreach (Sprite s in spriteList)
                        {
                            s.DrawShadow(spriteBatch);
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                        ParticleManager.Draw(spriteBatch);
                    }
                    else
                    {
                        // Loss layering: shadows, then particles, then the spriteList2
                        // centerpiece, then the victim, then the twenty kickers over it.
                        foreach (Sprite s in spriteList)
                        {
                            s.DrawShadow(spriteBatch);
                        }
                        ParticleManager.Draw(spriteBatch);

                        foreach (Sprite s in spriteList2)
                        {
                            s.Draw(spriteBatch);
                        }

                        foreach (HockeyMan h in victims)
                        {
                            h.Draw(spriteBatch);
                        }

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -100);
                        GameOver.Draw(spriteBatch);
                    }
                    break;

                case 2:
                    //USA
                    Russiabg.Draw(spriteBatch);

                    if (win)
                    {
                        if (TeamManager.teamList[2].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            TeamManager.teamList[2].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(180, 240);
                            TeamManager.teamList[2].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[2].flagSprite.Draw(spriteBatch);
                            TeamManager.teamList[2].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-260, 240);
                            TeamManager.teamList[2].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[2].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[2].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[2].winnerTextSprite.Draw(spriteBatch);

                        // On the USA win only doc (0) and band (2) get shadows.
                        spriteList[0].DrawShadow(spriteBatch);
                        spriteList[2].DrawShadow(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        if (dialogue.Count > 0 && delayStartTimer >= 3f) dialogue[0].Draw(spriteBatch);
                        ParticleManager.Draw(spriteBatch);
                    }
                    else
                    {
                        // Loss: shadows for doc (1) and band (3), then all seven sprites, then the
                        // bubble while it exists.
                        spriteList[1].DrawShadow(spriteBatch);
                        spriteList[3].DrawShadow(spriteBatch);
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        if (dialogue.Count > 0) dialogue[0].Draw(spriteBatch);

                        // Through phase 3, particles and blood go over the first pass, and playa
                        // and every sprite are then drawn again on top, so the people hide the
                        // blood behind them. From phase 4, playa goes under the blood and the
                        // others over it, and playa is drawn on top again only 0.3 s into the
                        // phase.
                        if (phase <= 3)
                        {
                            ParticleManager.Draw(spriteBatch);
                            drawBlood(spriteBatch);

                            spriteList[2].Draw(spriteBatch);

                            foreach (Sprite s in spriteList)
                            {
                                s.Draw(spriteBatch);
                            }
                        }
                        else
                        {
                            spriteList[2].Draw(spriteBatch);
                            ParticleManager.Draw(spriteBatch);
                            drawBlood(spriteBatch);

                            spriteList[0].Draw(spriteBatch);
                            spriteList[1].Draw(spriteBatch);
                            spriteList[3].Draw(spriteBatch);
                            spriteList[4].Draw(spriteBatch);
                            spriteList[5].Draw(spriteBatch);
                            spriteList[6].Draw(spriteBatch);

                            if (phaseTimer >= 0.3f) spriteList[2].Draw(spriteBatch);
                        }

                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, 120);
                        GameOver.Draw(spriteBatch);
                    }

                    break;

                case 3:
                    //Sweden
                    spriteBatch.Draw(Game1.SwedenScreen, Camera.position + Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);

                    if (win)
                    {
                        if (TeamManager.teamList[3].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            TeamManager.teamList[3].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(280, -60);
                            TeamManager.teamList[3].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[3].flagSprite.Draw(spriteBatch);

                            TeamManager.teamList[3].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-360, -60);
                            TeamManager.teamList[3].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[3].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[3].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[3].winnerTextSprite.Draw(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                    }
                    else
                    {
                        // Sweden loss: all blood goes under the sprites. Then only the young
                        // particles are drawn again over the sprites, and Skusailose (3) and
                        // Skailose (4) are drawn on top once more.
                        drawBlood(spriteBatch);
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                        
                        // drawBloodConditional keeps particles whose timer is at most 0.4.
                        // addBloodLeak4 gives timers a head start of 0 to 0.6, so some particles
                        // start past 0.4 and skip this pass from the start.
                        drawBloodConditional(spriteBatch, 0.4f);
                        spriteList[3].Draw(spriteBatch);
                        spriteList[4].Draw(spriteBatch);

                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -100);
                        GameOver.Draw(spriteBatch);
                    }
                    break;

                case 4:
                    //Canada
                    spriteBatch.Draw(Game1.CanadaScreen, Camera.position + Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);

                    if (win)
                    {
                        if (TeamManager.teamList[4].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            TeamManager.teamList[4].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(180, -40);
                            TeamManager.teamList[4].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[4].flagSprite.Draw(spriteBatch);
                            TeamManager.teamList[4].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-260, -40);
                            TeamManager.teamList[4].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[4].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[4].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[4].winnerTextSprite.Draw(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }                       
                    }
                    else
                    {
                        // Canada loss: blood first, then shadows and sprites over it, and the
                        // bubble only in phase 5.
                        drawBlood(spriteBatch);
                        foreach (Sprite s in spriteList)
                        {
                            s.DrawShadow(spriteBatch);
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                        if(dialogue.Count > 0 && phase == 5) dialogue[0].Draw(spriteBatch);
                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -300);
                        GameOver.Draw(spriteBatch);
                    }
                    break;

                case 5:
                    //North Korea
                    spriteBatch.Draw(Game1.NorthKoreaScreen, Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(Game1.NorthKoreaScreen, Camera.position + Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);
                    NKbg.Draw(spriteBatch);

                    if (win)
                    {
                        if (TeamManager.teamList[5].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            // Each flag's location is assigned several times in a row. Only the
                            // last values, (360, -100) and (-440, -100), and the Azure tint are in
                            // effect when the flags are drawn.
                            TeamManager.teamList[5].flagSprite.tintColor = Color.Black * 0.4f;
                            TeamManager.teamList[5].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(324, 0);
                            TeamManager.teamList[5].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(240, 4);
                            TeamManager.teamList[5].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(240, -4);
                            TeamManager.teamList[5].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(360, -100);
                            TeamManager.teamList[5].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[5].flagSprite.Draw(spriteBatch);

                            TeamManager.teamList[5].flagSprite2.tintColor = Color.Black * 0.4f;
                            TeamManager.teamList[5].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-324, 0);
                            TeamManager.teamList[5].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-320, 4);
                            TeamManager.teamList[5].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-320, -4);
                            TeamManager.teamList[5].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-440, -100);
                            TeamManager.teamList[5].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[5].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[5].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[5].winnerTextSprite.Draw(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.DrawShadow(spriteBatch);
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                        ParticleManager.Draw(spriteBatch);
                    }
                    else
                    {
                        // Loss: only oil (8) gets a shadow. After the sprites come particles and
                        // blood, then whichever spriteList2 sprite belongs to the current phase,
                        // and from phase 3 oil is drawn again on top.
                        spriteList[8].DrawShadow(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        ParticleManager.Draw(spriteBatch);
                        drawBlood(spriteBatch);

                        if (phase == 1) {
                            spriteList2[1].Draw(spriteBatch);
                        }

                        if (phase == 2)
                        {
                            spriteList2[0].Draw(spriteBatch);
                        }

                        if (phase == 3)
                        {
                            spriteList[8].Draw(spriteBatch);
                        }

                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -300);
                        GameOver.Draw(spriteBatch);
                    }
                    break;

                case 6:
                    // The Czechia layers are drawn back to front, cz4 first, so cz1 covers the
                    // rest.
                    cz4.Draw(spriteBatch);
                    cz3.Draw(spriteBatch);
                    cz2.Draw(spriteBatch);
                    cz1.Draw(spriteBatch);

                    if (win)
                    {
                        if (TeamManager.teamList[6].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            TeamManager.teamList[6].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(180, -120);
                            TeamManager.teamList[6].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[6].flagSprite.Draw(spriteBatch);
                            TeamManager.teamList[6].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-260, -120);
                            TeamManager.teamList[6].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[6].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[6].logo.Draw(spriteBatch);
                        }
                        ParticleManager.Draw(spriteBatch);
                        TeamManager.teamList[6].winnerTextSprite.Draw(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                    }
                    else
                    {
                        // From phase 3, the first layer's texture is painted again at the shared
                        // starting spot, 512 left of and 384 + 432 above center, over the layers.
                        if(phase > 2) spriteBatch.Draw(Game1.CzechiaScreen1, Camera.position + Camera.ScreenCenter+ new Vector2(-512, -384+-432), new Rectangle(0, 0, 256, 300), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);

                        // aaa is hidden from phase 3, when the victim appears in its place. Blood
                        // is drawn a second time over the victim for the first 0.2 s of that
                        // phase.
                        if(phase < 3)spriteList[0].Draw(spriteBatch);

                        drawBlood(spriteBatch);

                        ParticleManager.Draw(spriteBatch);
                        if (phase >= 3)
                        {
                            foreach (HockeyMan h in victims)
                            {
                                h.Draw(spriteBatch);
                            }
                        }
                        if (phase >= 3 && phaseTimer <= 0.2f) drawBlood(spriteBatch);

                        if(phase >= 3)
                        {
                            GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -300);
                            GameOver.Draw(spriteBatch);
                        }
                    }
                    break;

                case 7:
                    //Germany
                    spriteBatch.Draw(Game1.GermanyScreen, Camera.position + Camera.ScreenCenter + new Vector2(-512, -384), new Rectangle(0, 0, 256, 192), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);

                    if (win)
                    {
                        if (TeamManager.teamList[7].winnerTextSprite.currentFrame == 3)
                        {
                            Overlay.trophySprite.Draw(spriteBatch);
                            TeamManager.teamList[7].flagSprite.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(180, -120);
                            TeamManager.teamList[7].flagSprite.tintColor = Color.Azure;
                            TeamManager.teamList[7].flagSprite.Draw(spriteBatch);
                            TeamManager.teamList[7].flagSprite2.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-260, -120);
                            TeamManager.teamList[7].flagSprite2.tintColor = Color.Azure;
                            TeamManager.teamList[7].flagSprite2.Draw(spriteBatch);

                            TeamManager.teamList[7].logo.Draw(spriteBatch);
                        }
                        TeamManager.teamList[7].winnerTextSprite.Draw(spriteBatch);

                        foreach (Sprite s in spriteList)
                        {
                            s.DrawShadow(spriteBatch);
                        }
                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }
                    }
                    else
                    {
                        // Germany loss: blood goes under everything from phase 3, and over the
                        // sprites during the rain of phase 2. GameOver is drawn both before and
                        // after the sprites.
                        if (phase > 2) drawBlood(spriteBatch);
                        GameOver.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-334, -200);
                        GameOver.Draw(spriteBatch);

                        foreach (Sprite s in spriteList2)
                        {
                            s.Draw(spriteBatch);
                        }

                        foreach (Sprite s in spriteList)
                        {
                            s.Draw(spriteBatch);
                        }

                        if (phase == 2) drawBlood(spriteBatch);
                        GameOver.Draw(spriteBatch);
                    }
                    break;
            }

            // Teams 3, 4 and 7, and any id outside 0 to 7, do not draw ParticleManager inside
            // their branch, so it is drawn here, above their sprites.
            if (teamID != 2 && teamID != 0 && teamID != 1 && teamID != 5 && teamID != 6) ParticleManager.Draw(spriteBatch);
            // The border covers go above the whole scene so nothing drawn outside the 1024 by 768
            // area shows, and the two fades go above the covers.
            DrawBlackBorder(spriteBatch);
            // A single texel stretched over the viewport, first with fader as its alpha for the
            // fade-in, then with fadeOutFader for the fade-out.
            spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * fader);
            spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * fadeOutFader);

            // The 600 by 371 frame texture at scale 4 is 2400 by 1484 pixels. The offset of -1200,
            // -742 is exactly half of that, so it is centered on ScreenCenter without
            // Camera.position.
            spriteBatch.Draw(Game1.TvTexture, Camera.ScreenCenter + new Vector2(-1200, -742),
                    new Rectangle(0, 0, 600, 371), Color.White, 0f, new Vector2(0, 0), 4f, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Moves each cover to its edge and draws it. Because this runs every frame, the covers
        /// follow the camera. Relative to center, the top band spans y -984 to -384 and the bottom
        /// 384 to 984, starting at x -600; the left spans x -1112 to -512 and the right 512 to
        /// 1112, starting at y 0.
        /// </summary>
        public static void DrawBlackBorder(SpriteBatch spriteBatch)
        {
            TopCover.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-600, -984);
            TopCover.Draw(spriteBatch);

            BottomCover.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-600, 384);
            BottomCover.Draw(spriteBatch);

            LeftCover.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(-1112, 0);
            LeftCover.Draw(spriteBatch);

            RightCover.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(512, 0);
            RightCover.Draw(spriteBatch);
        }

        /// <summary>
        /// Adds count × ParticleManager.bloodVolume particles to bloodNoFade, truncated, so 40 at
        /// 0.5 gives 20 and 2 at 0.4 gives 0. The velocity argument only sets the direction. Each
        /// particle turns it by -15 to 15 degrees, gives it a speed of 50 to 224 and adds 0.3 ×
        /// baseVelocity. A zero velocity stays zero, so the particles then move only by the base
        /// part.
        /// </summary>
        public static void addBloodLeak(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {

            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }

            Vector2 newVelocity;
            Matrix tempMatrix;
            int tempAngle;

            float fcount = count;
            count = (int)(fcount * ParticleManager.bloodVolume);

            for (int i = 0; i < count; i++)
            {
                tempAngle = rand.Next(-15, 16);
                tempMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(tempAngle));
                newVelocity = Vector2.Transform(velocity, tempMatrix);

                //particles are too aggressive and we don't need so much blood

                Particle p = new Particle(origin, Game1.Assets, ParticleManager.squareParticle, baseVelocity * 0.3f + newVelocity * (float)(rand.Next(50, 225)) , new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 700f, 150, Color.Red);
                // Scale 4 to 7, a timer head start of 0 to 0.275, and a coin flip between red and
                // dark red.
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.timer += ((float)rand.Next(0, 12) / 100f) * 2.5f;
                p.noExpire = true; //won't disappear
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                bloodNoFade.Add(p);
            }
        }

        /// <summary>
        /// Same recipe as addBloodLeak, but five times faster (speed 250 to 1120). It passes 1000
        /// instead of 700 to Particle and gives a timer head start of 0 to 0.6.
        /// </summary>
        public static void addBloodLeak2(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {

            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }

            Vector2 newVelocity;
            Matrix tempMatrix;
            int tempAngle;

            float fcount = count;
            count = (int)(fcount * ParticleManager.bloodVolume);

            for (int i = 0; i < count; i++)
            {
                tempAngle = rand.Next(-15, 16);
                tempMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(tempAngle));
                newVelocity = Vector2.Transform(velocity, tempMatrix);

                //particles are too aggressive and we don't need so much blood

                Particle p = new Particle(origin, Game1.Assets, ParticleManager.squareParticle, baseVelocity * 0.3f + newVelocity * (float)(rand.Next(50, 225)) * 5f, new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 1000f, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.timer += ((float)rand.Next(0, 25) / 100f) * 2.5f;
                p.noExpire = true; //won't disappear
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                bloodNoFade.Add(p);
            }
        }

        /// <summary>
        /// Builds particles exactly as addBloodLeak2 does, line for line, so a change to one does
        /// not reach the other.
        /// </summary>
        public static void addBloodLeak3(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {

            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }

            Vector2 newVelocity;
            Matrix tempMatrix;
            int tempAngle;

            float fcount = count;
            count = (int)(fcount * ParticleManager.bloodVolume);

            for (int i = 0; i < count; i++)
            {
                tempAngle = rand.Next(-15, 16);
                tempMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(tempAngle));
                newVelocity = Vector2.Transform(velocity, tempMatrix);

                //particles are too aggressive and we don't need so much blood

                Particle p = new Particle(origin, Game1.Assets, ParticleManager.squareParticle, baseVelocity * 0.3f + newVelocity * (float)(rand.Next(50, 225)) * 5f, new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 1000f, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.timer += ((float)rand.Next(0, 25) / 100f) * 2.5f;
                p.noExpire = true; //won't disappear
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                bloodNoFade.Add(p);
            }
        }

        /// <summary>
        /// Like addBloodLeak2 but with a ±45 degree spread, for a wider fan. The Sweden loss uses
        /// it for its upward bursts.
        /// </summary>
        public static void addBloodLeak4(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {

            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }

            Vector2 newVelocity;
            Matrix tempMatrix;
            int tempAngle;

            float fcount = count;
            count = (int)(fcount * ParticleManager.bloodVolume);

            for (int i = 0; i < count; i++)
            {
                tempAngle = rand.Next(-45, 46);
                tempMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(tempAngle));
                newVelocity = Vector2.Transform(velocity, tempMatrix);

                //particles are too aggressive and we don't need so much blood

                Particle p = new Particle(origin, Game1.Assets, ParticleManager.squareParticle, baseVelocity * 0.3f + newVelocity * (float)(rand.Next(50, 225)) * 5f, new Vector2(rand.Next(-3, 4), rand.Next(3, 9)), 1000f, 150, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.timer += ((float)rand.Next(0, 25) / 100f) * 2.5f;
                p.noExpire = true; //won't disappear
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                bloodNoFade.Add(p);
            }
        }

        /// <summary>
        /// Narrow jets with a ±15 degree spread at a speed of 500 to 599. Each particle gets
        /// acceleration (0, 6), and 800 instead of 150 is passed to Particle. The Germany loss
        /// calls this every frame for a continuous stream.
        /// </summary>
        public static void addBloodRain(Vector2 origin, Vector2 velocity, int count, Vector2 baseVelocity)
        {

            if (velocity != Vector2.Zero)
            {
                velocity.Normalize();
            }

            Vector2 newVelocity;
            Matrix tempMatrix;
            int tempAngle;

            float fcount = count;
            count = (int)(fcount * ParticleManager.bloodVolume);

            for (int i = 0; i < count; i++)
            {
                tempAngle = rand.Next(-15, 16);
                tempMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(tempAngle));
                newVelocity = Vector2.Transform(velocity, tempMatrix);

                //particles are too aggressive and we don't need so much blood

                Particle p = new Particle(origin, Game1.Assets, ParticleManager.squareParticle, baseVelocity * 0.3f + newVelocity * (float)(rand.Next(500, 600)), new Vector2(0, (float)(rand.Next(1, 16))), 700f, 800, Color.Red);
                p.scale = rand.Next(4, 8);
                p.particleColor = Color.Red;
                p.timer += ((float)rand.Next(0, 12) / 100f) * 2.5f;
                p.acceleration = new Vector2(0, 6);
                p.noExpire = true; //won't disappear
                if (rand.Next(0, 2) == 0)
                {
                    p.TintColor = Color.DarkRed;
                    p.particleColor = Color.DarkRed;
                }
                bloodNoFade.Add(p);
            }
        }

        /// <summary>
        /// Walks bloodNoFade from the end, so RemoveAt does not skip the element that moves into a
        /// removed slot. Past a quarter of its duration, most teams' particles lose 30% of their
        /// velocity each frame and their acceleration is cleared. At 60 fps that leaves about 3
        /// percent of the speed after 10 frames. Canada and Sweden instead let airborne particles
        /// fall with acceleration (0, 20) until they pass a floor 296 or 200 below center, and damp
        /// them after that.
        /// </summary>
        public static void updateBlood(GameTime gameTime)
        {
            for (int i = bloodNoFade.Count - 1; i >= 0; i--)
            {
                bloodNoFade[i].Update(gameTime);

                if (bloodNoFade[i].DurationProgress > 0.25)
                {
                    if (teamID != 4 && teamID != 3)
                    {
                        bloodNoFade[i].velocity = bloodNoFade[i].velocity * 0.7f;
                        bloodNoFade[i].acceleration = Vector2.Zero;
                    }
                    else
                    {
                        //Canada - shiny!
                        if(teamID == 4)
                        {
                            if(bloodNoFade[i].worldLocation.Y > Camera.Position.Y + Camera.ScreenCenter.Y + 296)
                            {
                                bloodNoFade[i].velocity = bloodNoFade[i].velocity * 0.7f;
                                bloodNoFade[i].acceleration = Vector2.Zero;
                            }
                            else
                            {
                                bloodNoFade[i].acceleration = new Vector2(0, 20f);
                            }
                        }
                        else
                        {
                            if (bloodNoFade[i].worldLocation.Y > Camera.Position.Y + Camera.ScreenCenter.Y + 200)
                            {
                                bloodNoFade[i].velocity = bloodNoFade[i].velocity * 0.7f;
                                bloodNoFade[i].acceleration = Vector2.Zero;
                            }
                            else
                            {
                                bloodNoFade[i].acceleration = new Vector2(0, 20f);
                            }
                        }
                    }
                }
                if(NKLossMode) if(bloodNoFade[i].worldLocation.Y <= Camera.position.Y + Camera.ScreenCenter.Y + 250)
                    {
                        bloodNoFade[i].scale = 4f;
                    }
                if(teamID==6) //Czechia
                {
                    if (bloodNoFade[i].worldLocation.Y <= Camera.position.Y + Camera.ScreenCenter.Y + 270)
                    {
                        bloodNoFade[i].scale = 4f;
                    }
                }

                // Removal depends on Particle.Expired, and every particle added by this class has
                // noExpire set.
                if (bloodNoFade[i].Expired)
                {
                    bloodNoFade.RemoveAt(i);
                }
            }
        }

        public static void drawBlood(SpriteBatch spriteBatch)
        {
            foreach (Particle p in bloodNoFade)
            {
                p.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Draws only the particles whose timer is at most delay. The Sweden loss passes 0.4.
        /// </summary>
        public static void drawBloodConditional(SpriteBatch spriteBatch, float delay) //Sweden ..
        {
            foreach (Particle p in bloodNoFade)
            {
                if (p.timer <= delay) p.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Runs when the fade-out completes. It clears the loss flags and the camera, stops the
        /// music and the insect loop, and puts victory's volume back to the full mix level that the
        /// fade lowered. The sprite lists are left as they are until the next
        /// triggerEndOfGameScreen empties them.
        /// </summary>
        public static void cleanUp()
        {
            RussiaLossMode = false;
            NKLossMode = false;
            USALossMode = false;
            Camera.position = new Vector2(0, 0);
            MusicManager.pauseAllMusic();
            // doom is checked for null before use, and it is stopped only if it is playing.
            if (MusicManager.doom != null)
            {
                if (MusicManager.doom.State == SoundState.Playing) MusicManager.doom.Stop();
            }
            MusicManager.victory.Volume = 1f * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
            // skeeterSound is created only by a Finland loss, so it can be null here. The
            // reference is kept after stopping, and a later run that stops it again does so on the
            // same instance.
            if (skeeterSound != null)
            {
                skeeterSound.Stop();
            }
        }
    }
}
