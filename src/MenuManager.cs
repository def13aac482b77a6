/*
 * Sets up the menu screens' shared state: sprites cut from fixed regions of Game1's loaded
 * textures, the menus' text lists, the two starting lineups and a looping intro track that starts
 * silent. initialize reads Game1's textures, Game1.introTrack and Camera.ScreenCenter, so all of
 * them must be ready before it runs. Every sprite whose Animate flag is set here (two flags and
 * ten players) is also added to spriteList. The lists are filled with Add and nothing is cleared
 * first, so each call to initialize appends another full set of entries.
 */
using System;
using FarseerPhysics.DebugViews;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace BloodHockey
{
    static partial class MenuManager
    {
        /// <summary>
        /// Full-screen backgrounds: titleScreen and blankScreen cover a 1440x800 region, and
        /// tutorialScreen covers 1024x768.
        /// </summary>
        static public Sprite titleScreen;
        static public Sprite tutorialScreen;
        static public Sprite blankScreen;
        static public Sprite exhibitionBG1;
        static public Sprite exhibitionBG1Extension;
        static public Sprite ChallengeModeMenuSprite;
        /// <summary>
        /// Two waving flags with four frames each; FlagTwo starts on a different frame so the two
        /// are out of step.
        /// </summary>
        static public  Sprite FlagOne;
        static public Sprite finalScreenTemplate;
        static public  Sprite FlagTwo;
        /// <summary>
        /// Input-device labels: Mouse is 35x11 and each Pad is 31x10. All are cut from column x=100
        /// of Game1.Assets and drawn at scale 4.
        /// </summary>
        static public  Sprite Mouse;
        static public Sprite Pad1;
        static public Sprite Pad2;
        static public Sprite Pad3;
        static public Sprite Pad4;
        static public  Sprite TeamHome;
        static public  Sprite TeamAway;
        static public  Sprite Home;
        static public  Sprite Away;
        /// <summary>
        /// Lineup preview sprites, with one goalie and four skaters per side. Each has two frames
        /// that alternate every 0.5 frameTime units.
        /// </summary>
        static public  Sprite HomeGoalie;
        static public  Sprite HomeOne;
        static public  Sprite HomeTwo;
        static public  Sprite HomeThree;
        static public  Sprite HomeFour;
        static public Sprite AwayGoalie;
        static public Sprite AwayOne;
        static public Sprite AwayTwo;
        static public Sprite AwayThree;
        static public Sprite AwayFour;
        /// <summary>
        /// Four-frame "ready" animations, one per side, built from the same strip of
        /// Game1.ReadyText.
        /// </summary>
        static public Sprite ReadyHomeSprite;
        static public Sprite ReadyAwaySprite;
        
        
        static public void initialize()
        {
            // Starting value only; the intro track's own Volume is set to 0 below.
            introTrackFader = .1f;
            // Both title screens are drawn from the origin with their full 1440x800 source region.
            titleScreen = new Sprite(Vector2.Zero, Game1.titleScreen, new Rectangle(0, 0, 1440, 800), Vector2.Zero);
            blankScreen = new Sprite(Vector2.Zero, Game1.titleScreen_blank, new Rectangle(0, 0, 1440, 800), Vector2.Zero);
            // 256x192 at scale 4 gives 1024x768, the same size as the tutorialScreen region. A
            // relativeCenter of zero pairs with its zero worldLocation.
            finalScreenTemplate = new Sprite(Vector2.Zero, Game1.FinalScreenTemplate, new Rectangle(0, 0, 256, 192), Vector2.Zero);
            finalScreenTemplate.scale = 4;
            finalScreenTemplate.relativeCenter = new Vector2(0, 0);
            // 141x92 at scale 4 gives 564x368, placed at a fixed offset from Camera.ScreenCenter.
            ChallengeModeMenuSprite = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(400, 75, 141, 92), Vector2.Zero);
            ChallengeModeMenuSprite.scale = 4;
            ChallengeModeMenuSprite.worldLocation = Camera.ScreenCenter - new Vector2(64, 30);
            // One generator for the staggered frame timers of all eight skaters.
            Random random = new Random();
          
            // The instance loops and plays at volume 0, so it stays silent until something raises
            // its Volume.
            StoryManager.introTrack = Game1.introTrack.CreateInstance();
            StoryManager.introTrack.Volume = 0.0f;
            StoryManager.introTrack.IsLooped = true;
            StoryManager.introTrack.Play();
            // Four entries per side, and the order matters because each entry belongs to one slot
            // of that side's lineup.
            homeLineUp.Add(2);
            homeLineUp.Add(0);
            homeLineUp.Add(1);
            homeLineUp.Add(1);
            awayLineUp.Add(1);
            awayLineUp.Add(0);
            awayLineUp.Add(1);
            awayLineUp.Add(1);
            tutorialScreen = new Sprite(Vector2.Zero, Game1.TutorialScreen, new Rectangle(0, 0, 1024, 768), Vector2.Zero);
            tutorialScreen.relativeCenter = Vector2.Zero;
            // The menu uses list order as the item index, and there are seven entries.
            MainMenuText.Add("exhibition mode");
            MainMenuText.Add("Tournament mode");
            MainMenuText.Add("story mode");
            MainMenuText.Add("challenge mode");
            MainMenuText.Add("Leaderboards");
            MainMenuText.Add("options");
            MainMenuText.Add("quit");
            

            // ChallengeModeList, ChallengeModeDescriptions and ChallengeModeDescriptions2 are
            // parallel lists of five. Index i in each describes the same challenge; index 3, for
            // example, pairs "4: Turbo Mode" with half weight and the player-weights unlock. An
            // entry added or removed in one list must be matched at the same index in the other
            // two.
            ChallengeModeList.Add("1: outnumbered");
            ChallengeModeList.Add("2: Part of the team");
            ChallengeModeList.Add("3: Mega Rumble");
            ChallengeModeList.Add("4: Turbo Mode");
            ChallengeModeList.Add("5: Skate and Chew Gum");

            ChallengeModeDescriptions.Add("win a game while outnumbered four to eight.");
            ChallengeModeDescriptions.Add("win a game while controlling only a single person.");
            ChallengeModeDescriptions.Add("win a 12 v 12 game");
            ChallengeModeDescriptions.Add("All players are half their normal weight.");
            ChallengeModeDescriptions.Add("win a game using Manual goalies.");

            ChallengeModeDescriptions2.Add("unlocks: Adjustable puck friction");
            ChallengeModeDescriptions2.Add("unlocks: No swapping option");
            ChallengeModeDescriptions2.Add("unlocks: Adjustable puck elasticity");
            ChallengeModeDescriptions2.Add("unlocks: Adjustable player weights");
            ChallengeModeDescriptions2.Add("Unlocks: Manual Goalie option");
            // Two entries, with "back" at index 0. The extended list that follows has five entries
            // with "back" last.
            ExhibitionMenuText.Add("back");
            ExhibitionMenuText.Add("continue");

            ExtendedExhibitionMenuText.Add("period length:");
            ExtendedExhibitionMenuText.Add("difficulty:");
            ExtendedExhibitionMenuText.Add("special options");
            ExtendedExhibitionMenuText.Add("continue");
            ExtendedExhibitionMenuText.Add("back");

            // Six entries: like the extended exhibition list, plus "your team:" at index 2.
            TournamentMenuText.Add("period length:");
            TournamentMenuText.Add("difficulty:");
            TournamentMenuText.Add("your team:");
            TournamentMenuText.Add("special options");
            TournamentMenuText.Add("continue");
            TournamentMenuText.Add("back");

            // Five entries: like the tournament list without "special options", so "continue" is
            // at index 3.
            ChallengeMode_Exhib1Text.Add("period length:");
            ChallengeMode_Exhib1Text.Add("difficulty:");
            ChallengeMode_Exhib1Text.Add("your team:");
            ChallengeMode_Exhib1Text.Add("continue");
            ChallengeMode_Exhib1Text.Add("back");
            // Five entries, with "back" at index 4.
            OptionMenuText.Add("music volume:");
            OptionMenuText.Add("sound volume:");
            OptionMenuText.Add("aspect ratio:");
            OptionMenuText.Add("full screen:");
            OptionMenuText.Add("back");

            // Four 108x36 frames stacked vertically at y = 0, 36, 72 and 108, switching every 0.04
            // units. Animate is not set here, and the sprite is not put in spriteList.
            ReadyHomeSprite = new Sprite(Vector2.Zero, Game1.ReadyText, new Rectangle(0, 0, 108, 36), Vector2.Zero);
            ReadyHomeSprite.scale = 4;
            ReadyHomeSprite.frameTime = .04f;
            ReadyHomeSprite.AddFrame(new Rectangle(0, 36, 108, 36));
            ReadyHomeSprite.AddFrame(new Rectangle(0, 72, 108, 36));
            ReadyHomeSprite.AddFrame(new Rectangle(0, 108, 108, 36));

            // A separate instance with the same frames, so each side's animation keeps its own
            // frame and timer.
            ReadyAwaySprite = new Sprite(Vector2.Zero, Game1.ReadyText, new Rectangle(0, 0, 108, 36), Vector2.Zero);
            ReadyAwaySprite.scale = 4;
            ReadyAwaySprite.frameTime = .04f;
            ReadyAwaySprite.AddFrame(new Rectangle(0, 36, 108, 36));
            ReadyAwaySprite.AddFrame(new Rectangle(0, 72, 108, 36));
            ReadyAwaySprite.AddFrame(new Rectangle(0, 108, 108, 36));

             // Four 75x50 frames laid side by side at x = 0, 75, 150 and 225. At 0.1 per frame,
             // one full wave takes 0.4.
             FlagOne = new Sprite(Vector2.Zero, Game1.FlagFINLAND, new Rectangle(0, 0, 75, 50), Vector2.Zero);
            FlagOne.scale = 4;
            FlagOne.frames.Add(new Rectangle(75, 0, 75, 50));
            FlagOne.frames.Add(new Rectangle(150, 0, 75, 50));
            FlagOne.frames.Add(new Rectangle(225, 0, 75, 50));
            FlagOne.frameTime = .1f;
            FlagOne.Animate = true;
            FlagOne.AnimateWhenStopped = true;
          FlagTwo = new Sprite(Vector2.Zero, Game1.FlagRUSSIA, new Rectangle(0, 0, 75, 50), Vector2.Zero);
            FlagTwo.scale = 4;
            FlagTwo.frames.Add(new Rectangle(75, 0, 75, 50));
            FlagTwo.frames.Add(new Rectangle(150, 0, 75, 50));
            FlagTwo.frames.Add(new Rectangle(225, 0, 75, 50));
            FlagTwo.frameTime = .1f;
            FlagTwo.Animate = true;
            FlagTwo.AnimateWhenStopped = true;
            // Starting two frames ahead keeps the flags from showing the same frame at the same
            // time.
            FlagTwo.currentFrame = 2;
            // Only the flags and the ten player sprites go into spriteList; the ready, label and
            // background sprites stay out.
            spriteList.Add(FlagOne);
            spriteList.Add(FlagTwo);


            // Team labels, 50x25 each, stacked at y = 250 and 275 in Game1.Assets.
            TeamHome = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 250, 50, 25), Vector2.Zero);
            TeamHome.scale = 4;
            TeamAway = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 275, 50, 25), Vector2.Zero);
            TeamAway.scale = 4;
            // The goalie alternates between frames at x = 0 and x = 25. Unlike the skaters, it
            // gets no random timer offset, so the two goalies change frames together.
            HomeGoalie = new Sprite(Vector2.Zero, Game1.Goalie, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            HomeGoalie.scale = 4;
            HomeGoalie.effects = SpriteEffects.FlipHorizontally;
            HomeGoalie.AddFrame(new Rectangle(25, 0, 25, 25));
            HomeGoalie.Animate = true;
            HomeGoalie.AnimateWhenStopped = true;
            HomeGoalie.frameTime = .5f;
            spriteList.Add(HomeGoalie);

            // Each skater's second frame is at x = 125. The size values set here are 2 for the Fat
            // texture, 1 for Normal and 0 for Skinny.
            HomeOne = new Sprite(Vector2.Zero, Game1.Fat, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            HomeOne.scale = 4;
            HomeOne.effects = SpriteEffects.FlipHorizontally;
            HomeOne.AddFrame(new Rectangle(125, 0, 25, 25));
            HomeOne.Animate = true;
            HomeOne.AnimateWhenStopped = true;
            HomeOne.frameTime = .5f;
            // random.Next(1, 51) returns 1 to 50, so the timer starts between 0.01 and 0.50,
            // always below the 0.5 frameTime. For example, a draw of 37 gives 0.37, so the first
            // frame change comes after about 0.13 more. This staggers the skaters so they don't
            // switch frames together.
            HomeOne.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            HomeOne.size = 2;
            spriteList.Add(HomeOne);

            HomeTwo = new Sprite(Vector2.Zero, Game1.Normal, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            HomeTwo.scale = 4;
            HomeTwo.effects = SpriteEffects.FlipHorizontally;
            HomeTwo.AddFrame(new Rectangle(125, 0, 25, 25));
            HomeTwo.Animate = true;
            HomeTwo.AnimateWhenStopped = true;
            HomeTwo.frameTime = .5f;
            HomeTwo.size = 1;
            HomeTwo.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            spriteList.Add(HomeTwo);

            HomeThree = new Sprite(Vector2.Zero, Game1.Normal, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            HomeThree.scale = 4;
            HomeThree.effects = SpriteEffects.FlipHorizontally;
            HomeThree.AddFrame(new Rectangle(125, 0, 25, 25));
            HomeThree.Animate = true;
            HomeThree.AnimateWhenStopped = true;
            HomeThree.frameTime = .5f;
            HomeThree.size = 1;
            HomeThree.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            spriteList.Add(HomeThree);

            HomeFour = new Sprite(Vector2.Zero, Game1.Skinny, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            HomeFour.scale = 4;
            HomeFour.effects = SpriteEffects.FlipHorizontally;
            HomeFour.AddFrame(new Rectangle(125, 0, 25, 25));
            HomeFour.Animate = true;
            HomeFour.AnimateWhenStopped = true;
            HomeFour.frameTime = .5f;
            HomeFour.size = 0;
            HomeFour.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            spriteList.Add(HomeFour);

            // Not flipped, unlike HomeGoalie, while every away skater below is flipped.
            AwayGoalie = new Sprite(Vector2.Zero, Game1.GoalieRed, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            AwayGoalie.scale = 4;
            AwayGoalie.AddFrame(new Rectangle(25, 0, 25, 25));
            AwayGoalie.Animate = true;
            AwayGoalie.AnimateWhenStopped = true;
            AwayGoalie.frameTime = .5f;
            spriteList.Add(AwayGoalie);


            // The away side uses FatRed for both AwayOne and AwayTwo (size 2), then one NormalRed
            // and one SkinnyRed. The home side instead has one Fat, two Normal and one Skinny.
            AwayOne = new Sprite(Vector2.Zero, Game1.FatRed, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            AwayOne.scale = 4;
            AwayOne.AddFrame(new Rectangle(125, 0, 25, 25));
            AwayOne.Animate = true;
            AwayOne.AnimateWhenStopped = true;
            AwayOne.frameTime = .5f;
            AwayOne.size = 2;
            AwayOne.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            AwayOne.effects = SpriteEffects.FlipHorizontally;
            spriteList.Add(AwayOne);

            // Same setup as AwayOne, except that effects is set after the sprite is added to
            // spriteList.
            AwayTwo = new Sprite(Vector2.Zero, Game1.FatRed, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            AwayTwo.scale = 4;
            AwayTwo.AddFrame(new Rectangle(125, 0, 25, 25));
            AwayTwo.Animate = true;
            AwayTwo.AnimateWhenStopped = true;
            AwayTwo.frameTime = .5f;
            AwayTwo.size = 2;
            AwayTwo.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            spriteList.Add(AwayTwo);
            AwayTwo.effects = SpriteEffects.FlipHorizontally;
            // The only away skater on the Normal texture (size 1). Its timer offset comes from its
            // own draw of the shared generator.
            AwayThree = new Sprite(Vector2.Zero, Game1.NormalRed, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            AwayThree.scale = 4;
            AwayThree.AddFrame(new Rectangle(125, 0, 25, 25));
            AwayThree.Animate = true;
            AwayThree.AnimateWhenStopped = true;
            AwayThree.frameTime = .5f;
            AwayThree.size = 1;
            AwayThree.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            spriteList.Add(AwayThree);
            AwayThree.effects = SpriteEffects.FlipHorizontally;
            // The away Skinny skater (size 0), set up the same way as the other away skaters.
            AwayFour = new Sprite(Vector2.Zero, Game1.SkinnyRed, new Rectangle(0, 0, 25, 25), Vector2.Zero);
            AwayFour.scale = 4;
            AwayFour.AddFrame(new Rectangle(125, 0, 25, 25));
            AwayFour.Animate = true;
            AwayFour.AnimateWhenStopped = true;
            AwayFour.frameTime = .5f;
            AwayFour.size = 0;
            AwayFour.timeForCurrentFrame = random.Next(1, 51) / 100.0f;
            spriteList.Add(AwayFour);
            AwayFour.effects = SpriteEffects.FlipHorizontally;
            // The Pad regions run down column x=100 at y = 275, 286, 300 and 311. The gaps between
            // them are uneven, so each Rectangle must match the sheet exactly.
            Mouse = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(100, 262, 35, 11), Vector2.Zero);
            Mouse.scale = 4;
            Pad1 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(100, 275, 31, 10), Vector2.Zero);
            Pad1.scale = 4;
            Pad2 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(100, 286, 31, 10), Vector2.Zero);
            Pad2.scale = 4;
            Pad3 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(100, 300, 31, 10), Vector2.Zero);
            Pad3.scale = 4;
            Pad4 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(100, 311, 31, 10), Vector2.Zero);
            Pad4.scale = 4;
            // Side labels of different widths: 28 for Home and 32 for Away, both 10 tall.
            Home = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 300, 28, 10), Vector2.Zero);
            Home.scale = 4;
            Away = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(150, 315, 32, 10), Vector2.Zero);
            Away.scale = 4;

            // 141x69 at scale 4 gives 564x276, anchored at ScreenCenter minus (64, 66).
            exhibitionBG1 = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(250, 0, 141, 69), Vector2.Zero);
            exhibitionBG1.scale = 4;
            exhibitionBG1.worldLocation = Camera.ScreenCenter - new Vector2(64, 66);

            // A 141x31 strip placed at the same worldLocation as exhibitionBG1. Any offset below
            // the main panel has to be applied when it is drawn, not here.
            exhibitionBG1Extension = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(250, 225, 141, 31), Vector2.Zero);
            exhibitionBG1Extension.scale = 4;
            exhibitionBG1Extension.worldLocation = Camera.ScreenCenter - new Vector2(64, 66);
        }







    }
}
