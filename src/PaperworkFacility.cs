/*
 * Runs the paperwork-facility stage as one static class. loadLocation builds the room's sprites,
 * physics walls, navigation data and dialogue. Update advances every timer each frame, carries
 * papers along the belts into the shredder, and reacts to where the player, the supervisor
 * (NPCs[0]) and the goons are. Draw and DrawDeskLayer render the room in two layered passes.
 * Player interaction enters through scanActionableLocations, which maps a nearby spot to a case
 * number for generateDialogeBox. Case 12 starts a six-button input sequence that ends in
 * triggerSuccessSequence or triggerErrorSequence, and five finished sequences lead to the ringing
 * phone. All state is shared static data, so loadLocation must run before Update or either draw
 * method touches the sprites it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Resources;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics;
using FarseerPhysics.Factories;


namespace BloodHockey
{
    /// <summary>
    /// Has no instance state: every field and method is static, so only one facility exists at a
    /// time. Each loadLocation call replaces the previous sprites in these fields instead of
    /// building a second room.
    /// </summary>
    class PaperworkFacility
    {
        //sprites
        public static Sprite mainSprite;
        /// <summary>
        /// Foreground room artwork drawn by DrawDeskLayer rather than Draw. Like mainSprite it uses
        /// a 342×192 source at scale 4, so it covers 1368×768 display units starting at the origin.
        /// </summary>
        public static Sprite deskLayer;
        /// <summary>
        /// The small, medium, large, corner and shredder belt fields are all created in
        /// loadLocation and added to levelSprites. From then on Update animates them and Draw
        /// renders them beneath the papers; nothing else here reads them one by one.
        /// </summary>
        public static Sprite smallBelt1;
        public static Sprite smallBelt2;
        public static Sprite smallBelt3;
        public static Sprite smallBelt4;
        public static Sprite smallBelt5;
        public static Sprite smallBelt6;
        public static Sprite smallBelt7;
        public static Sprite smallBelt8;
        public static Sprite smallBelt9;
        public static Sprite smallBelt10;
        public static Sprite smallBelt11;
        public static Sprite smallBelt12;
        public static Sprite mediumBelt1;
        public static Sprite mediumBelt2;
        public static Sprite mediumBelt3;
        public static Sprite mediumBelt4;
        public static Sprite mediumBelt5;
        public static Sprite mediumBelt6;
        public static Sprite mediumBelt7;
        public static Sprite mediumBelt8;
        public static Sprite mediumBelt9;
        public static Sprite mediumBelt10;
        public static Sprite mediumBelt11;
        public static Sprite mediumBelt12;
        public static Sprite shredderBelt1;
        public static Sprite shredderBelt2;
        public static Sprite shredderBelt3;
        public static Sprite shredderBelt4;
        public static Sprite largeBelt1;
        public static Sprite largeBelt2;
        public static Sprite largeBelt3;
        public static Sprite largeBelt4;
        public static Sprite largeBelt5;
        public static Sprite largeBelt6;
        public static Sprite largeBelt7;
        public static Sprite largeBelt8;
        public static Sprite cornerBelt1;
        public static Sprite cornerBelt2;

        /// <summary>
        /// Two halves of the shredder. The base is in levelSprites and is animated there. The top
        /// is drawn by DrawDeskLayer, and Update copies the base's current frame into it each tick
        /// so both halves show the same frame. triggerShredder speeds both up together.
        /// </summary>
        public static Sprite ShredMaster5000;
        public static Sprite ShredMaster5000Top;

        /// <summary>
        /// Blinking marker that Update moves every frame: over the phone at (667, 424) while it
        /// rings, and back to (578, 440) otherwise.
        /// </summary>
        public static Sprite redPointer;

        /// <summary>
        /// Desk phone resting at (670, 444). Update jitters it by up to 3 units on each axis while
        /// phoneTimer is within phoneTime.
        /// </summary>
        public static Sprite phone;

        /// <summary>
        /// Guard at the left exit. It starts at X -61, just past the -60 threshold Update checks,
        /// so it stays still. When a character is stunned at the exit, Update places it at X -5,
        /// and it then walks back left 0.5 units per frame.
        /// </summary>
        public static Sprite guard;

        /// <summary>
        /// The paper tubes go into levelSprites2, which Draw renders after paperSprites. A paper
        /// spawned at Y 244 and heading for the belt is therefore covered while it passes a tube,
        /// which spans Y 264 to 328 (a 16-unit-tall source at scale 4).
        /// </summary>
        public static Sprite paperTube1;
        public static Sprite paperTube2;
        public static Sprite paperTube3;
        public static Sprite paperTube4;
        public static Sprite paperTube5;
        public static Sprite paperTube6;
        public static Sprite paperTube7;
        public static Sprite paperTube8;
        public static Sprite paperTube9;
        public static Sprite paperTube10;
        public static Sprite paperTube11;
        public static Sprite paperTube12;

        /// <summary>
        /// Two-frame typing animation at the player's desk. Update advances it only while
        /// paperworkInts holds a sequence.
        /// </summary>
        public static Sprite protagTyping;

        /// <summary>
        /// A 2×5 source tinted black at scale 600 becomes a 1200×3000 block. loadLocation places
        /// its left edge at X -601.
        /// </summary>
        public static Sprite blackCover;

        /// <summary>
        /// Button prompts shared by every slot of the input sequence. drawPaperWorkSequence moves
        /// and re-tints the same sprite before each Draw call for each slot holding that button's
        /// value.
        /// </summary>
        public static Sprite xButton;
        public static Sprite yButton;
        public static Sprite aButton;
        public static Sprite bButton;

        //list of location specific level sprites which are drawn below the player
        public static List<Sprite> levelSprites = new List<Sprite>();

        //list of location specific level sprites which are drawn above the player
        public static List<Sprite> levelSprites2 = new List<Sprite>();

        //list of camera sprites
        public static List<Sprite> cameraSprites = new List<Sprite>();

        //list of sprites sorted by vertical location
        public static List<Sprite> sortedSprites = new List<Sprite>();

        //list of physics bodies
        public static List<Body> physicsBodies = new List<Body>();

        //Bob dialogue
        public static List<TextBubble> bobDialogue = new List<TextBubble>();

        //misc dialogue
        public static List<TextBubble> miscDialogue = new List<TextBubble>();

        //paperwork dialogue
        public static List<TextBubble> paperworkDialogue = new List<TextBubble>();

        //lists of locations on paperwork facility to be activated
        public static List<Vector2> actionableLocations = new List<Vector2>();

        //list of barriers for roomba
        public static List<Rectangle> barriers = new List<Rectangle>();

        //list of vector2's for waypoints
        public static List<Vector2> navigationWaypoints = new List<Vector2>();

        //list of numbers that are generated for the button mashing events
        public static List<int> paperworkInts = new List<int>();

        //paperwork progress
        public static int paperworkProgress = 0;

        /// <summary>
        /// Counts finished input sequences, whether they succeed or fail: triggerSuccessSequence
        /// and triggerErrorSequence each add one. Once it reaches 5 and no misc dialogue is open,
        /// Update starts the phone delay. Answering the phone and triggerAlarm set it back to 0.
        /// </summary>
        public static int paperworkCounter = 0;

        //paper sprites
        public static List<Sprite> paperSprites = new List<Sprite>();

        //transport belt rectangles within the level
        public static Rectangle topHorizontalBelt = new Rectangle (0, 352, 1248, 32);
        /// <summary>
        /// The two belt areas, in display units, that Update uses to push bodies. XNA's
        /// Rectangle.Contains includes the left and top edges but not the right and bottom. So the
        /// horizontal strip covers X 0–1247, Y 352–383, and the vertical one covers X 1240–1271, Y
        /// 352–519. A body at X 1240–1247, Y 352–383 lies in both and gets both impulses.
        /// </summary>
        public static Rectangle topVerticalBelt = new Rectangle(1240, 352, 32, 168);

        //belt speeds
        public static float paperTimer = 0f;
        /// <summary>
        /// paperTimer counts up in Update, and each time it reaches paperTime one paper spawns and
        /// the timer restarts from 0. Papers therefore appear about once per second of scaled time,
        /// and any time beyond 1 is dropped.
        /// </summary>
        public static float paperTime = 1f;

        //forcefield timer
        public static float forceTimer = 0f;

        //start delay timer
        public static float startDelayTimer = 0f;

        //gameover timer
        public static float gameOverTimer = -1f;

        //dialogue counter for all telephone machine dialogue triggers
        public static int dialogueCounter = 0;

        //paper belt spawn point list
        public static List<Vector2> paperSpawnPoints = new List<Vector2>();

        //random number generator
        public static Random rand = new Random();

        //shredder timer
        public static float shredderTimer = 3f;
        /// <summary>
        /// shredderTimer starts at 3, already past shredderDuration, so the shredder runs slowly
        /// and emits no blood until triggerShredder sets it to 0. It then stays fast and bleeding
        /// for 1 second. Anything within 60 display units of shredderDeathSpot is shredded.
        /// </summary>
        public static float shredderDuration = 1f;
        public static Vector2 shredderDeathSpot = new Vector2(1264f, 508f);

        //question counter
        public static int questionCounter = 0;
        /// <summary>
        /// questionCounter indexes the current entry of paperworkDialogue for checkSelection.
        /// errorCounter counts failed input sequences and is reset here only by loadLocation and
        /// resetVariables.
        /// </summary>
        public static int errorCounter = 0;

        //secretary woman machines timers
        public static float phoneTimer = 3f;
        /// <summary>
        /// Each timer/time pair is a shake window: the timer is set to 0 when the machine fires,
        /// Update counts it up, and the sprite shakes while timer &lt;= time. The starting values 3
        /// and 1.1 are already past 0.9 and 1, so neither machine shakes right after loading.
        /// </summary>
        public static float phoneTime = 0.9f;
        public static float printerTimer = 1.1f;
        public static float printerTime = 1f;
        
        public static float phoneDelayTimer = 0f;
        /// <summary>
        /// phoneDelayTimer only accumulates while Update's ring conditions hold, and it triggers
        /// the ring at 3 seconds. Only resetVariables sets it back to 0. After the first ring it
        /// therefore stays at or above 3, and later rings start as soon as those conditions hold
        /// again.
        /// </summary>
        public static float phoneDelayTime = 3f;
        

        public static float phonePauseTimer = 0f;
        /// <summary>
        /// Gap between repeats of the ring sound. While the phone rings, Update adds delta only
        /// when the sound has stopped, and replays the sound once the gap reaches 1 second.
        /// </summary>
        public static float phonePauseTime = 1f;

        /// <summary>
        /// Selects which phone conversation case 21 plays next. It steps from 0 to 4 and wraps back
        /// to 0 after the fifth conversation.
        /// </summary>
        public static int phoneIterator = 0;


        // rage sequence timer
        public static float rageSequenceTimer = 0f;
        /// <summary>
        /// While rageSequence is set, Update counts rageSequenceTimer up. At 0.85 Update ends the
        /// rage, enables punching and queues the punch-learned bubbles.
        /// </summary>
        public static float ragesequenceTime = 0f;


        //game over music volume fader
        public static float GameOVerMusicVolumeFaderAmount = 2f;
        /// <summary>
        /// GameOverMusicVolumeFader starts at GameOVerMusicVolumeFaderAmount (2) and falls by 0.5
        /// per second after death. The music volume uses the value clamped to 0–1, so it stays full
        /// for the first 2 seconds and reaches silence after 4.
        /// </summary>
        public static float GameOverMusicVolumeFader;


        //bools to control which areas are triggered
        public static bool isPhoneRinging = false;
        /// <summary>
        /// Stage flags. guardsSpawned stops Update from calling triggerGoonAttack more than once.
        /// alarmTriggered switches dialogue, camera frames and movement locks to their post-alarm
        /// forms. rageSequence runs the rage countdown in Update.
        /// </summary>
        public static bool guardsSpawned = false;
        public static bool alarmTriggered = false;
        public static bool rageSequence = false;

        //physics bodies
        public static Body topWall;
        /// <summary>
        /// Scenery colliders that loadLocation creates in Game1.storyWorld. Farseer centres a
        /// rectangle on its body position, so topWall (1044×184 at (520, 252)) spans display X -2
        /// to 1042 and Y 160 to 344.
        /// </summary>
        public static Body bottomWall;
        public static Body divider1;
        public static Body divider2;
        public static Body divider3;
        public static Body divider4;
        public static Body divider5;
        public static Body divider6;
        public static Body divider7;
        public static Body divider8;
        public static Body divider9;
        public static Body divider10;
        public static Body divider11;
        public static Body divider12;
        public static Body divider13;
        public static Body divider14;
        public static Body paperBarrier1;
        public static Body paperBarrier2;
        public static Body paperBarrier3;

        //sound effects
        public static SoundEffectInstance shreddering;
        /// <summary>
        /// Kept as instances so their State can be checked. triggerShredder and triggerPhoneRinging
        /// start them only when they are not already playing, so repeated triggers do not restart
        /// the sound.
        /// </summary>
        public static SoundEffectInstance phoneRing;

        //printer
        public static Sprite printerSprite;


        //draw location
        public static void Draw (SpriteBatch spriteBatch)
        {
            // Draw order sets the layering: the room, then belts and the other levelSprites, then
            // the moving papers, then the tubes in levelSprites2 so they cover papers passing
            // under them, and finally the security cameras on top.
            mainSprite.Draw(spriteBatch);

            foreach (Sprite sprite in levelSprites)
            {
                sprite.Draw(spriteBatch);
            }

            foreach (Sprite paperSprite in paperSprites)
            {
                //papers on the conveyer belts
                paperSprite.Draw(spriteBatch);
            }
            foreach (Sprite sprite in levelSprites2)
            {
                sprite.Draw(spriteBatch);
            }
            foreach (Sprite sprite in cameraSprites)
            {
                //cameras
                sprite.Draw(spriteBatch);
            }

            //DEBUG
            spriteBatch.DrawString(Game1.font2, "dbg:" + StoryManager.playerSprite[0].paperworkHealth, new Vector2(500, 500), Color.Azure);
        }

        /// <summary>
        /// Second render pass, separate from Draw. The desk layer goes first, so the phone,
        /// shredder top, guard, black cover and printer drawn after it appear over it.
        /// </summary>
        public static void DrawDeskLayer(SpriteBatch spriteBatch)
        {
            deskLayer.Draw(spriteBatch);
            phone.Draw(spriteBatch);
            ShredMaster5000Top.Draw(spriteBatch);
            guard.Draw(spriteBatch);
            blackCover.Draw(spriteBatch);
            printerSprite.Draw(spriteBatch);
        }


        //load assets
        public static void loadLocation()
        {
            // Rebuilds the whole room from scratch. It empties every shared list, resets timers
            // and flags through resetVariables, then recreates each sprite, wall body, waypoint,
            // spot and dialogue bubble. Each call adds a new set of wall bodies to
            // Game1.storyWorld.
            startDelayTimer = 0f;

            Camera.Zoom = Camera.ResolutionZoom;
            // Every list must be emptied before it is refilled. Without this, a second load would
            // double the belts, spots and spawn points, and the index-based case numbers in
            // generateDialogeBox would no longer match their spots.
            barriers.Clear();
            navigationWaypoints.Clear();
            levelSprites.Clear();
            levelSprites2.Clear();
            cameraSprites.Clear();
            sortedSprites.Clear();
            physicsBodies.Clear();
            bobDialogue.Clear();
            miscDialogue.Clear();
            paperworkDialogue.Clear();
            actionableLocations.Clear();
            paperworkInts.Clear();
            paperSpawnPoints.Clear();
            paperSprites.Clear();
            

            // Restores the fader to 2 so the music fade in Update starts from full volume after a
            // restart.
            GameOverMusicVolumeFader = GameOVerMusicVolumeFaderAmount;

            // resetVariables also clears StoryManager.Goons, so goons for this stage have to be
            // added after this call.
            resetVariables();

            // gameOverTimer starts at -1 and grows at half speed once the player is dead. Game
            // over is therefore requested after (2 - (-1)) / 0.5 = 6 seconds.
            gameOverTimer = -1f;

            dialogueCounter = 0;
            errorCounter = 0;

            paperworkCounter = 0;

            // The 342×192 background at scale 4 fills 1368×768 display units from (0, 0). All
            // belt, wall, spot and waypoint coordinates below use these same display units.
            mainSprite = new Sprite(new Vector2(0, 0), Game1.PaperworkFacility_, new Rectangle(0, 0, 342, 192), Vector2.Zero);
            mainSprite.scale = 4;
            mainSprite.relativeCenter = new Vector2(0f, 0f);


            //main sprites
            deskLayer = new Sprite(new Vector2(0, 0), Game1.PPFDeskLayer, new Rectangle(0, 0, 342, 192), Vector2.Zero);
            deskLayer.scale = 4;
            deskLayer.relativeCenter = new Vector2(0f, 0f);

            //shredder and phone sound effects
            shreddering = Game1.shredding.CreateInstance();
            // The volume is the menu sound-effect setting times 0.4, read once when the location
            // loads.
            shreddering.Volume = 0.4f * MenuManager.sfxVolume;

            phoneRing = Game1.phoneRing.CreateInstance();
            phoneRing.Volume = 0.4f * MenuManager.sfxVolume;

            //protag animated sprite for button mashing sequences
            protagTyping = new Sprite(new Vector2(604, 456), Game1.mainCharacter, new Rectangle(50, 75, 25, 25), Vector2.Zero);
            protagTyping.scale = 4;
            protagTyping.AddFrame(new Rectangle(75, 75, 25, 25));
            protagTyping.frameTime = 0.2f;

            //black cover for game over screen
            blackCover = new Sprite(new Vector2(-601, 340), Game1.Assets, new Rectangle(231, 283, 2, 5), Vector2.Zero);
            blackCover.tintColor = Color.Black;
            blackCover.scale = 600;

            // Starts at X -61, mirrored horizontally. See the guard field for how Update moves it.
            guard = new Sprite(new Vector2(-61, 340), Game1.miscCharacters, new Rectangle(200, 125, 25, 25), Vector2.Zero);
            guard.scale = 4;
            guard.effects = SpriteEffects.FlipHorizontally;

            //barriers for roomba "AI"
            barriers.Add(new Rectangle(0, 420, 44, 244));
            barriers.Add(new Rectangle(140, 420, 76, 244));
            barriers.Add(new Rectangle(312, 420, 76, 244));
            barriers.Add(new Rectangle(484, 420, 76, 244));
            barriers.Add(new Rectangle(656, 420, 76, 244));
            barriers.Add(new Rectangle(828, 420, 76, 244));
            barriers.Add(new Rectangle(1000, 420, 44, 244));

            navigationWaypoints.Add(new Vector2(88, 396));
            navigationWaypoints.Add(new Vector2(260, 396));
            navigationWaypoints.Add(new Vector2(432, 396));
            navigationWaypoints.Add(new Vector2(604, 396));
            navigationWaypoints.Add(new Vector2(776, 396));
            navigationWaypoints.Add(new Vector2(948, 396));
            navigationWaypoints.Add(new Vector2(1116, 396));

            //top belt assets
            largeBelt1 = new Sprite(new Vector2(12, 360), Game1.PPFAssets, new Rectangle(1, 25, 100, 7), Vector2.Zero);
            largeBelt1.scale = 4;
            largeBelt1.frameTime = 0.25f;
            largeBelt1.relativeCenter = new Vector2(0, 0);
            largeBelt1.AddFrame(new Rectangle(1, 34, 100, 7));
            levelSprites.Add(largeBelt1);

            largeBelt2 = new Sprite(new Vector2(400, 360), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt2.scale = 4;
            largeBelt2.frameTime = 0.25f;
            largeBelt2.relativeCenter = new Vector2(0, 0);
            largeBelt2.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt2);

            largeBelt3 = new Sprite(new Vector2(800, 360), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt3.scale = 4;
            largeBelt3.frameTime = 0.25f;
            largeBelt3.relativeCenter = new Vector2(0, 0);
            largeBelt3.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt3);

            largeBelt4 = new Sprite(new Vector2(840, 360), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt4.scale = 4;
            largeBelt4.frameTime = 0.25f;
            largeBelt4.relativeCenter = new Vector2(0, 0);
            largeBelt4.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt4);

            //bottom belt assets
            largeBelt5 = new Sprite(new Vector2(0, 664), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt5.scale = 4;
            largeBelt5.frameTime = 0.25f;
            largeBelt5.relativeCenter = new Vector2(0, 0);
            largeBelt5.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt5);

            largeBelt6 = new Sprite(new Vector2(400, 664), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt6.scale = 4;
            largeBelt6.frameTime = 0.25f;
            largeBelt6.relativeCenter = new Vector2(0, 0);
            largeBelt6.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt6);

            largeBelt7 = new Sprite(new Vector2(800, 664), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt7.scale = 4;
            largeBelt7.frameTime = 0.25f;
            largeBelt7.relativeCenter = new Vector2(0, 0);
            largeBelt7.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt7);

            largeBelt8 = new Sprite(new Vector2(840, 664), Game1.PPFAssets, new Rectangle(0, 25, 100, 7), Vector2.Zero);
            largeBelt8.scale = 4;
            largeBelt8.frameTime = 0.25f;
            largeBelt8.relativeCenter = new Vector2(0, 0);
            largeBelt8.AddFrame(new Rectangle(0, 34, 100, 7));
            levelSprites.Add(largeBelt8);
            
            //first column belt assets
            smallBelt1 = new Sprite(new Vector2(80, 240), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt2 = new Sprite(new Vector2(252, 240), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt3 = new Sprite(new Vector2(424, 240), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt4 = new Sprite(new Vector2(596, 240), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt5 = new Sprite(new Vector2(768, 240), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt6 = new Sprite(new Vector2(940, 240), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt7 = new Sprite(new Vector2(80, 544), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt8 = new Sprite(new Vector2(252, 544), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt9 = new Sprite(new Vector2(424, 544), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt10 = new Sprite(new Vector2(596, 544), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt11 = new Sprite(new Vector2(768, 544), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);
            smallBelt12 = new Sprite(new Vector2(940, 544), Game1.PPFAssets, new Rectangle (50, 0, 25, 25), Vector2.Zero);

            smallBelt1.scale = 4;
            smallBelt2.scale = 4;
            smallBelt3.scale = 4;
            smallBelt4.scale = 4;
            smallBelt5.scale = 4;
            smallBelt6.scale = 4;
            smallBelt7.scale = 4;
            smallBelt8.scale = 4;
            smallBelt9.scale = 4;
            smallBelt10.scale = 4;
            smallBelt11.scale = 4;
            smallBelt12.scale = 4;

            // Each small and medium belt alternates its two frames every 0.25 seconds, the same
            // rate as the large belts.
            smallBelt1.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt1.frameTime = 0.25f;
            smallBelt2.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt2.frameTime = 0.25f;
            smallBelt3.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt3.frameTime = 0.25f;
            smallBelt4.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt4.frameTime = 0.25f;
            smallBelt5.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt5.frameTime = 0.25f;
            smallBelt6.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt6.frameTime = 0.25f;
            smallBelt7.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt7.frameTime = 0.25f;
            smallBelt8.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt8.frameTime = 0.25f;
            smallBelt9.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt9.frameTime = 0.25f;
            smallBelt10.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt10.frameTime = 0.25f;
            smallBelt11.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt11.frameTime = 0.25f;
            smallBelt12.AddFrame(new Rectangle(75, 0, 25, 25));
            smallBelt12.frameTime = 0.25f;

            levelSprites.Add(smallBelt1);
            levelSprites.Add(smallBelt2);
            levelSprites.Add(smallBelt3);
            levelSprites.Add(smallBelt4);
            levelSprites.Add(smallBelt5);
            levelSprites.Add(smallBelt6);
            levelSprites.Add(smallBelt7);
            levelSprites.Add(smallBelt8);
            levelSprites.Add(smallBelt9);
            levelSprites.Add(smallBelt10);
            levelSprites.Add(smallBelt11);
            levelSprites.Add(smallBelt12);


            //second column belt assets

            mediumBelt1 = new Sprite(new Vector2(80, 332), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt2 = new Sprite(new Vector2(252, 332), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt3 = new Sprite(new Vector2(424, 332), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt4 = new Sprite(new Vector2(596, 332), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt5 = new Sprite(new Vector2(768, 332), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt6 = new Sprite(new Vector2(940, 332), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt7 = new Sprite(new Vector2(80, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt8 = new Sprite(new Vector2(252, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt9 = new Sprite(new Vector2(424, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt10 = new Sprite(new Vector2(596, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt11 = new Sprite(new Vector2(768, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);
            mediumBelt12 = new Sprite(new Vector2(940, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), Vector2.Zero);

            mediumBelt1.scale = 4;
            mediumBelt2.scale = 4;
            mediumBelt3.scale = 4;
            mediumBelt4.scale = 4;
            mediumBelt5.scale = 4;
            mediumBelt6.scale = 4;
            mediumBelt7.scale = 4;
            mediumBelt8.scale = 4;
            mediumBelt9.scale = 4;
            mediumBelt10.scale = 4;
            mediumBelt11.scale = 4;
            mediumBelt12.scale = 4;

            mediumBelt1.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt1.frameTime = 0.25f;
            mediumBelt2.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt2.frameTime = 0.25f;
            mediumBelt3.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt3.frameTime = 0.25f;
            mediumBelt4.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt4.frameTime = 0.25f;
            mediumBelt5.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt5.frameTime = 0.25f;
            mediumBelt6.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt6.frameTime = 0.25f;
            mediumBelt7.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt7.frameTime = 0.25f;
            mediumBelt8.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt8.frameTime = 0.25f;
            mediumBelt9.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt9.frameTime = 0.25f;
            mediumBelt10.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt10.frameTime = 0.25f;
            mediumBelt11.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt11.frameTime = 0.25f;
            mediumBelt12.AddFrame(new Rectangle(25, 0, 25, 25));
            mediumBelt12.frameTime = 0.25f;

            levelSprites.Add(mediumBelt1);
            levelSprites.Add(mediumBelt2);
            levelSprites.Add(mediumBelt3);
            levelSprites.Add(mediumBelt4);
            levelSprites.Add(mediumBelt5);
            levelSprites.Add(mediumBelt6);
            levelSprites.Add(mediumBelt7);
            levelSprites.Add(mediumBelt8);
            levelSprites.Add(mediumBelt9);
            levelSprites.Add(mediumBelt10);
            levelSprites.Add(mediumBelt11);
            levelSprites.Add(mediumBelt12);


            //corner belt assets

            cornerBelt1 = new Sprite(new Vector2(1236, 356), Game1.PPFAssets, new Rectangle (0, 50, 25, 25), new Vector2(0, 0));
            cornerBelt1.scale = 4;
            cornerBelt1.AddFrame(new Rectangle(25, 50, 25, 25));
            cornerBelt1.frameTime = 0.25f;
            levelSprites.Add(cornerBelt1);

            cornerBelt2 = new Sprite(new Vector2(1244, 660), Game1.PPFAssets, new Rectangle (0, 50, 25, 25), new Vector2(0, 0));
            cornerBelt2.scale = 4;
            cornerBelt2.AddFrame(new Rectangle(25, 50, 25, 25));
            cornerBelt2.frameTime = 0.25f;
            cornerBelt2.rotation = MathHelper.ToRadians(90); //lazy rotation
            levelSprites.Add(cornerBelt2);


            //shredder belt assets


            shredderBelt1 = new Sprite(new Vector2(1236, 384), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), new Vector2(0, 0));
            shredderBelt1.scale = 4;
            shredderBelt1.AddFrame(new Rectangle(25, 0, 25, 25));
            shredderBelt1.frameTime = 0.25f;
            levelSprites.Add(shredderBelt1);

            // At rest the shredder base alternates frames every 0.1 seconds. triggerShredder drops
            // this to 0.03, and Update restores 0.1 once shredderTimer passes shredderDuration.
            ShredMaster5000 = new Sprite(new Vector2(1243, 463), Game1.PPFAssets, new Rectangle(0, 75, 50, 50), new Vector2(0, 0));
            ShredMaster5000.scale = 4;
            ShredMaster5000.AddFrame(new Rectangle(50, 75, 50, 50));
            ShredMaster5000.frameTime = 0.1f;
            levelSprites.Add(ShredMaster5000);

            // Same sheet frames cut to 39 rows and placed 18 units higher. The top is not in
            // levelSprites: Update updates it directly and overwrites its frame with the base's.
            ShredMaster5000Top = new Sprite(new Vector2(1243, 445), Game1.PPFAssets, new Rectangle(0, 75, 50, 39), new Vector2(0, 0));
            ShredMaster5000Top.scale = 4;
            ShredMaster5000Top.AddFrame(new Rectangle(50, 75, 50, 39));
            ShredMaster5000Top.frameTime = 0.1f;

            shredderBelt2 = new Sprite(new Vector2(1236, 548), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), new Vector2(0, 0));
            shredderBelt2.scale = 4;
            shredderBelt2.AddFrame(new Rectangle(25, 0, 25, 25));
            shredderBelt2.frameTime = 0.25f;
            levelSprites.Add(shredderBelt2);

            shredderBelt2 = new Sprite(new Vector2(1236, 580), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), new Vector2(0, 0));
            shredderBelt2.scale = 4;
            shredderBelt2.AddFrame(new Rectangle(25, 0, 25, 25));
            shredderBelt2.frameTime = 0.25f;
            levelSprites.Add(shredderBelt2);

            shredderBelt3 = new Sprite(new Vector2(1236, 612), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), new Vector2(0, 0));
            shredderBelt3.scale = 4;
            shredderBelt3.AddFrame(new Rectangle(25, 0, 25, 25));
            shredderBelt3.frameTime = 0.25f;
            levelSprites.Add(shredderBelt3);

            shredderBelt4 = new Sprite(new Vector2(1236, 636), Game1.PPFAssets, new Rectangle (0, 0, 25, 25), new Vector2(0, 0));
            shredderBelt4.scale = 4;
            shredderBelt4.AddFrame(new Rectangle(25, 0, 25, 25));
            shredderBelt4.frameTime = 0.25f;
            levelSprites.Add(shredderBelt4);

            //draw after player assets

            //paper tubes
            paperTube1 = new Sprite(new Vector2(84, 264), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube1.scale = 4;
            paperTube1.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube1);

            paperTube2 = new Sprite(new Vector2(256, 264), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube2.scale = 4;
            paperTube2.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube2);

            paperTube3 = new Sprite(new Vector2(428, 264), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube3.scale = 4;
            paperTube3.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube3);

            paperTube4 = new Sprite(new Vector2(600, 264), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube4.scale = 4;
            paperTube4.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube4);

            paperTube5 = new Sprite(new Vector2(772, 264), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube5.scale = 4;
            paperTube5.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube5);

            paperTube6 = new Sprite(new Vector2(944, 264), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube6.scale = 4;
            paperTube6.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube6);

            paperTube7 = new Sprite(new Vector2(84, 568), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube7.scale = 4;
            paperTube7.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube7);

            paperTube8 = new Sprite(new Vector2(256, 568), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube8.scale = 4;
            paperTube8.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube8);

            paperTube9 = new Sprite(new Vector2(428, 568), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube9.scale = 4;
            paperTube9.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube9);

            paperTube10 = new Sprite(new Vector2(600, 568), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube10.scale = 4;
            paperTube10.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube10);

            paperTube11 = new Sprite(new Vector2(772, 568), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube11.scale = 4;
            paperTube11.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube11);

            paperTube12 = new Sprite(new Vector2(944, 568), Game1.PPFAssets, new Rectangle (75, 50, 6, 16), new Vector2(0, 0));
            paperTube12.scale = 4;
            paperTube12.relativeCenter = new Vector2(0f, 00f);
            levelSprites2.Add(paperTube12);

           

            //physics body assets
            //body factory walls
            topWall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(1044f), ConvertUnits.ToSimUnits(184f), 1f);
            // Rectangles are built around the body origin and the position is assigned afterwards,
            // so these coordinates are centres, not corners.
            topWall.Position = ConvertUnits.ToSimUnits(new Vector2(520f, 252f));

            bottomWall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(1044f), ConvertUnits.ToSimUnits(184f), 1f);
            // bottomWall, 1044×184 centred at (520, 556), spans Y 464 to 648. The strip between it
            // and topWall, Y 344 to 464, is the aisle along which the waypoints at Y 396 run.
            bottomWall.Position = ConvertUnits.ToSimUnits(new Vector2(520f, 556f));

            // Extents in display units: paperBarrier1 spans X 1046–1290, Y 218–342; paperBarrier2
            // spans X 1282–1334, Y 312–472; paperBarrier3 spans X 1046–1210, Y 494–594.
            paperBarrier1 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(244f), ConvertUnits.ToSimUnits(124f), 1f);
            paperBarrier1.Position = ConvertUnits.ToSimUnits(new Vector2(1168f, 280f));

            paperBarrier2 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(52f), ConvertUnits.ToSimUnits(160f), 1f);
            paperBarrier2.Position = ConvertUnits.ToSimUnits(new Vector2(1308f, 392f));

            paperBarrier3 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(164f), ConvertUnits.ToSimUnits(100f), 1f);
            paperBarrier3.Position = ConvertUnits.ToSimUnits(new Vector2(1128f, 544f));

            //desk dividing walls
            divider1 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider1.Position = ConvertUnits.ToSimUnits(new Vector2(4f, 454f));

            divider2 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider2.Position = ConvertUnits.ToSimUnits(new Vector2(176f, 454f));

            divider3 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider3.Position = ConvertUnits.ToSimUnits(new Vector2(348f, 454f));

            divider4 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider4.Position = ConvertUnits.ToSimUnits(new Vector2(520f, 454f));
            
            divider5 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider5.Position = ConvertUnits.ToSimUnits(new Vector2(692f, 454f));

            divider6 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider6.Position = ConvertUnits.ToSimUnits(new Vector2(864f, 454f));

            divider7 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(44f), ConvertUnits.ToSimUnits(68f), 1f);
            divider7.Position = ConvertUnits.ToSimUnits(new Vector2(1020f, 454f));

            divider8 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider8.Position = ConvertUnits.ToSimUnits(new Vector2(4f, 150f));

            divider9 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider9.Position = ConvertUnits.ToSimUnits(new Vector2(176f, 150f));

            divider10 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider10.Position = ConvertUnits.ToSimUnits(new Vector2(348f, 150f));

            divider11 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider11.Position = ConvertUnits.ToSimUnits(new Vector2(520f, 150f));

            divider12 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider12.Position = ConvertUnits.ToSimUnits(new Vector2(692f, 150f));

            divider13 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(76f), ConvertUnits.ToSimUnits(68f), 1f);
            divider13.Position = ConvertUnits.ToSimUnits(new Vector2(864f, 150f));

            divider14 = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(44f), ConvertUnits.ToSimUnits(68f), 1f);
            divider14.Position = ConvertUnits.ToSimUnits(new Vector2(1020f, 150f));

            //paper spawn points
            paperSpawnPoints.Add(new Vector2(94, 244));
            paperSpawnPoints.Add(new Vector2(266, 244));
            paperSpawnPoints.Add(new Vector2(438, 244));
            paperSpawnPoints.Add(new Vector2(610, 244));
            paperSpawnPoints.Add(new Vector2(782, 244));
            paperSpawnPoints.Add(new Vector2(954, 244));
            paperSpawnPoints.Add(new Vector2(94, 548));
            paperSpawnPoints.Add(new Vector2(266, 548));
            paperSpawnPoints.Add(new Vector2(438, 548));
            paperSpawnPoints.Add(new Vector2(782, 548));
            paperSpawnPoints.Add(new Vector2(954, 548));


            //camera sprites
            Sprite camera1 = new Sprite(new Vector2(91, 296), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera1.AddFrame(new Rectangle(25, 125, 7, 6));
            camera1.FrameTime = 3f;
            camera1.scale = 4;
            camera1.currentFrame = rand.Next(0, 2);
            camera1.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera1);

            Sprite camera2 = new Sprite(new Vector2(263, 296), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera2.AddFrame(new Rectangle(25, 125, 7, 6));
            camera2.FrameTime = 3f;
            camera2.scale = 4;
            camera2.currentFrame = rand.Next(0, 2);
            camera2.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera2);

            Sprite camera3 = new Sprite(new Vector2(435, 296), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera3.AddFrame(new Rectangle(25, 125, 7, 6));
            camera3.FrameTime = 3f;
            camera3.scale = 4;
            camera3.currentFrame = rand.Next(0, 2);
            camera3.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera3);

            Sprite camera4 = new Sprite(new Vector2(607, 296), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera4.AddFrame(new Rectangle(25, 125, 7, 6));
            camera4.FrameTime = 3f;
            camera4.scale = 4;
            camera4.currentFrame = rand.Next(0, 2);
            camera4.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera4);

            Sprite camera5 = new Sprite(new Vector2(779, 296), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera5.AddFrame(new Rectangle(25, 125, 7, 6));
            camera5.FrameTime = 3f;
            camera5.scale = 4;
            camera5.currentFrame = rand.Next(0, 2);
            camera5.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera5);

            Sprite camera6 = new Sprite(new Vector2(951, 296), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera6.AddFrame(new Rectangle(25, 125, 7, 6));
            camera6.FrameTime = 3f;
            camera6.scale = 4;
            camera6.currentFrame = rand.Next(0, 2);
            camera6.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera6);


            Sprite camera7 = new Sprite(new Vector2(91, 600), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera7.AddFrame(new Rectangle(25, 125, 7, 6));
            camera7.FrameTime = 3f;
            camera7.scale = 4;
            camera7.currentFrame = rand.Next(0, 2);
            camera7.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera7);

            Sprite camera8 = new Sprite(new Vector2(263, 600), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera8.AddFrame(new Rectangle(25, 125, 7, 6));
            camera8.FrameTime = 3f;
            camera8.scale = 4;
            camera8.currentFrame = rand.Next(0, 2);
            camera8.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera8);

            Sprite camera9 = new Sprite(new Vector2(435, 600), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera9.AddFrame(new Rectangle(25, 125, 7, 6));
            camera9.FrameTime = 3f;
            camera9.scale = 4;
            camera9.currentFrame = rand.Next(0, 2);
            camera9.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera9);

            Sprite camera10 = new Sprite(new Vector2(607, 600), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera10.AddFrame(new Rectangle(25, 125, 7, 6));
            camera10.FrameTime = 3f;
            camera10.scale = 4;
            camera10.currentFrame = rand.Next(0, 2);
            camera10.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera10);

            Sprite camera11 = new Sprite(new Vector2(779, 600), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera11.AddFrame(new Rectangle(25, 125, 7, 6));
            camera11.FrameTime = 3f;
            camera11.scale = 4;
            camera11.currentFrame = rand.Next(0, 2);
            camera11.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera11);

            Sprite camera12 = new Sprite(new Vector2(951, 600), Game1.PPFAssets, new Rectangle(0, 125, 7, 6), Vector2.Zero);
            camera12.AddFrame(new Rectangle(25, 125, 7, 6));
            camera12.FrameTime = 3f;
            camera12.scale = 4;
            camera12.currentFrame = rand.Next(0, 2);
            camera12.timeForCurrentFrame = (rand.Next(0, 101) / 100f) * 3f;
            cameraSprites.Add(camera12);

            //Bob Dialogue
            TextBubble bob1 = new TextBubble(new Vector2(-169, -187), "\"yeah hi, welcome to the paperwork", "processing facility.\"", TextBubble.TextType.plain, false, true, "supervisor");
            bob1.pointer = true;
            bobDialogue.Add(bob1);

            TextBubble bob2 = new TextBubble(new Vector2(-169, -187), "\"Our goal is to deliver an authentic replica", "experience of an office job.\"", TextBubble.TextType.plain, false, true, "supervisor");
            bob2.pointer = true;
            bobDialogue.Add(bob2);

            TextBubble bob3 = new TextBubble(new Vector2(-169, -187), "\"Research suggests an office job can help", "give an individual a sense of purpose and", "meaning.\"", TextBubble.TextType.plain, false, true, "supervisor");
            bob3.pointer = true;
            bobDialogue.Add(bob3);

            TextBubble bob4 = new TextBubble(new Vector2(-169, -187), "\"your job here will be to fill out as much", "simulated paperwork as possible. I'll be here", "to criticize you for any errors you make.\"", TextBubble.TextType.plain, false, true, "supervisor");
            bob4.pointer = true;
            bobDialogue.Add(bob4);


            TextBubble bob5 = new TextBubble(new Vector2(-169, -187), "\"I hope your new career experience will", "give you great satisfaction. Now please get", "started on your paperwork.\"", TextBubble.TextType.plain, false, true, "supervisor");
            bob5.pointer = true;
            bobDialogue.Add(bob5);


            // Two 0.3-second frames. The marker starts over the desk at (578, 440), the same
            // position Update restores whenever the phone is not ringing.
            redPointer = new Sprite(new Vector2(578, 440), Game1.PPFAssets, new Rectangle(75, 125, 7, 6), Vector2.Zero);
            redPointer.scale = 4;
            redPointer.AddFrame(new Rectangle(50, 125, 7, 6));
            redPointer.frameTime = 0.3f;


            //list of actionable locations
            actionableLocations.Add(new Vector2(524, 336));
            actionableLocations.Add(new Vector2(352, 336));
            actionableLocations.Add(new Vector2(176, 336));
            actionableLocations.Add(new Vector2(36, 336));
            actionableLocations.Add(new Vector2(700, 336));
            actionableLocations.Add(new Vector2(868, 336));
            actionableLocations.Add(new Vector2(1004, 336));

            actionableLocations.Add(new Vector2(448, 468));
            actionableLocations.Add(new Vector2(276, 468));
            actionableLocations.Add(new Vector2(104, 468));
            actionableLocations.Add(new Vector2(792, 468));
            actionableLocations.Add(new Vector2(964, 468));
            actionableLocations.Add(new Vector2(596, 468));

            // The phone is not in actionableLocations. scanActionableLocations checks for it
            // separately, at (672, 448).
            phone = new Sprite(new Vector2(670, 444), Game1.PPFAssets, new Rectangle (100, 125, 4, 3), Vector2.Zero);
            phone.scale = 4;

            //moveButton add
            aButton = new Sprite(new Vector2(0f, 0f), Game1.Assets, new Rectangle(125, 375, 12, 12), Vector2.Zero);
            aButton.scale = 4f;
            bButton = new Sprite(new Vector2(0f, 0f), Game1.Assets, new Rectangle(150, 375, 12, 12), Vector2.Zero);
            bButton.scale = 4f;
            xButton = new Sprite(new Vector2(0f, 0f), Game1.Assets, new Rectangle(175, 375, 12, 12), Vector2.Zero);
            xButton.scale = 4f;
            yButton = new Sprite(new Vector2(0f, 0f), Game1.Assets, new Rectangle(200, 375, 12, 12), Vector2.Zero);
            yButton.scale = 4f;

            //printer asset
            printerSprite = new Sprite(new Vector2(609, 533), Game1.PPFAssets, new Rectangle (25, 150, 6, 6), Vector2.Zero);
            printerSprite.scale = 4;
           
        }
        
        //spawnPaper method
        public static void spawnPaper(Vector2 location)
        {
            // Creates a 4×4 paper (16×16 after scale 4) at the given point and adds it to
            // paperSprites. From then on Update moves it, redirects it between lanes and removes
            // it at the shredder.
            Sprite paper = new Sprite(location, Game1.PPFAssets, new Rectangle(50, 50, 4, 4), new Vector2(0f, 30f));
            paper.scale = 4;
            paperSprites.Add(paper);

        }

        //Shredder sequence
        public static void triggerShredder()
        {
            // Setting shredderTimer to 0 restarts the 1-second fast, bleeding phase in Update even
            // if one is already running. Overlapping triggers therefore extend the phase rather
            // than stack.
            shredderTimer = 0f;
            ShredMaster5000.frameTime = 0.03f;
            ShredMaster5000Top.frameTime = 0.03f;
            if (shreddering.State != SoundState.Playing)
                shreddering.Play();
            Camera.shakeCamera();
            Camera.shakeTimer = -0.8f;
        }
        
        //trigger phone ringing
        public static void triggerPhoneRinging()
        {
            // Setting phoneTimer to 0 shakes the phone for 0.9 seconds. The flag makes Update move
            // the marker to the phone, keep the ring repeating and stop the delay countdown. It
            // also lets scanActionableLocations accept the phone.
            phoneTimer = 0f;
            isPhoneRinging = true;
            if (phoneRing.State != SoundState.Playing)
                phoneRing.Play();
            
        }
        
        //trigger goon attack
        public static void triggerGoonAttack()
        {
            // Gives every goon a player-type waypoint plus a random frame (0 or 1) and a random
            // frame time (0 to 0.16 seconds), so the goons do not animate in step. guardsSpawned
            // then stops Update from calling this again on every frame.
            foreach (Goon g in StoryManager.Goons)
            {
                g.waypoints.Add(new NPCWaypoint(NPCWaypoint.WaypointType.player));
                g.currentFrame = rand.Next(0, 2);
                g.timeForCurrentFrame = rand.Next(0, 101) / 100f * 0.16f;
            }
            
            guardsSpawned = true;

        }

        //trigger alarm
        public static void triggerAlarm()
        {
            
            // Acts only once, because alarmTriggered blocks repeats, and is also skipped while the
            // fight music is already playing. It swaps the stage music, clears the ringing flag
            // and resets paperworkCounter so the phone countdown does not start during the fight.
            if (StoryManager.fightMusic.State != SoundState.Playing && alarmTriggered == false)
            {
                StoryManager.hellevator.Stop();
                StoryManager.fightMusic.Play();
                // The volume is set after Play, using the music option times the global volume,
                // the same product the game-over fade applies to the hellevator track.
                StoryManager.fightMusic.Volume = MusicManager.optionsMusicVolume * MusicManager.globalVolume;
                isPhoneRinging = false;
                paperworkCounter = 0;
                Game1.alarm.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                alarmTriggered = true;
            }
        }


        //update
        public static void Update(GameTime gameTime)
        {
            // Every timer advances by scaled game time, so GameManager.timeScale speeds up or
            // slows all of them together. The sprite Update calls below still receive the unscaled
            // gameTime.
            float delta = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            paperTimer += delta;
            shredderTimer += delta;
            phoneTimer += delta;
            forceTimer += delta;
            printerTimer += delta;
            startDelayTimer += delta;

            // Death sequence. gameOverTimer rises and the fader falls, both at half speed. From -1
            // the timer needs 3 units to reach 2, so game over is requested 6 seconds after death.
            // The fader falls from 2 and only starts lowering the clamped volume after 2 seconds.
            if (!StoryManager.playerSprite[0].alive)
            {
                gameOverTimer += delta * 0.5f;
                GameOverMusicVolumeFader -= delta * 0.5f;
                StoryManager.hellevator.Volume = MathHelper.Clamp(GameOverMusicVolumeFader, 0f, 1f) * MusicManager.globalVolume * MusicManager.optionsMusicVolume;
                if (gameOverTimer >= 2f)
                    StoryManager.triggerGameOver();
            }

            if (rageSequence)
            {
                rageSequenceTimer += delta;
                // When the 0.85-second rage ends, the player goes idle, punching is enabled and
                // two misc bubbles are queued. The first is a red learned line with currentText
                // already filled and letterCounter set to 99. The second is an instruction whose
                // loaded symbol uses the same source rectangle as bButton.
                if (rageSequenceTimer >= 0.85f)
                {
                    rageSequence = false;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    Game1.punchLearned.Play(0.4f * MenuManager.sfxVolume, 0f, 0f);
                    TextBubble punchLearned = new TextBubble(new Vector2(-241, -164), "Basic punch learned!", TextBubble.TextType.plain, false, true);
                    punchLearned.currentText = "Basic punch learned!";
                    punchLearned.letterCounter = 99;
                    punchLearned.color = StoryManager.killerRed;
                    punchLearned.pointer = false;
                    miscDialogue.Add(punchLearned);
                    TextBubble punchLearned2 = new TextBubble(new Vector2(-241, -164), "Press    to beat your supervisor to death.", TextBubble.TextType.plain, false, true);
                    miscDialogue.Add(punchLearned2);
                    punchLearned2.pointer = false;
                    punchLearned2.pointerLocation = TextBubble.PointerLocation.top;
                    punchLearned2.loadSymbol(new Vector2(88, 15), new Rectangle(150, 375, 12, 12), Game1.Assets, 9);
                    StoryManager.playerSprite[0].punchingEnabled = true;
                }
            }

            //phone starts ringing after enough paperwork
            if (paperworkCounter >= 5 && miscDialogue.Count == 0 && isPhoneRinging == false)
            {
                // The delay only runs after five finished sequences, while no misc bubble is open
                // and the phone is silent. Reading a poster or an error message therefore pauses
                // the countdown.
                phoneDelayTimer += delta;
                if (phoneDelayTimer >= phoneDelayTime)
                {
                    triggerPhoneRinging();
                }
            }

            // NPCs[0] serves as the supervisor throughout this class. When its animation enters
            // the seizure state, the goons are sent after the player, once.
            if (StoryManager.NPCs[0].currentAnimationState == NPC.AnimationState.seizure && guardsSpawned == false)
            {
                //add waypoints and trigger macho man
                triggerGoonAttack();
            }
            if (guardsSpawned)
            {

            }

            // Ring pattern: the sound plays, and once it has stopped phonePauseTimer counts up to
            // 1 second before the next play. Each replay also restarts phoneTimer, so the phone
            // shakes with every ring.
            if (isPhoneRinging == true)
            {
                //redPointer active on phone
                redPointer.worldLocation = new Vector2(667, 424);
                if (phoneRing.State != SoundState.Playing && phonePauseTimer >= phonePauseTime)
                {
                    phoneRing.Play();
                    phonePauseTimer = 0f;
                    phoneTimer = 0f;
                }
                else if (phoneRing.State == SoundState.Playing)
                {
                
                }
                else 
                {
                    phonePauseTimer += delta;
                }
            }
            else
            redPointer.worldLocation = new Vector2(578, 440);

            //shredder slows down again after shredding
            if (shredderTimer >= shredderDuration)
            {
                ShredMaster5000.frameTime = 0.1f;
                ShredMaster5000Top.frameTime = 0.1f;
            }
            else
            {
                ParticleManager.addBloodRain(new Vector2(1248, 436), new Vector2(0, -50), 10, new Vector2(0, 0));
            }

            if (phoneTimer <= phoneTime)
            {
                // rand.Next(-3, 4) returns -3 to 3 because its upper bound is exclusive, so the
                // phone jitters within a 7×7 box around its rest point. The printer below uses -2
                // to 2.
                phone.worldLocation = new Vector2(670, 444) + new Vector2(rand.Next(-3, 4), rand.Next(-3, 4));
            }
            else
                phone.worldLocation = new Vector2(670, 444);

            if (printerTimer <= printerTime)
            {
                printerSprite.worldLocation = new Vector2(609, 533) + new Vector2(rand.Next(-2, 3), rand.Next(-2, 3));
            }
            else
                printerSprite.worldLocation = new Vector2(609, 533);

            // Until the alarm, the supervisor is pulled back to (640, 408) whenever it is more
            // than 10 display units away, by adding a waypoint there on every frame it is out of
            // range.
            if (Vector2.Distance(ConvertUnits.ToDisplayUnits(StoryManager.NPCs[0].body.Position), new Vector2(640, 408)) > 10)
            {
                if (alarmTriggered == false)
                StoryManager.NPCs[0].waypoints.Add(new NPCWaypoint(new Vector2(640, 408)));
            }

            //level sprite update
            foreach (Sprite s in levelSprites)
            {
                // Belts, the shredder base and the other levelSprites animate every frame whether
                // or not the alarm has gone off, unlike the cameras.
                s.Update(gameTime);
            }
            if (alarmTriggered == false)
            {
                foreach (Sprite s in cameraSprites)
                {
                    s.Update(gameTime);
                }
            }
            else
            {
                //go towards player
                foreach (Sprite s in cameraSprites)
                {
                    // Compares the display-unit X of the player's body with the camera's
                    // worldLocation X: frame 0 when the player is to the right, frame 1 otherwise,
                    // including at equal X.
                    if (ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position.X) > s.worldLocation.X)
                    {
                        s.currentFrame = 0;
                    }
                    else
                        s.currentFrame = 1;
                }
            }

            //shredder sprite update

            ShredMaster5000Top.Update(gameTime);
            // The top half's Update runs its own animation timer, but its frame is then
            // overwritten with the base's, so after this line both halves always match.
            ShredMaster5000Top.currentFrame = ShredMaster5000.currentFrame;


            //paper sprite update
            for(int i = paperSprites.Count - 1; i >= 0; i--)
            {
                // The loop walks backwards so RemoveAt(i) only shifts entries that have already
                // been visited.
                paperSprites[i].Update(gameTime);
                
                //paper belt switch
                if ((paperSprites[i].worldLocation.Y > 370 && paperSprites[i].worldLocation.Y < 410) && paperSprites[i].worldLocation.X < 1200)
                {
                    // A paper entering Y 370–410 left of X 1200 is snapped to exactly Y 370 and
                    // sent right at 30. Snapping keeps every paper in the lane on the same line,
                    // whatever its entry speed.
                    paperSprites[i].worldLocation = new Vector2(paperSprites[i].worldLocation.X, 370);
                    paperSprites[i].velocity = new Vector2(30, 0);
                }

                // The lower lane does the same: Y 674–700 snaps to exactly 674 and the paper moves
                // right.
                if ((paperSprites[i].worldLocation.Y > 674 && paperSprites[i].worldLocation.Y < 700) && paperSprites[i].worldLocation.X < 1200)
                {
                    paperSprites[i].worldLocation = new Vector2(paperSprites[i].worldLocation.X, 674);
                    paperSprites[i].velocity = new Vector2(30, 0);
                }

                // At X 1250 the top lane turns down and the bottom lane turns up, toward the
                // shredder between them. The exact Y comparisons work because the snap set Y to
                // exactly 370 or 674 and the rightward velocity has no vertical part.
                if (paperSprites[i].worldLocation.X >= 1250)
                {
                    if (paperSprites[i].worldLocation.Y == 370)
                        paperSprites[i].velocity = new Vector2(0, 30);
                    if (paperSprites[i].worldLocation.Y == 674)
                        paperSprites[i].velocity = new Vector2(0, -30);
                }

                //paper shredding
                if (Vector2.Distance(paperSprites[i].worldLocation, new Vector2(1248, 496)) < 10f)
                {
                    
                    // Papers moving along the vertical run near X 1250 pass within 10 units of
                    // (1248, 496) and are removed there. For example, at (1250, 490) the distance
                    // is about 6.3.
                    paperSprites.RemoveAt(i);

                }

                
            }

            //paper spawning
            if (paperTimer >= paperTime)
            {
                // Resetting to 0 drops any time beyond paperTime. rand.Next(Count) returns 0 to
                // Count - 1, so every listed spawn point can be chosen.
                paperTimer = 0;
                spawnPaper(paperSpawnPoints[rand.Next(paperSpawnPoints.Count())]);
            }

            // The outer if has no braces but governs the whole throttled block: belts push bodies
            // only while the player's paperworkHealth is above 0, and forceTimer keeps growing in
            // the meantime. The 0.0166-second throttle gives about 60 pushes per second regardless
            // of frame rate.
            if (StoryManager.playerSprite[0].paperworkHealth > 0)
            if (forceTimer >= 0.0166f)
            {
                // forceTimer restarts at 0 instead of subtracting 0.0166, so one long frame
                // produces one push, not several.
                forceTimer = 0;
                foreach (Body b in physicsBodies)
                {
                    //paper moving physics body applied on paper belt
                    if (StoryManager.playerSprite[0].activeMovement)
                    {
                        // Each body in physicsBodies that lies in a belt rectangle gets a 1.5-unit
                        // impulse along that belt, converted to simulation units. Pushes only
                        // happen while the player has activeMovement, so the belts pause whenever
                        // the code above has frozen the player.
                        if (topHorizontalBelt.Contains((int)ConvertUnits.ToDisplayUnits(b.Position.X), (int)ConvertUnits.ToDisplayUnits(b.Position.Y)))
                        {
                            b.ApplyLinearImpulse(ConvertUnits.ToSimUnits(new Vector2(1.5f, 0)));
                        }

                        if (topVerticalBelt.Contains((int)ConvertUnits.ToDisplayUnits(b.Position.X), (int)ConvertUnits.ToDisplayUnits(b.Position.Y)))
                        {
                            b.ApplyLinearImpulse(ConvertUnits.ToSimUnits(new Vector2(0, 1.5f)));
                        }
                    }
                }


            }
            


            //protag typing sprite update
            if (paperworkInts.Count > 0)
            {
                protagTyping.Update(gameTime);
            }

            // Walking left past X -20 stuns the player, pushes them back with (20, 0) and puts the
            // guard at X -5. The stunned-state check keeps this from firing again while the stun
            // lasts.
            if (StoryManager.playerSprite[0].worldLocation.X < -20 && StoryManager.playerSprite[0].currentAnimationState != Protag.AnimationState.stunned)
            {
                StoryManager.playerSprite[0].getStunned(new Vector2(20f, 0f));
                guard.worldLocation = new Vector2(-5, 340);
            }

            // The supervisor gets the same treatment at the left exit.
            if (StoryManager.NPCs[0].worldLocation.X < -20 && StoryManager.NPCs[0].currentAnimationState != NPC.AnimationState.stunned)
            {
                StoryManager.NPCs[0].getStunned(new Vector2(20f, 0f));
                guard.worldLocation = new Vector2(-5, 340);
            }

            // The guard slides left 0.5 units per frame, not per second, until it is at or below
            // -60. From -5 that takes 110 frames, about 1.8 seconds at 60 frames per second.
            if (guard.worldLocation.X > -60)
            {
                guard.worldLocation =  new Vector2(guard.WorldLocation.X - 0.5f, guard.worldLocation.Y);
            }

            //shredder death
            foreach (NPC n in StoryManager.NPCs)
            {
                // Any NPC within 60 display units of shredderDeathSpot (1264, 508) is shredded.
                // The shredder effect starts, and the body is moved to (6666, -6666), given
                // directly in simulation units, with movement turned off. That puts it far outside
                // later range checks.
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(n.body.Position), shredderDeathSpot) <= 60f)
                {
                    triggerShredder();
                    n.body.Position = new Vector2(6666f, -6666f);
                    n.activeMovement = false;
                }
            }
            foreach (Goon n in StoryManager.Goons)
            {
                // Goons are not removed. Each is sent back to its spawnPoint, converted from
                // display to simulation units, so it can come back.
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(n.body.Position), shredderDeathSpot) <= 60f)
                {
                    triggerShredder();
                    n.body.Position = ConvertUnits.ToSimUnits(n.spawnPoint);
                }
            }
            // The alive check makes player death in the shredder fire only once. Zeroing movement
            // and velocity leaves the body where it is, and the death branch at the top of Update
            // then runs the game-over countdown.
            if (Vector2.Distance(ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position), shredderDeathSpot) <= 60f && StoryManager.playerSprite[0].alive == true)
            {
                StoryManager.playerSprite[0].alive = false;
                StoryManager.playerSprite[0].activeMovement = false;
                StoryManager.playerSprite[0].body.LinearVelocity = Vector2.Zero;
                triggerShredder();
                
            }
            
        }

        //actionable locations scan
        public static void scanActionableLocations()
        {


            // index mirrors each spot's position in actionableLocations because generateDialogeBox
            // uses it as the case number. The closest two spots are 136 units apart, so at most
            // one can be within the 40-unit range at a time.
            int index = 0;

            foreach (Vector2 v in actionableLocations)
            {
                if (Vector2.Distance(ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position), v) <= 40)
                {
                    // A spot in range plays the select sound and opens its dialogue before the
                    // movement rules below are applied.
                    Game1.MenuSelect.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                    generateDialogeBox(index, v);
                    // Before the alarm, every spot locks movement and zeroes velocity, but while
                    // the phone rings the desk (index 12) gives movement straight back. After the
                    // alarm, only the desk is exempt from locking.
                    if (alarmTriggered == false)
                    {
                        StoryManager.playerSprite[0].activeMovement = false;
                        StoryManager.playerSprite[0].body.LinearVelocity = Vector2.Zero;
                        //ignore phone locations
                        if (isPhoneRinging && index == 12)
                        {
                            StoryManager.playerSprite[0].activeMovement = true;
                        }
                    }
                    else
                    {
                        if (index != 12)
                        {
                            StoryManager.playerSprite[0].activeMovement = false;
                            StoryManager.playerSprite[0].body.LinearVelocity = Vector2.Zero;
                        }
                    }
                   

                }
                index++;

            }
            
            //detect boss distance, priorities
            if (Vector2.Distance(ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position), new Vector2(672f, 448f)) <= 40f && isPhoneRinging == true)
            {
                //phone!
                Game1.MenuSelect.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                // The phone is checked after the loop, at (672, 448). That is about 79 units from
                // the desk spot (596, 468), so the two are never in range together. Answering
                // plays the next phone conversation, clears the ringing flag and restarts
                // paperworkCounter.
                generateDialogeBox(21, new Vector2(672f, 448f));
                StoryManager.playerSprite[0].activeMovement = false;
                StoryManager.playerSprite[0].body.LinearVelocity = Vector2.Zero;
                isPhoneRinging = false;
                paperworkCounter = 0;
            }
            else if (Vector2.Distance(ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position), ConvertUnits.ToDisplayUnits(StoryManager.NPCs[0].body.Position)) <= 30)
            {
                //boss!
                Game1.MenuSelect.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                // Because of the else, the supervisor is checked only when the phone is not
                // answered, at 30 units from the player. Its bubble is placed relative to the
                // supervisor's screen position.
                generateDialogeBox(20, ConvertUnits.ToDisplayUnits(StoryManager.NPCs[0].body.Position));
                StoryManager.playerSprite[0].activeMovement = false;
                StoryManager.playerSprite[0].body.LinearVelocity = Vector2.Zero;
                
            }

        }

        //generate interaction dialogue boxes

        public static void generateDialogeBox(int selection, Vector2 location)
        {
            // Every goon's velocity is zeroed first, whatever the selection, including case 12
            // where no bubble appears.
            stopGoonMovement();

            switch (selection)
            {
                case 0:
                    // Posters 0–6 each add one bubble and turn the player to face up, toward the
                    // poster row at Y 336.
                    TextBubble poster1 = new TextBubble(new Vector2(-241, -187), "\"a citizen has no need for privacy", "if they have nothing to hide.\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster1);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 1:
                    TextBubble poster2 = new TextBubble(new Vector2(-241, -187), "\"Just say 'no' to non-government endorsed", "narcotics!\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster2);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 2:
                    TextBubble poster3 = new TextBubble(new Vector2(-241, -187), "\"improve your life with a government", "approved alcoholic beverage.\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster3);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 3:
                    TextBubble poster4 = new TextBubble(new Vector2(-241, -187), "\"video games cause violence, racism, sexism,", "classism, insubordination and chronic", "substance abuse.\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster4);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 4:
                    TextBubble poster5 = new TextBubble(new Vector2(-241, -187), "\"herbal compounds poison a citizen's", "capacity for obeisance.\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster5);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 5:
                    TextBubble poster6 = new TextBubble(new Vector2(-241, -187), "\"Before injecting narcotics, look for", "the official seal of government approval .\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster6);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 6:
                    TextBubble poster7 = new TextBubble(new Vector2(-241, -187), "\"video games cause violence, racism, sexism,", "classism, insubordination and chronic", "substance abuse.\"", TextBubble.TextType.plain, false, true, "poster");
                    miscDialogue.Add(poster7);
                    StoryManager.playerSprite[0].direction = Protag.Direction.up;
                    StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.upIdle;
                    break;

                case 7:
                    if (!alarmTriggered)
                    {
                        TextBubble coworker1 = new TextBubble(new Vector2(-241, 44), "\"...if they move my desk one more time...\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker1);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else
                    {
                        TextBubble coworker1 = new TextBubble(new Vector2(-241, 44), "\"...I have always wanted to do that myself.\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker1);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    break;

                case 8:
                    if (!alarmTriggered)
                    {
                        TextBubble coworker2 = new TextBubble(new Vector2(-241, 44), "\"hey it's you! remember me? we got", "assigned to the same facility! that is", "pretty cool.\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker2);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else
                    {
                        TextBubble coworker2 = new TextBubble(new Vector2(-241, 44), "\"you aren't supposed to do that! they", "are going to execute you now!\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker2);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    break;

                case 9:
                    if (!alarmTriggered)
                    {
                        TextBubble coworker3 = new TextBubble(new Vector2(-241, 44), "\"stay away from the exit right there.", "we aren't allowed to leave until the end", "of the shift.\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker3);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else
                    {
                        TextBubble coworker3 = new TextBubble(new Vector2(-241, 44), "\"please don't involve me in this.\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker3);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    break;

                case 10:
                    if (!alarmTriggered)
                    {
                        TextBubble coworker4 = new TextBubble(new Vector2(-241, 44), "\"why does this thing keep saying there's", "a paperjam?\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker4);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else
                    {
                        TextBubble coworker4 = new TextBubble(new Vector2(-241, 44), "\"I just want some breakfast.\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker4);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    break;

                case 11:
                    if (!alarmTriggered)
                    {
                        TextBubble coworker5 = new TextBubble(new Vector2(-241, 44), "\"i like this cubicle, its close to the", "shredder... you know... just incase i need", "a way out...\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker5);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else
                    {
                        TextBubble coworker5 = new TextBubble(new Vector2(-241, 44), "\"...you know what to do...", "feed him to bessy over there!\"", TextBubble.TextType.plain, false, true, "worker");
                        miscDialogue.Add(coworker5);
                        StoryManager.playerSprite[0].direction = Protag.Direction.down;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    break;

                case 12:
                    // The desk starts a new input sequence only when no paperwork dialogue is
                    // pending, the alarm is off and the phone is silent. Otherwise it just gives
                    // back the movement that scanActionableLocations took away.
                    if (paperworkDialogue.Count == 0 && alarmTriggered == false && isPhoneRinging == false)
                        triggerPaperworkSequnce();
                    else
                    {
                        StoryManager.playerSprite[0].activeMovement = true;
                    }
                    break;

                case 20:
                    // The supervisor's reply has three states: before the alarm, after the alarm
                    // while its hitPoints are above 0, and after they reach 0.
                    if (!alarmTriggered)
                    {
                        TextBubble supervisor1 = new TextBubble(StoryManager.NPCs[0].ScreenCenter - Camera.ScreenCenter - new Vector2(245, 160), "\"every friday is hawaiian shirt day.\"", TextBubble.TextType.plain, false, true, "supervisor");
                        miscDialogue.Add(supervisor1);
                        supervisor1.pointer = true;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else if(StoryManager.NPCs[0].hitPoints > 0)
                    {
                        TextBubble supervisor1 = new TextBubble(StoryManager.NPCs[0].ScreenCenter - Camera.ScreenCenter - new Vector2(245, 160), "\"please don't kill me.\"", TextBubble.TextType.plain, false, true, "supervisor");
                        miscDialogue.Add(supervisor1);
                        supervisor1.pointer = true;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    else
                    {
                        TextBubble supervisor1 = new TextBubble(StoryManager.NPCs[0].ScreenCenter - Camera.ScreenCenter - new Vector2(245, 160), "\"... *gurgle* ...\"", TextBubble.TextType.plain, false, true, "supervisor");
                        miscDialogue.Add(supervisor1);
                        supervisor1.pointer = true;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
                    }
                    break;

                case 21:
                    // Each call plays one conversation of three bubbles: two from the caller, then
                    // a two-choice question with choice 1 marked correct. phoneIterator advances
                    // from 0 to 4 and returns to 0 after the fifth, so a sixth answer repeats the
                    // first conversation.
                    if (phoneIterator == 0)
                    {
                        TextBubble phone1 = new TextBubble(new Vector2(-221, 22), "\"I can get you out of this so called 'job'.", "All you need to do is kill your supervisor.\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone1);
                        phone1.pointer = true;
                        phone1.pointerLocation = TextBubble.PointerLocation.top;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;

                        TextBubble phone1b = new TextBubble(new Vector2(-221, 22), "\"... *click* ....\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone1b);
                        phone1b.pointer = true;
                        phone1b.pointerLocation = TextBubble.PointerLocation.top;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;

                        TextBubble phone1c = new TextBubble(new Vector2(-221, 22), "   No. they will execute me.", "   Yes, anything is better than this... ", TextBubble.TextType.plain, false, true, "kill your supervisor?");
                        miscDialogue.Add(phone1c);
                        phone1c.pointer = false;
                        phone1c.isQuestion = true;
                        phone1c.correctChoice = 1;
                        phone1c.choices = 2;

                        phoneIterator++;
                    }
                    else if (phoneIterator == 1)
                    {
                        TextBubble phone2 = new TextBubble(new Vector2(-221, 22), "\"Do you really want to do this for the rest", "of your life?\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone2);
                        phone2.pointer = true;
                        phone2.pointerLocation = TextBubble.PointerLocation.top;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;

                        TextBubble phone2b = new TextBubble(new Vector2(-221, 22), "\"Do it. kill him.\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone2b);
                        phone2b.pointer = true;
                        phone2b.pointerLocation = TextBubble.PointerLocation.top;

                        TextBubble phone2c = new TextBubble(new Vector2(-221, 22), "   No. must be a prank call.", "   Yes. this is no way to live.", TextBubble.TextType.plain, false, true, "kill your supervisor?");
                        miscDialogue.Add(phone2c);
                        phone2c.pointer = false;
                        phone2c.isQuestion = true;
                        phone2c.correctChoice = 1;
                        phone2c.choices = 2;


                        phoneIterator++;
                    }
                    else if (phoneIterator == 2)
                    {
                        TextBubble phone3 = new TextBubble(new Vector2(-221, 22), "\"this won't make you happy and you know it.\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone3);
                        phone3.pointer = true;
                        phone3.pointerLocation = TextBubble.PointerLocation.top;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;

                        TextBubble phone3b = new TextBubble(new Vector2(-221, 22), "\"kill him.\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone3b);
                        phone3b.pointer = true;
                        phone3b.pointerLocation = TextBubble.PointerLocation.top;

                        TextBubble phone3c = new TextBubble(new Vector2(-221, 22), "   No. There are cameras everywhere.", "   Yes. I hate paperwork.", TextBubble.TextType.plain, false, true, "kill your supervisor?");
                        miscDialogue.Add(phone3c);
                        phone3c.pointer = false;
                        phone3c.isQuestion = true;
                        phone3c.correctChoice = 1;
                        phone3c.choices = 2;

                        phoneIterator++;
                    }
                    else if (phoneIterator == 3)
                    {
                        TextBubble phone4 = new TextBubble(new Vector2(-221, 22), "\"...........\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone4);
                        phone4.pointer = true;
                        phone4.pointerLocation = TextBubble.PointerLocation.top;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;

                        TextBubble phone4b = new TextBubble(new Vector2(-221, 22), "\"Kill him now!\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone4b);
                        phone4b.pointer = true;
                        phone4b.pointerLocation = TextBubble.PointerLocation.top;

                        TextBubble phone4c = new TextBubble(new Vector2(-221, 22), "   No. I don't want to die.", "   Yes. this is worse than death.", TextBubble.TextType.plain, false, true, "kill your supervisor?");
                        miscDialogue.Add(phone4c);
                        phone4c.pointer = false;
                        phone4c.isQuestion = true;
                        phone4c.correctChoice = 1;
                        phone4c.choices = 2;

                        phoneIterator++;
                    }
                    else if (phoneIterator == 4)
                    {
                        TextBubble phone5 = new TextBubble(new Vector2(-221, 22), "\"you must trust me.\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone5);
                        phone5.pointer = true;
                        phone5.pointerLocation = TextBubble.PointerLocation.top;
                        StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;

                        TextBubble phone5b = new TextBubble(new Vector2(-221, 22), "\"Just do it.\"", TextBubble.TextType.plain, false, true, "familiar voice");
                        miscDialogue.Add(phone5b);
                        phone5b.pointer = true;
                        phone5b.pointerLocation = TextBubble.PointerLocation.top;

                        TextBubble phone5c = new TextBubble(new Vector2(-221, 22), "   Nope. paperwork is actually fun!", "   yes. lets do this.", TextBubble.TextType.plain, false, true, "kill your supervisor?");
                        miscDialogue.Add(phone5c);
                        phone5c.pointer = false;
                        phone5c.isQuestion = true;
                        phone5c.correctChoice = 1;
                        phone5c.choices = 2;

                        phoneIterator = 0;
                    }
                    break;
            }
        }

        //paperwork sequence
        public static void triggerPaperworkSequnce()
        {
            // Starts an input sequence. It clears pending paperwork dialogue and both progress
            // counters, freezes the player and hides its shadow, then draws the six buttons.
            // triggerSuccessSequence or triggerErrorSequence later ends the sequence and restores
            // the shadow.
            paperworkDialogue.Clear();
            questionCounter = 0;
            paperworkProgress = 0;
            StoryManager.playerSprite[0].activeMovement = false;
            StoryManager.playerSprite[0].shadowOn = false;
            generatePaperworkIntSequence();
        }

        //trigger rage sequence
        public static void triggerRageSequence()
        {
            // Sets the flag that makes Update count rageSequenceTimer toward 0.85 seconds, freezes
            // the player in the enraged animation and plays the power-up sound.
            rageSequence = true;
            StoryManager.playerSprite[0].activeMovement = false;
            StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.enraged;
            Game1.PowerUpPunch.Play(0.4f * MenuManager.sfxVolume, 0f, 0f);
        }

        //generate int sequence
        public static void generatePaperworkIntSequence()
        {
            // Builds six random button values from 0 to 3 (Next's upper bound of 4 is exclusive),
            // matching drawPaperWorkSequence's cases: 0 is A, 1 B, 2 X, 3 Y. If the sixth slot
            // draws a 1, it is replaced by 0, so the sequence never ends on value 1.
            paperworkInts.Clear();
            for (var i = 0; i < 6; i++)
            {
                paperworkInts.Add(rand.Next(0, 4));
            }
            if (paperworkInts[5] == 1)
                paperworkInts[5] = 0;
            
        }

        //draw paperworkIntSequence
        public static void drawPaperWorkSequence (SpriteBatch spriteBatch)
        {

            // Draws nothing when no sequence is active. Otherwise each slot i is drawn at the view
            // centre + (-80 + (i - 1) * 60, 160), so slot 0 sits 140 units left of centre and slot
            // 5 sits 160 units right.
            if (paperworkInts.Count > 0)
            {
                // Camera.position + Camera.ScreenCenter is the world point at the middle of the
                // view, so the button row follows the camera.
                Vector2 center = Camera.position + Camera.ScreenCenter;
                Vector2 protagTypingOffset = center + new Vector2(-80, 0);
                //draw the button symbols of the sequence

                for (var i = 0; i < paperworkInts.Count; i++)
                {
                    //draw sequence relative to screen center
                    switch (paperworkInts[i])
                    {
                        //aubutton
                        case (0):
                            // Slots below paperworkProgress have already been entered and get a
                            // darker tint; the rest stay white. Each case sets the tint on every
                            // pass, so the shared sprite never carries over the previous slot's
                            // tint.
                            if (paperworkProgress > i)
                            {
                                aButton.tintColor = Color.Brown;
                            }
                            else
                                aButton.tintColor = Color.White;

                            aButton.worldLocation = protagTypingOffset + new Vector2((i - 1) * 60, 160);
                            aButton.Draw(spriteBatch);
                            break;

                        //bbutton
                        case (1):
                            if (paperworkProgress > i)
                            {
                                bButton.tintColor = Color.Purple;
                            }
                            else
                                bButton.tintColor = Color.White;

                            bButton.worldLocation = protagTypingOffset + new Vector2((i - 1) * 60, 160);
                            bButton.Draw(spriteBatch);
                            break;

                        //xbutton
                        case (2):
                            if (paperworkProgress > i)
                            {
                                xButton.tintColor = Color.Brown;
                            }
                            else
                                xButton.tintColor = Color.White;

                            xButton.worldLocation = protagTypingOffset + new Vector2((i - 1) * 60, 160);
                            xButton.Draw(spriteBatch);
                            break;

                        //ybutton
                        case (3):
                            if (paperworkProgress > i)
                            {
                                yButton.tintColor = Color.SaddleBrown;
                            }
                            else
                                yButton.tintColor = Color.White;

                            yButton.worldLocation = protagTypingOffset + new Vector2((i - 1) * 60, 160);
                            yButton.Draw(spriteBatch);
                            break;

                    }
                    
                }
            }
        }

        //error sequence
        public static void triggerErrorSequence()
        {
            // A failed sequence clears the buttons, restores the player's shadow and idle pose,
            // and queues a red-named error bubble followed by two supervisor bubbles. It does not
            // set activeMovement. Both counters go up, so failures also count toward the five
            // sequences that start the phone.
            paperworkInts.Clear();
            paperworkProgress = 0;
            StoryManager.playerSprite[0].shadowOn = true;
            StoryManager.playerSprite[0].currentAnimationState = Protag.AnimationState.idle;
            TextBubble errorBubble = new TextBubble(new Vector2(-241, 44), "", TextBubble.TextType.plain, false, true, "erroneous input detected");
            errorBubble.pointer = false;
            errorBubble.nameColor = StoryManager.killerRed;
            errorBubble.correctChoice = 9;
            miscDialogue.Add(errorBubble);
            TextBubble errorSupervisor = new TextBubble(StoryManager.NPCs[0].ScreenCenter - Camera.ScreenCenter - new Vector2(245, 160), "\"we have a bit of a problem here, it seems", "you apparently didn't select the proper", "input on your paperwork\"", TextBubble.TextType.plain, false, true, "supervisor");
            errorSupervisor.pointer = true;
            errorSupervisor.correctChoice = 10;
            miscDialogue.Add(errorSupervisor);

            TextBubble errorSupervisor2 = new TextBubble(StoryManager.NPCs[0].ScreenCenter - Camera.ScreenCenter - new Vector2(245, 160), "\"Yeah, if you could just make sure to select", "the correct input from now on, that", "would be great.\"", TextBubble.TextType.plain, false, true, "supervisor");
            errorSupervisor2.pointer = true;
            errorSupervisor2.correctChoice = 10;
            miscDialogue.Add(errorSupervisor2);
            errorCounter++;
            paperworkCounter++;
        }

        //success sequence
        public static void triggerSuccessSequence()
        {
            // A successful sequence prints a paper at (610, 532), which joins paperSprites like
            // any other paper. It gives the player movement and shadow back and restarts
            // printerTimer so the printer shakes for 1 second.
            paperworkInts.Clear();
            paperworkProgress = 0;
            spawnPaper(new Vector2(610, 532));
            StoryManager.playerSprite[0].activeMovement = true;
            StoryManager.playerSprite[0].shadowOn = true;
            Game1.printerSound.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
            printerTimer = 0f;
            paperworkCounter++;
        }

        //check selection in paperwork sequence
        public static void checkSelection()
        {
            // Checks the current paperworkDialogue entry. A question answered with its
            // correctChoice advances, a wrongly answered question triggers the error sequence, and
            // an entry that is not a question simply advances. An empty list, or a counter already
            // past the end, does nothing.
            if (paperworkDialogue.Count > 0 && questionCounter < paperworkDialogue.Count)
            {
                if ((paperworkDialogue[questionCounter].selectionSlot == paperworkDialogue[questionCounter].correctChoice) && (paperworkDialogue[questionCounter].isQuestion == true))
                {
                    Game1.computerSuccess.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                    questionCounter++;
                    // Once the last entry is passed, the list is cleared and the player freed. The
                    // empty list is also what lets case 12 in generateDialogeBox start a new
                    // sequence.
                    if (!(questionCounter < paperworkDialogue.Count))
                    {
                        paperworkDialogue.Clear();
                        StoryManager.playerSprite[0].activeMovement = true;
                        StoryManager.playerSprite[0].shadowOn = true;
                    }
                }
                else if ((paperworkDialogue[questionCounter].isQuestion == true))
                {
                    Game1.computerError.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                    triggerErrorSequence();
                }
                else
                {
                    questionCounter++;
                    Game1.MenuSelect.Play(MenuManager.sfxVolume * 0.4f, 0f, 0f);
                    if (!(questionCounter < paperworkDialogue.Count))
                    {
                        paperworkDialogue.Clear();
                        StoryManager.playerSprite[0].activeMovement = true;
                        StoryManager.playerSprite[0].shadowOn = true;
                    }
                }
            }

           
        }

        //stop goon movement
        public static void stopGoonMovement()
        {
            // Sets each goon's linear velocity to zero once. Their waypoints are left unchanged.
            foreach (Goon g in StoryManager.Goons)
            {
                g.body.LinearVelocity = Vector2.Zero;
            }
        }
        public static void unloadLocation()
        {

        }

        //reset variables
        public static void resetVariables()
        {
            // Returns every timer and flag to its load value and clears StoryManager.Goons. The
            // start values matter: shredderTimer 3, phoneTimer 3 and printerTimer 1.1 begin past
            // their windows, so nothing shakes or bleeds when the stage starts.
            StoryManager.Goons.Clear();
            paperworkProgress = 0;
            paperworkCounter = 0;
            paperTimer = 0f;
            forceTimer = 0f;
            startDelayTimer = 0f;
            dialogueCounter = 0;
            shredderTimer = 3f;
            gameOverTimer = -1;
            shredderDuration = 1f;
            questionCounter = 0;
            errorCounter = 0;
            phoneTimer = 3f;
            printerTimer = 1.1f;
            phoneDelayTimer = 0f;
            phonePauseTimer = 0f;
            phoneIterator = 0;
            rageSequenceTimer = 0;
            ragesequenceTime = 0;

            isPhoneRinging = false;
            guardsSpawned = false;
            alarmTriggered = false;
            rageSequence = false;
            GameOverMusicVolumeFader = GameOVerMusicVolumeFaderAmount;
        }
    }
}
