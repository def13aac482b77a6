/*
 * Runs the options screens of the game's menu as one static state machine. subMenu picks which
 * screen Draw renders and how moveUp, moveDown, incrementSelection, toggleSelection and goBack
 * react, while currentSlot is the shared cursor row that each screen change resets. Initialize
 * must run first, because it builds the sprites, row labels and credit lists the other methods
 * index into. Volume, video and key-binding choices are written straight into MusicManager,
 * MenuManager, ViewManager and Controller, and saveOptionData packs them into a fixed 50-byte
 * layout that loadOptionData reads back. quitToMainMenu tears down a running match and resets
 * game, camera, puck, particle and menu state for the title menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.IO;

namespace BloodHockey
{
    static class OptionsMenu
    {
        /// <summary>
        /// Screens of the options menu. Main, video, controls and keyboard have selectable rows
        /// counted by getCurrentListCount. Gamepad and credits have no rows (count 0) and are left
        /// by any confirm or back.
        /// </summary>
        public enum SubMenu
        {
            main,
            video,
            controls,
            credits,
            keyboard,
            gamepad,
        }
        /// <summary>
        /// Current screen. Every transition also sets currentSlot, so the cursor always lands on a
        /// defined row of the new screen.
        /// </summary>
        public static SubMenu subMenu = SubMenu.main;

        /// <summary>
        /// Panel drawn behind the main, controls, keyboard and video screens. It is placed by its
        /// top-left corner, since Initialize sets its relativeCenter to zero.
        /// </summary>
        public static Sprite background;
        public static Sprite optionsText;
        public static Sprite videoText;
        public static Sprite controlsText;
        public static Sprite gamepadSprite;

        /// <summary>
        /// The up and down arrows share one 5x5 source cut, rotated by -90 and +90 degrees. At
        /// scale 4 each covers 20x20 pixels, and they mark keyboard rows hidden above or below the
        /// visible six.
        /// </summary>
        public static Sprite upArrow;
        public static Sprite downArrow;
        public static Sprite W;
        public static Sprite A;
        public static Sprite S;
        public static Sprite D;
        public static Sprite num0;
        public static Sprite num1;
        public static Sprite num2;
        public static Sprite num3;
        public static Sprite kb;
        //Main menu
        public static List<string> optionsMainText = new List<string>();
        /// <summary>
        /// Same six rows as optionsMainText, except that rows 4 and 5 become resume and quit. Draw
        /// and toggleSelection use this list whenever a game is running or control is in story
        /// mode.
        /// </summary>
        public static List<string> optionsMainTextInGame = new List<string>();
        public static List<string> optionsAdventureModeMain = new List<string>();

        public static List<string> videoOptionsText = new List<string>();
        public static List<string> controlOptionsText = new List<string>();
        /// <summary>
        /// Story-mode controls list. Its extra first row toggles StoryManager.usingKeyboard, which
        /// moves the gamepad, keyboard and back rows down by one compared with controlOptionsText.
        /// </summary>
        public static List<string> controlOptionsTextAdventure = new List<string>();
        /// <summary>
        /// Entries 0 to 8 name the nine rebindable actions in the same order that rebindKey and
        /// isKeyTheSame number their slots. Entries 9 and 10 are the revert and back commands,
        /// which the keyboard screen colours and handles differently.
        /// </summary>
        public static List<string> keyboardText = new List<string>();
        public static string cheatOptions = "cheat options";

        /// <summary>
        /// Row pitch for every list. Row i is drawn 40 px below row 0, so row 5 sits 200 px down.
        /// </summary>
        public static Vector2 verticalSpacing = new Vector2(0,40);
        /// <summary>
        /// Cursor row on the current screen, shared by every screen. On the keyboard screen it is
        /// the visible row from 0 to 5, and the list entry it points at is currentSlot +
        /// kbListOffset.
        /// </summary>
        public static int currentSlot = 0;
        /// <summary>
        /// Set by the first confirm on the in-game quit row, and a second confirm then quits. Any
        /// cursor move up or down clears it, and quitToMainMenu resets it.
        /// </summary>
        public static bool quitConfirm = false;

        public static bool displayControlsBeforeGame = true;

        /// <summary>
        /// Index into ViewManager.supportedResolutionList of the resolution shown on the video
        /// screen. It is only a pending choice until apply changes passes it to
        /// Game1.setResolution.
        /// </summary>
        public static int currentResolution = 0;

        /// <summary>
        /// Number of keyboard entries scrolled off the top, from 0 to 5. With 11 entries and 6
        /// visible rows, offset 5 shows entries 5 to 10.
        /// </summary>
        public static int kbListOffset = 0;

        /// <summary>
        /// Distance in pixels the credits have scrolled up. It is reset to 0 on entering credits
        /// and advanced only by Update.
        /// </summary>
        public static float scroller = 0;

        /// <summary>
        /// Credit lines, drawn 30 px apart. Empty strings act as spacer lines.
        /// </summary>
        public static List<string> creditRoll = new List<string>();
        /// <summary>
        /// Colour for each credit line by the same index, so it must hold at least as many entries
        /// as creditRoll. Draw reads it only up to creditRoll's count.
        /// </summary>
        public static List<Color> colorRoll = new List<Color>();
        /// <summary>
        /// Builds every sprite and row list. The lists are only appended to and never cleared, so a
        /// second call would duplicate every row and credit line. It needs Game1's texture sheets
        /// and MenuManager's colours to exist already, and it ends by filling the tip list.
        /// </summary>
        public static void Initialize()
        {
            creditRoll.Add("Developed by");
            creditRoll.Add("Alex Sample");creditRoll.Add("");creditRoll.Add("");
            creditRoll.Add("Music by");creditRoll.Add("Sam Example");
            creditRoll.Add("");creditRoll.Add("");
            creditRoll.Add("Special thanks to");creditRoll.Add("my wife jane");
            creditRoll.Add("");creditRoll.Add("");
            creditRoll.Add("in-house Beta Testers");creditRoll.Add("Tester A.  Tester B.  Tester C. ");creditRoll.Add("Tester D.  Tester E.  Tester F.");
            creditRoll.Add("");
            creditRoll.Add("Thanks for the gamepads");creditRoll.Add("Tester G.  &  Tester C.");
            creditRoll.Add("");
            creditRoll.Add("Steam Beta Testers");creditRoll.Add("Player01,  Player02,  Player03"); creditRoll.Add("Player04,  Player05,  Player06");
                                               creditRoll.Add("Player07,  Player08,  Player09");creditRoll.Add("Player10,  Player11,  Player12");
                                               creditRoll.Add("Player13,  Player14,  Player15");creditRoll.Add("Player16,  Player17,  Player18");
                                               creditRoll.Add("Player19,  Player20,  Player21");creditRoll.Add("Player22,   Player23,  Player24");
                                               creditRoll.Add("Player25");
            creditRoll.Add("");
            
            // The green entries fall at indexes 0, 4, 8, 12, 16 and 19, which are the heading
            // lines of creditRoll. For example, index 8 is the thanks heading, 9 to 11 are its
            // name and two blanks, and 12 is the next heading.
            colorRoll.Add(MenuManager.dankGreen);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
            colorRoll.Add(MenuManager.dankGreen);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
            colorRoll.Add(MenuManager.dankGreen);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
            colorRoll.Add(MenuManager.dankGreen);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
            colorRoll.Add(MenuManager.dankGreen);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
            colorRoll.Add(MenuManager.dankGreen);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
                colorRoll.Add(Color.Azure);colorRoll.Add(Color.Azure);
                
            // At scale 4 the 141x81 cut covers 564x324 pixels. That is why Draw places it 282 px
            // left of centre: 564 / 2 = 282.
            background = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(250, 175, 141, 81), Vector2.Zero);
            background.relativeCenter = new Vector2(0, 0);
            background.scale = 4;
            upArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(116, 325, 5, 5), Vector2.Zero);
            upArrow.scale = 4;
            // Both arrows turn the same source cut: -90 degrees points it up, and +90 points it
            // down.
            upArrow.rotation = MathHelper.ToRadians(-90);
            downArrow = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(116, 325, 5, 5), Vector2.Zero);
            downArrow.scale = 4;
            downArrow.rotation = MathHelper.ToRadians(90);
            W = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(275, 400, 12, 12), Vector2.Zero);
            W.scale = 4;
            A = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(275, 413, 12, 12), Vector2.Zero);
            A.scale = 4;
            S = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(262, 400, 12, 12), Vector2.Zero);
            S.scale = 4;
            D = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(262, 413, 12, 12), Vector2.Zero);
            D.scale = 4;
            num0=new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(300, 400, 19, 12), Vector2.Zero);num0.scale = 4;
            num1 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(300, 413, 12, 12), Vector2.Zero);
            num1.scale = 4;
            num2 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(313, 413, 12, 12), Vector2.Zero);
            num2.scale = 4;
            num3 = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(300, 426, 12, 12), Vector2.Zero);
            num3.scale = 4;
            kb = new Sprite(Vector2.Zero,Game1.Assets, new Rectangle(253,427,39,18),Vector2.Zero); kb.scale = 4;
            // Title sprites are placed so they sit centred. Options is 41 px wide, or 164 at scale
            // 4, so Draw puts it 82 px left of centre; controls (48 to 192, 96) and video (29 to
            // 116, 58) follow the same rule.
            optionsText = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(400, 0, 41, 8), Vector2.Zero);
            optionsText.relativeCenter = new Vector2(0, 0);
            optionsText.scale = 4;
            videoText = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(400, 10, 29, 8), Vector2.Zero);
            videoText.relativeCenter = new Vector2(0, 0);
            videoText.scale = 4;
            controlsText = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(400, 20, 48, 8), Vector2.Zero);
            controlsText.relativeCenter = new Vector2(0, 0);
            controlsText.scale = 4;
            gamepadSprite = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(275,300,125,50), Vector2.Zero);
            // 125/2 is integer division and gives 62, so the pivot is the centre of the 125x50
            // cut, rounded down horizontally.
            gamepadSprite.relativeCenter = new Vector2(125/2,25);
            gamepadSprite.scale = 4;

            // Row order here is fixed by the case numbers in incrementSelection and
            // toggleSelection, so inserting a row would shift every later action.
            optionsMainText.Add("mus volume");
            optionsMainText.Add("sfx volume");
            optionsMainText.Add("video options");
            optionsMainText.Add("control options");
            optionsMainText.Add("credits");
            optionsMainText.Add("back");

            optionsMainTextInGame.Add("mus volume");
            optionsMainTextInGame.Add("sfx volume");
            optionsMainTextInGame.Add("video options");
            optionsMainTextInGame.Add("control options");
            optionsMainTextInGame.Add("resume");
            optionsMainTextInGame.Add("quit");


            // Row indexes must match toggleSelection, where row 3 applies the changes and row 4
            // goes back.
            videoOptionsText.Add("Resolution");
            videoOptionsText.Add("Full Screen");
            videoOptionsText.Add("V-sync");
            videoOptionsText.Add("apply changes");
            videoOptionsText.Add("back");

            controlOptionsText.Add("Gamepad controls");
            controlOptionsText.Add("Keyboard controls");
            controlOptionsText.Add("back");

            controlOptionsTextAdventure.Add("Current Method:");
            controlOptionsTextAdventure.Add("Gamepad controls");
            controlOptionsTextAdventure.Add("Keyboard controls");
            controlOptionsTextAdventure.Add("back");

            keyboardText.Add("Skate up");
            keyboardText.Add("Skate down");
            keyboardText.Add("skate left");
            keyboardText.Add("skate right");
            keyboardText.Add("shoot / use");
            keyboardText.Add("pass");
            keyboardText.Add("check / punch");
            keyboardText.Add("change player");
            keyboardText.Add("special");
            keyboardText.Add("revert to default");
            keyboardText.Add("back");
            TipManager.populateTips();
        }
        /// <summary>
        /// Only advances the credit scroll, by 10 pixels per second of game time scaled by
        /// GameManager.timeScale. At a timeScale of 1, three seconds move the roll up 30 px, which
        /// is one line.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds*GameManager.timeScale;
            if (subMenu == SubMenu.credits) { scroller += time * 10; }
        }
        /// <summary>
        /// Renders the current screen and changes no menu state. Sprites are given world locations
        /// by adding Camera.position, while text positions are built from Camera.ScreenCenter
        /// alone.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            switch (subMenu)
            {
                case SubMenu.main:
                    {
                        background.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(282, 220);
                        background.Draw(spriteBatch);
                        optionsText.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(82, 204);
                        optionsText.Draw(spriteBatch);
                        // The selected row is drawn green and the others Azure. The list is chosen
                        // per row: outside a game and outside story mode it is the credits/back
                        // list, otherwise the resume/quit list. Both hold six rows, so the shared
                        // count fits both.
                        for (int i = 0; i < optionsMainText.Count; i++)
                        {
                            if (GameManager.currentGameState == GameManager.gameState.NotInAGame && Game1.controlState != Game1.ControlState.StoryMode)
                            {
                                if(currentSlot == i)MenuManager.DrawText_Outlined_NoCenter(spriteBatch, optionsMainText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Green, 1);
                                else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, optionsMainText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Azure, 1);
                                if (i == 0)
                                {
                                    // Volumes are stored from 0 to 2 and shown as percent. Adding
                                    // 0.1 before the int cast keeps a sum of 0.05 steps that lands
                                    // a hair below a whole percent from being cut down by one.
                                    MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ((int)(MusicManager.optionsMusicVolume*100+.1f)) + "", Camera.ScreenCenter + new Vector2(-250, -150) + new Vector2(420, 0), 2, Color.DeepSkyBlue, 3);
                                }
                                if (i == 1)
                                {
                                    MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ((int)(MenuManager.sfxVolume*100+.1f)) + "", Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i + new Vector2(420, 0), 2, Color.DeepSkyBlue, 3);
                                }
                            }
                            else
                            {
                                if (currentSlot == i) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, optionsMainTextInGame[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Green, 1);
                                else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, optionsMainTextInGame[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Azure, 1);
                                if (i == 0)
                                {
                                    MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ((int)(MusicManager.optionsMusicVolume * 100 + .1f)) + "", Camera.ScreenCenter + new Vector2(-250, -150) + new Vector2(420, 0), 2, Color.DeepSkyBlue, 3);
                                }
                                if (i == 1)
                                {
                                    MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ((int)(MenuManager.sfxVolume * 100 + .1f)) + "", Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i + new Vector2(420, 0), 2, Color.DeepSkyBlue, 3);
                                }
                                if (i == 5)
                                {
                                    // The warning appears beside the quit row only between the
                                    // first and second confirm.
                                    if(quitConfirm)MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "Are you sure?", Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i + new Vector2(160, 0), 2, Color.Red, 3);
                                }
                            }
                        }
                    }
                    break;
                case SubMenu.controls:
                    {
                        background.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(282, 220);
                        background.Draw(spriteBatch);
                        controlsText.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(96, 204);
                        controlsText.Draw(spriteBatch);
                        // Story mode uses the four-row list, whose row 0 also shows the current
                        // input method at the right.
                        if (Game1.controlState != Game1.ControlState.StoryMode)
                        {
                            for (int i = 0; i < controlOptionsText.Count; i++)
                            {
                                if(currentSlot == i) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, controlOptionsText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Green, 1);
                                else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, controlOptionsText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Azure, 1);
                            }
                        }
                        else 
                        {
                            for (int i = 0; i < controlOptionsTextAdventure.Count; i++)
                            {
                                if (currentSlot == i) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, controlOptionsTextAdventure[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Green, 1);
                                else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, controlOptionsTextAdventure[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Azure, 1);
                                if (i == 0)
                                {
                                    // Shows which input story mode currently uses; confirming this
                                    // row toggles it.
                                    if (StoryManager.usingKeyboard) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "keyboard", Camera.ScreenCenter + new Vector2(-330, -150) + new Vector2(420, 0), 2, Color.DeepSkyBlue, 3);
                                    else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "gamepad", Camera.ScreenCenter + new Vector2(-330, -150) + new Vector2(420, 0), 2, Color.DeepSkyBlue, 3);
                                }
                            }
                        }
                    }
                    break;
                case SubMenu.keyboard:
                    {
                        background.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(282, 220);
                        background.Draw(spriteBatch);
                        controlsText.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(96, 204);
                        controlsText.Draw(spriteBatch);
                        
                        // Draws the six-row window, where visible row i shows list entry i +
                        // kbListOffset. Entries 9 and 10 are drawn SlateBlue, or OrangeRed when
                        // selected, instead of Green/Azure. For example, with offset 4 and
                        // currentSlot 5, entry 9 is selected and is drawn OrangeRed over its
                        // SlateBlue.
                        for (int i = 0; i < 6; i++)
                        {
                            if(i+kbListOffset == 9||i+kbListOffset == 10)MenuManager.DrawText_Outlined_NoCenter(spriteBatch, keyboardText[i + kbListOffset], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.SlateBlue, 1);

                            if(currentSlot == i)
                            {
                                if(currentSlot+kbListOffset == 9 || currentSlot+kbListOffset==10)
                                {
                                    MenuManager.DrawText_Outlined_NoCenter(spriteBatch, keyboardText[i + kbListOffset], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.OrangeRed, 1);
                                }
                                else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, keyboardText[i + kbListOffset], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Green, 1);
                            }
                            else if (i + kbListOffset != 9 && i + kbListOffset != 10) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, keyboardText[i + kbListOffset], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Azure, 1);
                            // Entries 0 to 8 also show the name of their current key at the right,
                            // in the same order as keyboardText.
                            if (i + kbListOffset == 0)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.UP_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 1)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.DOWN_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 2)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.LEFT_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 3)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.RIGHT_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 4)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.SHOOT_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 5)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.PASS_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 6)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.CHECK_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 7)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.CYCLEPLAYER_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                            if (i + kbListOffset == 8)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, Controller.SPECIAL_kb.ToString(), Camera.ScreenCenter + new Vector2(100, -150) + verticalSpacing * i, 2, Color.SteelBlue, 1);
                            }
                        }
                        // The run of spaces in the prompt leaves room for the button icon drawn
                        // right after it. While a key is being captured, the prompt switches to
                        // red text.
                        if (!pollingForInput) 
                        {
                            MenuManager.DrawText_Outlined(spriteBatch, "Press        to rebind key", Camera.ScreenCenter + new Vector2(0, 160), 2, Color.Azure);
                            spriteBatch.Draw(Game1.Assets, Camera.ScreenCenter + new Vector2(-80, 178), new Rectangle(225, 375, 21, 12), Color.Azure, 0, new Vector2(10, 6), 4, SpriteEffects.None, 0);
                        }
                        else { MenuManager.DrawText_Outlined(spriteBatch, "Press desired key", Camera.ScreenCenter + new Vector2(0, 160), 2, Color.OrangeRed); }
                        // Arrows show only when rows are hidden in that direction. The down arrow
                        // shows while the offset is below its maximum of 5, and the up arrow once
                        // it is above 0.
                        if (kbListOffset < 5)
                        {
                            downArrow.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(263, -64);
                            downArrow.Draw(spriteBatch);
                        }
                        if (kbListOffset > 0)
                        {
                            upArrow.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(267, 136);
                            upArrow.Draw(spriteBatch);
                        }
                    }
                    break;
                case SubMenu.video:
                    {
                        background.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(282, 220);
                        background.Draw(spriteBatch);
                        videoText.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(58, 204);
                        videoText.Draw(spriteBatch);
                        // Each value is drawn 280 px right of its label. The resolution shown is
                        // the pending choice at currentResolution, not necessarily the one in use.
                        for (int i = 0; i < videoOptionsText.Count; i++)
                        {
                            if (currentSlot == i) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, videoOptionsText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Green, 1);
                            else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, videoOptionsText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Azure, 1);
                            if (i == 0)
                            {
                                // In story mode the resolution label is redrawn over its normal
                                // colour: OrangeRed when selected, Gray otherwise. This matches
                                // incrementSelection, which ignores resolution changes there.
                                if (Game1.controlState == Game1.ControlState.StoryMode)
                                {
                                    if(currentSlot == 0) MenuManager.DrawText_Outlined_NoCenter(spriteBatch, videoOptionsText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.OrangeRed, 1);
                                    else MenuManager.DrawText_Outlined_NoCenter(spriteBatch, videoOptionsText[i], Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i, 2, Color.Gray, 1);
                                }
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ViewManager.supportedResolutionList[currentResolution].getString() + "", Camera.ScreenCenter + new Vector2(-250, -150) + new Vector2(280, 0), 2, Color.DeepSkyBlue, 3);
                            }
                            if (i == 1)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ViewManager.fullScreenToText() + "", Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i + new Vector2(280, 0), 2, Color.DeepSkyBlue, 3);
                            }
                            if (i == 2)
                            {
                                MenuManager.DrawText_Outlined_NoCenter(spriteBatch, ViewManager.vSyncToText() + "", Camera.ScreenCenter + new Vector2(-250, -150) + verticalSpacing * i + new Vector2(280, 0), 2, Color.DeepSkyBlue, 3);
                            }  
                        }
                    }
                    break;
                case SubMenu.gamepad:
                    {
                        gamepadSprite.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(70, 0);
                        gamepadSprite.Draw(spriteBatch);
                        // All gamepad-screen text is multiplied by MenuManager.faderIntoStoryMode,
                        // so its opacity follows that fader.
                        MenuManager.DrawText_Outlined(spriteBatch, "gamepad controls", Camera.ScreenCenter + new Vector2(0, -160), 2, Color.Azure * MenuManager.faderIntoStoryMode);   
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "Skate", Camera.ScreenCenter + new Vector2(-280, -80), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "Change Player", Camera.ScreenCenter + new Vector2(160, -80), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "Check", Camera.ScreenCenter + new Vector2(160, -40), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "pass", Camera.ScreenCenter + new Vector2(160, 0), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "shoot", Camera.ScreenCenter + new Vector2(160, 40), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "Aim Pass", Camera.ScreenCenter + new Vector2(-320, -40), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, "aim shot", Camera.ScreenCenter + new Vector2(-320, 0), 2, Color.Azure * MenuManager.faderIntoStoryMode, 1);
                        MenuManager.DrawText_Outlined(spriteBatch, "To rebind controls, please enable \"Xbox Controller Support\" in",
                            Camera.ScreenCenter + new Vector2(0, 140), 1, Color.Azure * MenuManager.faderIntoStoryMode, 2, new Color(33, 22, 64));
                        MenuManager.DrawText_Outlined(spriteBatch, "Big Picture Mode > Settings > Controller Settings",
                            Camera.ScreenCenter + new Vector2(0, 160), 1, Color.Azure * MenuManager.faderIntoStoryMode, 2, new Color(33, 22, 64));
                    }
                    break;
                case SubMenu.credits:
                    {
                        // Line n is drawn at 160 + 30n - scroller px below centre. At scroller 0
                        // the first line starts 160 px down, and the roll moves up as Update
                        // raises scroller. Nothing ends the credits on its own.
                        int credit_counter = 0;
                        foreach (string s in creditRoll)
                        {
                            StoryManager.DrawIntroText(spriteBatch, s, Camera.ScreenCenter + new Vector2(0, 160 + credit_counter * 30-scroller), 2, colorRoll[credit_counter]);
                            credit_counter++;
                        }
                    }
                    break;
            }
            
        }
        /// <summary>
        /// Moves the cursor down with wraparound. Outside the keyboard screen it wraps from the
        /// last row to 0 and clears any pending quit confirmation. On the keyboard screen the
        /// cursor walks visible rows 0 to 5 and then scrolls instead. With offset 4 a press at row
        /// 5 raises the offset to 5 and selects entry 10; the next press, since 5 + 5 exceeds count
        /// - 2 = 9, wraps to row 0 with offset 0.
        /// </summary>
        public static void moveDown()
        {
            if (subMenu != SubMenu.keyboard) 
            {
                Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0); 
                currentSlot += 1; 
                if (currentSlot >= getCurrentListCount()) currentSlot = 0;
                quitConfirm = false;
            }
            else if(subMenu == SubMenu.keyboard)
            {
                Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0);
                if(currentSlot == 5)//count lol
                {
                    if (currentSlot + kbListOffset > getCurrentListCount() - 2)
                    {
                        currentSlot = 0;
                        kbListOffset = 0;
                    }
                    else kbListOffset++;
                }
                else if(currentSlot < 5) currentSlot++;
            }
        }
        /// <summary>
        /// Mirror of moveDown. On the keyboard screen, pressing up on visible row 0 scrolls up
        /// while the offset is above 0. From the very top it jumps to the last entry: currentSlot 5
        /// with offset 11 - 5 - 1 = 5, so entry 10 (back) is selected.
        /// </summary>
        public static void moveUp()
        {
            if (subMenu != SubMenu.keyboard) 
            {
                Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0); 
                currentSlot -= 1; if (currentSlot < 0) currentSlot = getCurrentListCount() - 1; quitConfirm = false;
            }
            else if (subMenu == SubMenu.keyboard)
            {
                Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0);
                if (currentSlot == 0)
                {
                    if (kbListOffset > 0) kbListOffset--;
                    else
                    {
                        currentSlot = 5;
                        kbListOffset = getCurrentListCount() - 5-1;
                    }
                }
                else if (currentSlot > 0) currentSlot--;
            }
        }
        /// <summary>
        /// Row count of the current screen, used for wraparound. Gamepad and credits return 0, and
        /// the controls count depends on story mode, which has one row more.
        /// </summary>
        public static int getCurrentListCount()
        {
            if (subMenu == SubMenu.main) return optionsMainText.Count();
            else if (subMenu == SubMenu.video) return videoOptionsText.Count();
            else if (subMenu == SubMenu.controls)
            {
                if (Game1.controlState == Game1.ControlState.StoryMode) return controlOptionsTextAdventure.Count();
                else return controlOptionsText.Count();
            }
            else if (subMenu == SubMenu.keyboard) return keyboardText.Count();
            else return 0;
        }
        /// <summary>
        /// Handles left and right on a row, where right raises and left lowers. Only the volume
        /// rows on the main screen and the resolution, full screen and v-sync rows on the video
        /// screen respond. Other rows and screens only play the menu sound.
        /// </summary>
        public static void incrementSelection(bool right)
        {
            Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0);
            switch (subMenu)
            {
                case SubMenu.main:
                    {
                        switch(currentSlot)
                        {
                            case 0: 
                                if (right)
                                {
                                    // Each step is 0.05, or five percent, and the result is
                                    // clamped to 0..2. In story mode the story music volume is
                                    // updated at once.
                                    MusicManager.optionsMusicVolume += .05f;
                                }
                                else
                                {
                                    MusicManager.optionsMusicVolume -= .05f;
                                }
                                if (MusicManager.optionsMusicVolume > 2)
                                {
                                    MusicManager.optionsMusicVolume = 2;
                                }
                                if (MusicManager.optionsMusicVolume < 0)
                                {
                                    MusicManager.optionsMusicVolume = 0;
                                }
                                if (Game1.controlState == Game1.ControlState.StoryMode) StoryManager.adjustStoryModeMusicVolume();
                                break;
                            case 1: 
                                // Sound-effect volume follows the same 0.05 step and 0..2 clamp as
                                // music, but no other system is told of the change.
                                if (right)
                                {
                                    MenuManager.sfxVolume += .05f;
                                }
                                else
                                {
                                    MenuManager.sfxVolume -= .05f;
                                }
                                    if (MenuManager.sfxVolume > 2)
                                    {
                                        MenuManager.sfxVolume = 2;
                                    }
                                    if (MenuManager.sfxVolume < 0)
                                    {
                                        MenuManager.sfxVolume = 0;
                                    }
                                break;
                            case 2: break;
                            case 3: break;
                            case 4: break;
                            case 5: break;
                        }
                    }
                    break;
                case SubMenu.video:
                    {
                        switch (currentSlot)
                        {
                            // Resolution is locked in story mode. Otherwise the index wraps both
                            // ways: right past the last supported entry returns to 0, and left
                            // below 0 goes to the last.
                            case 0: if (Game1.controlState != Game1.ControlState.StoryMode)
                                {
                                    if (right) currentResolution++;
                                    else currentResolution--;
                                    if (currentResolution > ViewManager.supportedResolutionList.Count - 1) currentResolution = 0;
                                    if (currentResolution < 0) currentResolution = ViewManager.supportedResolutionList.Count - 1;
                                }
                                break;
                            // Full screen and v-sync flip ViewManager's flags right away. Going
                            // back from the video screen restores them from the graphics device.
                            case 1: ViewManager.isFullScreen = !ViewManager.isFullScreen; break;
                            case 2: ViewManager.vSync = !ViewManager.vSync; break;
                            case 3: break;
                            case 4: break;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Confirms the selected row: it enters screens, applies or saves settings, starts key
        /// capture, or leaves a game. Each transition sets currentSlot on the target screen,
        /// usually to the row that leads back to where the user was.
        /// </summary>
        public static void toggleSelection()
        {
            Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0);
            switch (subMenu)
            {
                case SubMenu.main:
                    {
                        switch (currentSlot)
                        {
                            // Confirm on a volume row acts like a step right, raising it 5 percent
                            // up to the cap of 2.
                            case 0: 
                                MusicManager.optionsMusicVolume += .05f;
                                if (MusicManager.optionsMusicVolume > 2) MusicManager.optionsMusicVolume = 2;
                                if (MusicManager.optionsMusicVolume < 0) MusicManager.optionsMusicVolume = 0;
                                if (Game1.controlState == Game1.ControlState.StoryMode) StoryManager.adjustStoryModeMusicVolume();
                                break;
                            case 1: 
                                MenuManager.sfxVolume += .05f;
                                if (MenuManager.sfxVolume > 2) MenuManager.sfxVolume = 2;
                                if (MenuManager.sfxVolume < 0) MenuManager.sfxVolume = 0; 
                                break;
                            case 2: currentSlot = 0; subMenu = SubMenu.video; break;
                            case 3: currentSlot = 0; subMenu = SubMenu.controls; break;
                            case 4:
                                // Same condition Draw uses to pick the row labels, so row 4 acts
                                // as credits only when credits is shown. In story mode it unpauses
                                // through StoryManager; in other games it unpauses the match after
                                // saving.
                                if (GameManager.currentGameState == GameManager.gameState.NotInAGame && Game1.controlState != Game1.ControlState.StoryMode)
                                {
                                    currentSlot = 0;
                                    subMenu = SubMenu.credits;
                                    scroller = 0;
                                }
                                else if (Game1.controlState == Game1.ControlState.StoryMode)
                                {
                                    StoryManager.unPauseGame();
                                }
                                else
                                {
                                    Controller.unPause();
                                    saveOptionData();
                                    currentSlot = 0;
                                }
                                break;
                            // Row 5 is back outside a game and quit inside one. Quit saves first
                            // and then needs two confirms, since the first only sets quitConfirm.
                            case 5: 
                                if (GameManager.currentGameState == GameManager.gameState.NotInAGame && Game1.controlState != Game1.ControlState.StoryMode)
                                {
                                    // Returns to the title menu with its cursor on row 5 and no
                                    // input delay, saving the options on the way.
                                    MenuManager.menuState = MenuManager.MenuState.MainMenu;
                                    MenuManager.currentSlot = 5;
                                    MenuManager.delayInputTimer = 0;
                                    currentSlot = 0;
                                    saveOptionData();
                                }
                                else
                                {
                                    saveOptionData();
                                    if (quitConfirm) 
                                    {
                                        quitToMainMenu();
                                        
                                    }
                                    else
                                    {
                                        quitConfirm = true;  
                                    }
                                }
                                break;
                        }
                    }
                    break;
                case SubMenu.video:
                    {
                        switch (currentSlot)
                        {
                            case 3:
                                // Only here is the chosen resolution passed to
                                // Game1.setResolution, after which the options are saved.
                                Game1.setResolution(ViewManager.supportedResolutionList[currentResolution]);
                                saveOptionData();
                                break;
                            case 4:
                                // Back discards unapplied video edits by reloading them from the
                                // device, and lands on the video options row of the main list.
                                fixMenuVideoSettingsToCurrent();
                                currentSlot = 2;
                                subMenu = SubMenu.main;
                                break;
                        }
                    }
                    break;
                case SubMenu.controls:
                    // Row meanings differ by mode. Story mode adds the input-method toggle at row
                    // 0, so gamepad, keyboard and back move to rows 1 to 3. Back returns to main
                    // row 3, control options.
                    if (Game1.controlState != Game1.ControlState.StoryMode)
                    {
                        if (currentSlot == 0)
                        {
                            subMenu = SubMenu.gamepad; currentSlot = 0;
                        }
                        else if (currentSlot == 1)
                        {
                            subMenu = SubMenu.keyboard; currentSlot = 0;
                        }
                        else if (currentSlot == 2)
                        {
                            subMenu = SubMenu.main;
                            currentSlot = 3;
                        }
                    }
                    else
                    {
                        if (currentSlot == 0)
                        {
                            StoryManager.usingKeyboard = !StoryManager.usingKeyboard;
                        }
                        else if (currentSlot == 1)
                        {
                            subMenu = SubMenu.gamepad; currentSlot = 0;
                        }
                        else if (currentSlot == 2)
                        {
                            subMenu = SubMenu.keyboard; currentSlot = 0;
                        }
                        else if (currentSlot == 3)
                        {
                            subMenu = SubMenu.main;
                            currentSlot = 3;
                        }
                    }
                    break;
                case SubMenu.keyboard:
                    // Entries 0 to 8 start key capture, and the pressed key then arrives through
                    // rebindKey. Entry 9 restores the defaults without saving. Entry 10 saves and
                    // returns to the controls list, clearing the scroll so the next visit starts
                    // at the top.
                    if (currentSlot + kbListOffset < 9)
                    {
                        pollingForInput = true;
                    }
                    else if(currentSlot + kbListOffset == 9)
                    {
                        revertToDefaultKeyboardControls();
                    }
                    else if (currentSlot + kbListOffset == 10)
                    {
                        currentSlot = 1;
                        subMenu = SubMenu.controls;
                        kbListOffset = 0;
                        saveOptionData();
                    }
                    break;
                case SubMenu.gamepad:
                    // The gamepad screen is display only, so confirm simply returns to the
                    // controls list.
                    currentSlot = 0;
                    subMenu = SubMenu.controls;
                    break;
                case SubMenu.credits:
                    // Leaving credits lands on main row 4, the credits row.
                    currentSlot = 4;
                    subMenu = SubMenu.main;
                    break;
            }
        }
        /// <summary>
        /// Back or cancel from any screen. It returns to the parent screen with the cursor on the
        /// row that opened the current one. Controls and keyboard save on the way out, while video
        /// instead discards unapplied edits.
        /// </summary>
        public static void goBack()
        {
            Game1.MenuBloop.Play(.3f * MenuManager.sfxVolume, 0, 0);
            switch (subMenu)
            {
                case SubMenu.main:
                    // From the main list, back returns to the title menu with its cursor on row 5
                    // when no game is running. During a game it unpauses instead. Either way the
                    // options are saved.
                    if (GameManager.currentGameState == GameManager.gameState.NotInAGame)
                    {
                        MenuManager.menuState = MenuManager.MenuState.MainMenu;
                        MenuManager.currentSlot = 5;
                        MenuManager.delayInputTimer = 0;
                        currentSlot = 0;
                        saveOptionData();
                    }
                    else
                    {
                        MenuManager.delayInputTimer = 0;
                        currentSlot = 0;
                        saveOptionData();
                        Controller.unPause();
                    }
                    break;
                case SubMenu.video:
                    // Reloads the video flags and resolution slot from the device before leaving,
                    // so toggles that were never applied don't linger on the next visit.
                    fixMenuVideoSettingsToCurrent();
                    currentSlot = 2;
                    subMenu = SubMenu.main;
                    break;
                case SubMenu.controls:
                    currentSlot = 3;
                    subMenu = SubMenu.main;
                    saveOptionData();
                    break;
                case SubMenu.credits:
                    currentSlot = 4;
                    subMenu = SubMenu.main;
                    break;
                case SubMenu.keyboard:
                    // Back from the keyboard screen lands on controls row 1 and resets the scroll,
                    // the same as confirming the back entry.
                    currentSlot = 1;
                    subMenu = SubMenu.controls;
                    kbListOffset = 0;
                    saveOptionData();
                    break;
                case SubMenu.gamepad:
                    currentSlot = 0;
                    subMenu = SubMenu.controls;
                    break;
            }
        }
        /// <summary>
        /// Packs the settings into a fixed layout. Sfx and music volume are 4-byte floats at 0 and
        /// 4, the resolution id is a 4-byte int at 8, and full screen and v-sync take one byte each
        /// at 12 and 13. The nine key bindings follow as 4-byte ints at 14, 18, and so on up to 46,
        /// ending at byte 50. BitConverter uses the machine's byte order, and loadOptionData reads
        /// the same offsets, so the two must change together.
        /// </summary>
        public static void saveOptionData()
        {
            BitConverter.GetBytes(MenuManager.sfxVolume).CopyTo(optionData, 0);
            BitConverter.GetBytes(MusicManager.optionsMusicVolume).CopyTo(optionData, 4);
            BitConverter.GetBytes(ViewManager.resolutionID).CopyTo(optionData, 8);
            BitConverter.GetBytes(ViewManager.isFullScreen).CopyTo(optionData, 12);
            BitConverter.GetBytes(ViewManager.vSync).CopyTo(optionData, 13);
            BitConverter.GetBytes((int)Controller.UP_kb).CopyTo(optionData, 14);
            BitConverter.GetBytes((int)Controller.DOWN_kb).CopyTo(optionData, 18);
            BitConverter.GetBytes((int)Controller.LEFT_kb).CopyTo(optionData, 22);
            BitConverter.GetBytes((int)Controller.RIGHT_kb).CopyTo(optionData, 26);
            BitConverter.GetBytes((int)Controller.SHOOT_kb).CopyTo(optionData, 30);
            BitConverter.GetBytes((int)Controller.PASS_kb).CopyTo(optionData, 34);
            BitConverter.GetBytes((int)Controller.CHECK_kb).CopyTo(optionData, 38);
            BitConverter.GetBytes((int)Controller.CYCLEPLAYER_kb).CopyTo(optionData, 42);
            BitConverter.GetBytes((int)Controller.SPECIAL_kb).CopyTo(optionData, 46);

            // The whole buffer is written, not just the 50 used bytes, so the file is as long as
            // optionData.
            File.WriteAllBytes(optionFileName, optionData);

        }
        /// <summary>
        /// Restores settings from the file if it exists, applying the stored resolution right away.
        /// Otherwise it sets full screen, v-sync and both volumes to defaults and tries the native
        /// resolution, falling back to list entry 0. With no file the key bindings are left as they
        /// are.
        /// </summary>
        public static void loadOptionData()
        {
            if (File.Exists(optionFileName))
            {
                // The buffer is replaced by the file's bytes, so later saves write the file's own
                // length back. A file shorter than 50 bytes makes the BitConverter reads below
                // throw.
                optionData = File.ReadAllBytes(optionFileName);
                MenuManager.sfxVolume = BitConverter.ToSingle(optionData, 0);
                MusicManager.optionsMusicVolume = BitConverter.ToSingle(optionData, 4);
                ViewManager.resolutionID = BitConverter.ToInt32(optionData, 8);
                ViewManager.isFullScreen = BitConverter.ToBoolean(optionData, 12);
                ViewManager.vSync = BitConverter.ToBoolean(optionData, 13);
                // resolutionID indexes resolutionList here, whereas the video screen works through
                // supportedResolutionList and maps ids with setCurrentResolutionSupportedSlot.
                Game1.setResolution(ViewManager.resolutionList[ViewManager.resolutionID]);
                // Bindings are stored as the int values of the Keys enum and cast back on load.
                Controller.UP_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 14);
                Controller.DOWN_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 18);
                Controller.LEFT_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 22);
                Controller.RIGHT_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 26);
                Controller.SHOOT_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 30);
                Controller.PASS_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 34);
                Controller.CHECK_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 38);
                Controller.CYCLEPLAYER_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 42);
                Controller.SPECIAL_kb = (Microsoft.Xna.Framework.Input.Keys)BitConverter.ToInt32(optionData, 46);
            }
            else
            {
                ViewManager.isFullScreen = true;
                ViewManager.vSync = true;
                MenuManager.sfxVolume = 1;
                MusicManager.optionsMusicVolume = 1;
                if (Game1.tryToGetNativeResolution() == false)
                {
                    ViewManager.resolutionID = 0;
                    Game1.setResolution(ViewManager.resolutionList[0]);
                }
            }
        }
        /// <summary>
        /// Finds which supportedResolutionList position holds the current resolutionID and stores
        /// it in currentResolution. With no match currentResolution keeps its old value, and with
        /// several matches the last one wins.
        /// </summary>
        public static void setCurrentResolutionSupportedSlot()
        {
            int count = 0;
            foreach (Resolution r in ViewManager.supportedResolutionList)
            {
                if (r.id == ViewManager.resolutionID) currentResolution = count;
                count++;
            }
        }
        /// <summary>
        /// Resets the menu's view of full screen, v-sync and resolution to what the graphics device
        /// and ViewManager.resolutionID hold now. This drops any toggles that were never applied.
        /// </summary>
        public static void fixMenuVideoSettingsToCurrent()
        {
            if (Game1.graphics.IsFullScreen) ViewManager.isFullScreen = true; else ViewManager.isFullScreen = false;
            if (Game1.graphics.SynchronizeWithVerticalRetrace) ViewManager.vSync = true; else ViewManager.vSync = false;
            setCurrentResolutionSupportedSlot();
        }
        /// <summary>
        /// True while the keyboard screen waits for a key to bind. Confirming entries 0 to 8 sets
        /// it, and it is cleared only when rebindKey accepts a key, so a rejected key keeps the
        /// capture open.
        /// </summary>
        public static bool pollingForInput = false;
        /// <summary>
        /// slot numbers the actions as keyboardText does, from 0 for up to 8 for special. A key
        /// already used by another action is refused with the error sound and capture continues;
        /// binding S to up while down is S fails, for example. Pressing the key a slot already has
        /// counts as accepted. A slot outside 0..8 with a free key ends capture and plays the
        /// success sound but assigns nothing.
        /// </summary>
        public static void rebindKey(Microsoft.Xna.Framework.Input.Keys desired, int slot)
        {
            if (!isKeyAlreadyBound(desired,slot))
            {
                pollingForInput = false;
                Game1.computerSuccess.Play(MenuManager.sfxVolume * .3f,0,0);
                if (slot == 0) Controller.UP_kb = desired;
                else if (slot == 1) Controller.DOWN_kb = desired;
                else if (slot == 2) Controller.LEFT_kb = desired;
                else if (slot == 3) Controller.RIGHT_kb = desired;
                else if (slot == 4) Controller.SHOOT_kb = desired;
                else if (slot == 5) Controller.PASS_kb = desired;
                else if (slot == 6) Controller.CHECK_kb = desired;
                else if (slot == 7) Controller.CYCLEPLAYER_kb = desired;
                else if (slot == 8) Controller.SPECIAL_kb = desired;
            }
            else
            {
                Game1.computerError.Play(MenuManager.sfxVolume * .3f,0,0);
            }
        }
        /// <summary>
        /// Returns true when desired matches any of the nine bindings. The one exception is a match
        /// with the slot's own current key, which returns false at once, so rebinding a key to
        /// itself is allowed.
        /// </summary>
        public static bool isKeyAlreadyBound(Microsoft.Xna.Framework.Input.Keys desired, int slot)
        {
            bool result = false;
            if (!isKeyTheSame(desired,slot))
            {
                if (desired == Controller.UP_kb) result = true;
                if (desired == Controller.DOWN_kb) result = true;
                if (desired == Controller.LEFT_kb) result = true;
                if (desired == Controller.RIGHT_kb) result = true;
                if (desired == Controller.PASS_kb) result = true;
                if (desired == Controller.SHOOT_kb) result = true;
                if (desired == Controller.CHECK_kb) result = true;
                if (desired == Controller.CYCLEPLAYER_kb) result = true;
                if (desired == Controller.SPECIAL_kb) result = true;
            }
            return result;
        }
        /// <summary>
        /// True only when slot is 0 to 8 and desired equals that slot's current binding; any other
        /// slot gives false.
        /// </summary>
        public static bool isKeyTheSame(Microsoft.Xna.Framework.Input.Keys desired, int slot)
        {
            bool result = false;
            if (slot == 0)
            {
                if (desired == Controller.UP_kb) result = true;
            }
            else if (slot == 1)
            {
                if (desired == Controller.DOWN_kb) result = true;
            }
            else if (slot == 2)
            {
                if (desired == Controller.LEFT_kb) result = true;
            }
            else if (slot == 3)
            {
                if (desired == Controller.RIGHT_kb) result = true;
            }
            else if (slot == 4)
            {
                if (desired == Controller.SHOOT_kb) result = true;
            }
            else if (slot == 5)
            {
                if (desired == Controller.PASS_kb) result = true;
            }
            else if (slot == 6)
            {
                if (desired == Controller.CHECK_kb) result = true;
            }
            else if (slot == 7)
            {
                if (desired == Controller.CYCLEPLAYER_kb) result = true;
            }
            else if (slot == 8)
            {
                if (desired == Controller.SPECIAL_kb) result = true;
            }
            return result;
        }

        /// <summary>
        /// Sets the default layout: WASD to skate, number pad 1 to shoot, 2 to pass, 3 to check, 0
        /// to change player, and space for special. Nothing is saved here; leaving the keyboard
        /// screen saves.
        /// </summary>
        public static void revertToDefaultKeyboardControls()
        {
            Controller.UP_kb = Microsoft.Xna.Framework.Input.Keys.W;
            Controller.DOWN_kb = Microsoft.Xna.Framework.Input.Keys.S;
            Controller.LEFT_kb = Microsoft.Xna.Framework.Input.Keys.A;
            Controller.RIGHT_kb = Microsoft.Xna.Framework.Input.Keys.D;
            Controller.CHECK_kb = Microsoft.Xna.Framework.Input.Keys.NumPad3;
            Controller.PASS_kb = Microsoft.Xna.Framework.Input.Keys.NumPad2;
            Controller.SHOOT_kb = Microsoft.Xna.Framework.Input.Keys.NumPad1;
            Controller.CYCLEPLAYER_kb = Microsoft.Xna.Framework.Input.Keys.NumPad0;
            Controller.SPECIAL_kb = Microsoft.Xna.Framework.Input.Keys.Space;
        }
        /// <summary>
        /// Save buffer, of which only the first 50 bytes carry settings. loadOptionData replaces it
        /// with the file's contents.
        /// </summary>
        public static byte[] optionData = new byte[10000];
        /// <summary>
        /// A relative path, so the file is resolved against the process's current working
        /// directory.
        /// </summary>
        public static string optionFileName = "SubparBloopHokeyCon.fig";

        /// <summary>
        /// Leaves a running match or story for the title menu. It first removes the extra players
        /// the challenge modes appended, then resets scores, timers, camera, menus, players, puck,
        /// particles and start positions for a fresh game. It relies on a fixed player layout:
        /// indexes 4 and 5 are goalies, and 0 to 3 and 6 to 9 are skaters.
        /// </summary>
        public static void quitToMainMenu()
        {
            if (GameManager.ChallengeMode1_Enabled)
            {
                GameManager.ChallengeMode1_Enabled = false;
                // Challenge 1 has four extra players at the end of the list. All four bodies are
                // disposed before any removal, so that Count - 1 to Count - 4 still name the same
                // four players; then the last entry is removed four times.
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 1].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 2].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 3].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 4].body.Dispose();
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                // The draw list is walked backwards so that RemoveAt doesn't shift entries not yet
                // checked. Entries with player index 11 to 14 are dropped.
                for (int i = GameManager.hockeyPlayerDrawList.Count - 1; i >= 0; i--)
                {
                    if (GameManager.hockeyPlayerDrawList[i].playerIndex == 11 
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 12 || GameManager.hockeyPlayerDrawList[i].playerIndex == 13
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 14)
                    {
                        GameManager.hockeyPlayerDrawList.RemoveAt(i);
                    }
                }
            }if (GameManager.ChallengeMode2_Enabled)
            {
                GameManager.ChallengeMode2_Enabled = false;
            }if (GameManager.ChallengeMode3_Enabled)
            {
                GameManager.ChallengeMode3_Enabled = false;
                // Challenge 3 follows the same pattern with sixteen trailing players: first every
                // body is disposed, then sixteen removals from the end, then draw entries with
                // index 11 to 26 are dropped.
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 1].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 2].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 3].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 4].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 5].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 6].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 7].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 8].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 9].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 10].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 11].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 12].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 13].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 14].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 15].body.Dispose();
                GameManager.hockeyPlayerList[GameManager.hockeyPlayerList.Count - 16].body.Dispose();
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                GameManager.hockeyPlayerList.RemoveAt(GameManager.hockeyPlayerList.Count - 1);
                for (int i = GameManager.hockeyPlayerDrawList.Count - 1; i >= 0; i--)
                {
                    if (GameManager.hockeyPlayerDrawList[i].playerIndex == 11
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 12 || GameManager.hockeyPlayerDrawList[i].playerIndex == 13
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 14
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 15
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 16
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 17
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 18
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 19
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 20
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 21
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 22
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 23
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 24
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 25
                        || GameManager.hockeyPlayerDrawList[i].playerIndex == 26)
                    {
                        GameManager.hockeyPlayerDrawList.RemoveAt(i);
                    }
                }
            }
            if (GameManager.ChallengeMode4_Enabled)
            {
                GameManager.ChallengeMode4_Enabled = false;
            }if (GameManager.ChallengeMode5_Enabled)
            {
                // Challenge 5 also returns the goalie at index 4 to automatic AI mode.
                GameManager.ChallengeMode5_Enabled = false;
                ((Goalie)GameManager.hockeyPlayerList[4]).mode = Goalie.AIMode.automatic;
            }
            StoryManager.quitStoryMode();
            GameManager.currentGameState = GameManager.gameState.NotInAGame;
            Game1.controlState = Game1.ControlState.Menu;
            MenuManager.menuState = MenuManager.MenuState.MainMenu;
            Camera.position = new Vector2(0, 0);
            GameManager.homeGoals = 0;
            GameManager.awayGoals = 0;
            MenuManager.delayInputTimer = 0;
            MenuManager.introTrackFader = 0;
            GameManager.period = 1;
            // Camera zoom goes back to the menu zoom of the resolution in use.
            Camera.ResolutionZoom = ViewManager.currentResolution.menuZoom;
            MenuManager.AwayTeamReady = false;
            MenuManager.HomeTeamReady = false;
            MenuManager.HomeLineUpSlot = 0;
            MenuManager.AwayLineUpSlot = 0;
            quitConfirm = false;
            currentSlot = 0;
            subMenu = SubMenu.main;
            TournamentManager.TournamentRunning = false;
            Overlay.overtimeTimer = 0;
            Overlay.overtimeText.currentFrame = 0;
            Overlay.overtimeText.timeForCurrentFrame = 0;
            GameManager.endOfGameTimer = 0;
            GameManager.warmUpTimer = 0;
            GameManager.warmUpCounter = 0;
            // Period clock in seconds: a period length of 3 gives 180.
            GameManager.periodTime = 60 * MenuManager.periodLength;
            // Each player is cleared of waypoints, puck, control, injury and check count, and is
            // set back to skating.
            foreach (HockeyMan h in GameManager.hockeyPlayerList)
            {
                h.wayPoints.Clear();
                h.hasPuck = false;
                // A match left within 0.3 s of a face-off's drop leaves the centres unable to
                // take the puck; the tutorial, which has no face-off, would never give it back.
                h.canGetPuck = true;
                h.state = HockeyMan.CharacterState.skating;
                h.isControlled = false;
                h.injuryTimer = 0;
                h.checkCounter = 0;
            }
            // The single puck is freed, stopped and put back at the same point in both pixel and
            // physics units, so its sprite and body agree.
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            PhysicsManager.puckList[0].coolDownTimer = 0;
            PhysicsManager.puckList[0].Collidable = true;
            PhysicsManager.puckList[0].body.CollidesWith = FarseerPhysics.Dynamics.Category.All;
            PhysicsManager.puckList[0].body.LinearVelocity = new Vector2(0, 0);
            PhysicsManager.puckList[0].body.AngularVelocity = 0;
            PhysicsManager.puckList[0].worldLocation = new Vector2(1122, 457);
            PhysicsManager.puckList[0].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(new Vector2(1122, 457));
            GameManager.triggerNewGame();
            Rink.gateClosed = false;
            Game1.resetIntroLayerSprites();
            StatsManager.cleanSlate();
            MenuManager.switchToIdleAnimations();
            // Every particle list is emptied so that no effects from the match carry over to the
            // title menu.
            ParticleManager.blood.Clear();
            ParticleManager.bloodRain.Clear();
            ParticleManager.standards.Clear();
            ParticleManager.confetti.Clear();
            ParticleManager.seizureBlood.Clear();
            ParticleManager.sticks.Clear();
            ParticleManager.ice.Clear();
            ParticleManager.chargeParticles.Clear();
            ParticleManager.testers.Clear();
            // The countdown is set to 2, and the ready sprites are rewound to their first frame
            // for the next match.
            MenuManager.gameCountdownTimer = 2;
            MenuManager.ReadyHomeSprite.currentFrame = 0;
            MenuManager.ReadyHomeSprite.timeForCurrentFrame = 0;
            MenuManager.ReadyAwaySprite.currentFrame = 0;
            MenuManager.ReadyAwaySprite.timeForCurrentFrame = 0;
            GameManager.fader = 0;
            Overlay.ScoreBoard.Frame = 0;
            // Goalies are moved in the physics world and given the matching centre position.
            // Skaters get the first face-off positions: the left set for players 0 to 3 and the
            // right set for 6 to 9.
            GameManager.hockeyPlayerList[4].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(GameManager.GoalieCenterPositionHome);
            ((Goalie)GameManager.hockeyPlayerList[4]).centerPosition = GameManager.GoalieCenterPositionHome;
            GameManager.hockeyPlayerList[5].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(GameManager.GoalieCenterPositionAway);
            ((Goalie)GameManager.hockeyPlayerList[5]).centerPosition = GameManager.GoalieCenterPositionAway;
            GameManager.hockeyPlayerList[0].startingPosition = GameManager.FaceOffPositionsLeft1[0];
            GameManager.hockeyPlayerList[1].startingPosition = GameManager.FaceOffPositionsLeft1[1];
            GameManager.hockeyPlayerList[2].startingPosition = GameManager.FaceOffPositionsLeft1[2];
            GameManager.hockeyPlayerList[3].startingPosition = GameManager.FaceOffPositionsLeft1[3];
            GameManager.hockeyPlayerList[6].startingPosition = GameManager.FaceOffPositionsRight1[0];
            GameManager.hockeyPlayerList[7].startingPosition = GameManager.FaceOffPositionsRight1[1];
            GameManager.hockeyPlayerList[8].startingPosition = GameManager.FaceOffPositionsRight1[2];
            GameManager.hockeyPlayerList[9].startingPosition = GameManager.FaceOffPositionsRight1[3];
            GameManager.removeZambonis();
        }
    }
}
