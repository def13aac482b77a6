/*
 * Runs a scrolling menu of gameplay tweaks kept in static fields. populateSpecialOptions builds
 * the rows and scanForUnlocks marks rows usable from Steam achievements. Update turns keyboard and
 * first-gamepad presses into cursor moves and value changes, and Draw shows up to five rows with
 * their values and the selected row's description. slot and offset are the shared cursor state
 * that input changes and Draw reads. Friction and elasticity changes go straight into the first
 * puck's physics body.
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
using Steamworks;

namespace BloodHockey
{
    static class SpecialOptions
    {
        /// <summary>
        /// Read only by populateSpecialOptions. When false the blood row is left out and every
        /// later row moves up one position, while increment and scanForUnlocks still use indices 1
        /// to 5 for ids 2 to 6.
        /// </summary>
        public static Boolean BloodSlider = true;

        public static Sprite CheatBackground;

        /// <summary>
        /// Blood multiplier, stepped by 0.05 and clamped to 0 through 5. It is drawn as value times
        /// 100 ml, so the default 1 shows as 100 ml, and each change is copied to
        /// ParticleManager.bloodVolume.
        /// </summary>
        public static float bloodSliderValue = 1f;

        /// <summary>
        /// Horizontal shift shared by every text column; with -220 the row text starts at
        /// ScreenCenter.X - 250.
        /// </summary>
        public static int xOffset = -220;

        /// <summary>
        /// Stored in hundredths, so 90 becomes LinearDamping 0.9 on the puck. It is stepped by 5
        /// and clamped to 0 through 500.
        /// </summary>
        public static int puckFriction = 90;
        /// <summary>
        /// Restitution in hundredths, so 50 gives 0.5; stepped by 5 and clamped to 0 through 200.
        /// </summary>
        public static int puckBounciness = 50;

        public static bool noSwapping = false;

        public static bool manualGoalies = false;

        /// <summary>
        /// Player weight in hundredths, with 100 meaning 1.00. Right and Enter raise it by 5 up to
        /// 1000 and Left lowers it by 5 down to 5; nothing in this class applies it to bodies.
        /// </summary>
        public static int playerWeightScale = 100;

        /// <summary>
        /// Current and previous input snapshots. handleInput compares each pair so that a held key
        /// or button acts only once, on the frame it goes down.
        /// </summary>
        public static GamePadState padState, oldPadState;
        public static KeyboardState input, oldInput;
        /// <summary>
        /// Index into options of the highlighted row. Draw, increment and drawExtra all read
        /// options[slot], so it must stay within 0 to options.Count - 1.
        /// </summary>
        public static int slot = 0;
        /// <summary>
        /// Index of the first visible row. moveDown and moveUp keep slot between offset and offset
        /// + 4, so the highlight stays inside the five-row window.
        /// </summary>
        public static int offset = 0; 
        public static List<SpecialOptionObject> options = new List<SpecialOptionObject>();
        /// <summary>
        /// Chooses where the back row returns to: tournament setup when true, exhibition menu
        /// otherwise.
        /// </summary>
        public static bool enteredViaTournament = false;

        

        public static void Update(GameTime gameTime)
        {
            handleInput();
        }

        /// <summary>
        /// The TV frame source is 600 by 371, drawn at scale 4 to give 2400 by 1484, so the -1200,
        /// -742 shift centres it on the screen.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.GraphicsDevice.Clear(new Color(0, 0, 0));
            MenuManager.blankScreen.Draw(spriteBatch);
            spriteBatch.Draw(Game1.TvTexture, Camera.ScreenCenter + new Vector2(-1200, -742),
                new Rectangle(0, 0, 600, 371), Color.White, 0f,
                    new Vector2(0, 0), 4, SpriteEffects.None, 0);

            
 			Vector2 drawOffset = Camera.ScreenCenter;

            if (CheatBackground != null)
            {
                CheatBackground.Draw(spriteBatch);
            }


            // Shows a window of at most five rows starting at offset. The highlighted row is
            // green, other unlocked rows are azure and locked rows are dark slate gray, each one
            // verticalSpacing step below the last.
            for (int i = 0; i < 5; i ++)
            {
                if (i + offset < options.Count)
                {
                    if (i + offset == slot)
                    {
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, options[i + offset].text,
                        Camera.ScreenCenter + new Vector2(20 + xOffset - 50, -100) + MenuManager.verticalSpacing * i, 2f,
                        Color.Green, 1);
                    }
                    else
                    {
                        if (options[i + offset].unlocked)
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, options[i + offset].text,
                        Camera.ScreenCenter + new Vector2(20 + xOffset - 50, -100) + MenuManager.verticalSpacing * i, 2f,
                        Color.Azure, 1);
                        else
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, options[i + offset].text,
                        Camera.ScreenCenter + new Vector2(20 + xOffset - 50, -100) + MenuManager.verticalSpacing * i, 2f,
                        Color.DarkSlateGray, 1);
                    }

                    // drawExtra draws this row's value and also the selected row's description
                    // lines, so those lines are drawn once per visible row at the same spot.
                    drawExtra(spriteBatch, options[i + offset].id, Camera.ScreenCenter + new Vector2(20 + xOffset - 50, -100) + MenuManager.verticalSpacing * i);
                }
            }

            // With all seven rows the largest offset is 2 (seven rows minus a five-row window), so
            // the down arrow shows until the list reaches the bottom.
            if (offset < 2)
            {
                OptionsMenu.downArrow.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(260, 74);
                OptionsMenu.downArrow.Draw(spriteBatch);
            }

            if (offset > 0)
            {
                OptionsMenu.upArrow.worldLocation = Camera.position + Camera.ScreenCenter + new Vector2(256, -86);
                OptionsMenu.upArrow.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Clears the list before rebuilding it, so repeated calls do not pile up duplicate rows.
        /// The ids here drive the switch statements, and the row order must match the fixed indices
        /// used by increment and scanForUnlocks.
        /// </summary>
        public static void populateSpecialOptions()
        {
            CheatBackground = new Sprite(Vector2.Zero, Game1.MenuElements, new Rectangle(250, 75, 141, 92), Vector2.Zero);
            CheatBackground.scale = 4f;
            CheatBackground.worldLocation = Camera.ScreenCenter - new Vector2(64, 30);

            options.Clear();

			if (BloodSlider) {
				options.Add (new SpecialOptionObject ("blood volume", 1, "adjust the volume of blood", "Default = 100 ml"));
			}
			options.Add(new SpecialOptionObject("Puck friction", 2, "adjust the friction of the puck", "Default = .9", "unlocked by completing Challenge 1"));
			options.Add(new SpecialOptionObject("Puck elasticity", 3, "adjust the bounciness of the puck", "Default = .5","unlocked by completing Challenge 3"));
			options.Add(new SpecialOptionObject("Manual Goalies", 4, "Goalie must be controlled manually.", "default = off", "unlocked by completing Challenge 5"));
			options.Add(new SpecialOptionObject("No Swapping", 5, "Swapping of players is disabled.", "default = off", "unlocked by completing Challenge 2"));
			options.Add(new SpecialOptionObject("Weight scaling", 6, "adjust the weight of the players.", "default = 1.00", "unlocked by completing Challenge 4"));

			// The back row, id 999, must stay last: scanForUnlocks unlocks options[Count - 1], and
			// the parameterless increment leaves the menu from it.
			options.Add(new SpecialOptionObject("back", 999));

		}

        /// <summary>
        /// Each action fires on a rising edge, meaning down now and up in the previous snapshot.
        /// The keyboard A key steps left, while gamepad A selects like Enter.
        /// </summary>
        public static void handleInput()
        {
            // The previous snapshots must be saved before the new reads. In the reverse order old
            // and new would be equal, and no edge would ever be seen.
            oldPadState = padState;
            padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);
            oldInput = input;
            input = Keyboard.GetState();

            if (input.IsKeyDown(Keys.Down) && oldInput.IsKeyUp(Keys.Down) ||
    input.IsKeyDown(Keys.S) && oldInput.IsKeyUp(Keys.S) ||
    padState.DPad.Down == ButtonState.Pressed && oldPadState.DPad.Down == ButtonState.Released)
            {
                moveDown();
            }

            if (input.IsKeyDown(Keys.Up) && oldInput.IsKeyUp(Keys.Up) ||
                input.IsKeyDown(Keys.W) && oldInput.IsKeyUp(Keys.W) ||
                padState.DPad.Up == ButtonState.Pressed && oldPadState.DPad.Up == ButtonState.Released)
            {
                moveUp();
            }

            if (input.IsKeyDown(Keys.Enter) && oldInput.IsKeyUp(Keys.Enter) ||
                padState.Buttons.A == ButtonState.Pressed && oldPadState.Buttons.A == ButtonState.Released)
            {
                increment();
            }

            if (input.IsKeyDown(Keys.Left) && oldInput.IsKeyUp(Keys.Left) ||
                input.IsKeyDown(Keys.A) && oldInput.IsKeyUp(Keys.A) ||
                padState.DPad.Left == ButtonState.Pressed && oldPadState.DPad.Left == ButtonState.Released)
            {
                increment(false);
            }

            // Escape or B uses MenuManager.enteredCheatOptionsFromTournament, but the back row
            // uses enteredViaTournament instead; both exits clear both flags.
            if (input.IsKeyDown(Keys.Escape) && oldInput.IsKeyUp(Keys.Escape) ||
                padState.Buttons.B == ButtonState.Pressed && oldPadState.Buttons.B == ButtonState.Released)
            {
                if (MenuManager.enteredCheatOptionsFromTournament)
                {
                    MenuManager.enteredCheatOptionsFromTournament = false;
                    enteredViaTournament = false;
                    Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                    MenuManager.menuState = MenuManager.MenuState.TournamentSetup;
                }
                else
                {
                    Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                    MenuManager.menuState = MenuManager.MenuState.ExhibitionMenu1;
                }
            }

            if (input.IsKeyDown(Keys.Right) && oldInput.IsKeyUp(Keys.Right) ||
                input.IsKeyDown(Keys.D) && oldInput.IsKeyUp(Keys.D) ||
                padState.DPad.Right == ButtonState.Pressed && oldPadState.DPad.Right == ButtonState.Released)
            {
                increment(true);
            }
        }

        /// <summary>
        /// Scrolls when the highlight is on the last visible row: offset 0 and slot 4 become slot 5
        /// and offset 1. Going past the final row wraps to the top, so with seven rows, slot 6 and
        /// offset 2 become 0 and 0.
        /// </summary>
        public static void moveDown()
        {
            if (slot == offset + 4)
            {
                slot++;
                offset++;
            }
            else
                slot++;

            if (slot > options.Count - 1)
            {
                slot = 0;
                offset = 0;

            }
            Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
        }

        /// <summary>
        /// At the top of the window with rows hidden above, slot and offset both step back;
        /// otherwise only slot moves.
        /// </summary>
        public static void moveUp()
        {
            if (slot - offset == 0 &&
                    offset > 0)
            {
                offset--;
                slot--;
            }
            else
                slot--;
            Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
            
            // Reached only from the very first row. It wraps to the last row and scrolls it to the
            // bottom of the window, so seven rows give slot 6 and offset 2, while five or fewer
            // rows keep offset at 0.
            if (slot < 0 &&
                offset == 0)
            {
                slot = (options.Count - 1);
                offset = slot - 4;
                if (offset < 0)
                    offset = 0;
            }
        }

        /// <summary>
        /// Steps the highlighted row's value right when true and left when false. The sound plays
        /// on every call, even when a locked row ignores the press. Sliders clamp at their limits,
        /// the two switches flip in either direction, and the back row does nothing here.
        /// </summary>
        public static void increment(Boolean right)
        {
            Game1.MenuSelect.Play(0.3f*MenuManager.sfxVolume, 0, 0);
            if (right)
            {
                switch (options[slot].id)
                {
                    case 1:
                        bloodSliderValue += .05f;
                        if (bloodSliderValue > 5)
                        {
                            bloodSliderValue = 5;
                        }
                        ParticleManager.bloodVolume = bloodSliderValue;
                        break;
                    case 2:
                        // Row id k + 1 is checked as options[k]. The new friction is pushed into
                        // puckList[0] at once, so at least one puck must exist; for example, 95
                        // sets LinearDamping to 0.95.
                        if (options[1].unlocked)
                        {
                            puckFriction += 5;
                            if (puckFriction >= 500)
                                puckFriction = 500;
							PhysicsManager.puckList[0].body.LinearDamping = puckFriction/100f;
                        }
                        break;
                    case 3:
                        if (options[2].unlocked)
                        {
                            puckBounciness += 5;
                            if (puckBounciness >= 200)
                                puckBounciness = 200;
                            PhysicsManager.puckList[0].body.Restitution = puckBounciness / 100f;
                        }
                        break;
                    case 4:
                        if (options[3].unlocked)
                        {
                            manualGoalies = !manualGoalies;
                        }
                        break;
                    case 5:
                        if (options[4].unlocked)
                        {
                            noSwapping = !noSwapping;
                        }
                        break;
                    case 6:
                        if (options[5].unlocked)
                        {
                            playerWeightScale += 5;
                            if (playerWeightScale >=1000)
                                playerWeightScale = 1000;
                        }
                        break;
                    case 999:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (options[slot].id)
                {
                    case 1:
                        bloodSliderValue -= .05f;
                        if (bloodSliderValue < 0)
                        {
                            bloodSliderValue = 0;
                        }
                        ParticleManager.bloodVolume = bloodSliderValue;
                        break;
                    case 2:
                        if (options[1].unlocked)
                        {
                            puckFriction -= 5;
                            if (puckFriction <= 0)
                                puckFriction = 0;
							PhysicsManager.puckList[0].body.LinearDamping = puckFriction/100f;
                        }
                        break;
                    case 3:
                        if (options[2].unlocked)
                        {
                            puckBounciness -= 5;
                            if (puckBounciness <= 0)
                                puckBounciness = 0;
                            PhysicsManager.puckList[0].body.Restitution = puckBounciness / 100f;
                        }
                        break;
                    case 4:
                        if (options[3].unlocked)
                        {
                            manualGoalies = !manualGoalies;
                        }
                        break;
                    case 5:
                        if (options[4].unlocked)
                        {
                            noSwapping = !noSwapping;
                        }
                        break;
                    case 6:
                        if (options[5].unlocked)
                        {
                            playerWeightScale -= 5;
                            // The lower bound is 5 rather than 0, so the weight never reaches
                            // zero.
                            if (playerWeightScale <= 5)
                                playerWeightScale = 5;
                        }
                        break;
                    case 999:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles Enter and gamepad A. Switch rows flip, the weight row rises by 5 as with Right,
        /// the slider rows ignore the press, and the back row leaves the menu. The sound plays only
        /// when a locked-row check passes or on the back row.
        /// </summary>
        public static void increment()
        {
            switch (options[slot].id)
            {
                case 1:
                    break;
                case 4:
                    if(options[3].unlocked)
                    {
                        manualGoalies = !manualGoalies;
                        Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                    }
                    break;
                case 5:
                    if (options[4].unlocked)
                    {
                        Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                        noSwapping = !noSwapping;
                    }
                    break;
                case 6:
                    if (options[5].unlocked)
                    {
                        Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                        playerWeightScale += 5;
                        if (playerWeightScale >=1000)
                            playerWeightScale = 1000;
                    }
                    break;
                case 999:
                    Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);

                    if (enteredViaTournament)
                    {
                        enteredViaTournament = false;
                        MenuManager.enteredCheatOptionsFromTournament = false;
                        MenuManager.menuState = MenuManager.MenuState.TournamentSetup;
                    }
                    else
                    MenuManager.menuState = MenuManager.MenuState.ExhibitionMenu1;
                    break;
                case 2:
                    break;
                case 3:
                    break;
                default:
                    break;
            }
        }

		/// <summary>
		/// Draws the value 350 pixels right of the row origin, then the selected row's three
		/// description lines below the list, whatever id is passed.
		/// </summary>
		public static void drawExtra(SpriteBatch spriteBatch, int id, Vector2 origin)
		{
			switch (id) {
			case 1:
				// Adding .5 before the int cast rounds to the nearest ml, so float drift from
				// repeated .05 steps, such as 0.9499 for 0.95, still shows 95 ml.
				MenuManager.DrawText_Outlined_NoCenter (spriteBatch, ((int)((bloodSliderValue * 100) + .5f)) + " ml", origin + new Vector2 (350, 0),
					2f, Color.RoyalBlue, 1);
				break;
			case 2:
                    // Hundredths are printed with a decimal point. Under 100 the point comes
                    // first, so 90 shows as .90; from 100 it follows the first digit, so 125 shows
                    // as 1.25 and 500 as 5.00.
                    if (puckFriction < 100)
				MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "." + puckFriction, origin + new Vector2 (350, 0),
					2f, Color.RoyalBlue, 1);
                    else
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, puckFriction.ToString()[0] +"." + puckFriction.ToString()[1] + puckFriction.ToString()[2], origin + new Vector2(350, 0),
                    2f, Color.RoyalBlue, 1);
				break;
			case 3:
                    if (puckBounciness < 100)
				MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "." + puckBounciness, origin + new Vector2(350, 0),
					2f, Color.RoyalBlue, 1);
                    else
                        MenuManager.DrawText_Outlined_NoCenter(spriteBatch, puckBounciness.ToString()[0] + "." + puckBounciness.ToString()[1] + puckBounciness.ToString()[2], origin + new Vector2(350, 0),
                    2f, Color.RoyalBlue, 1);
				break;
			case 4:
				if(manualGoalies)MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "on", origin + new Vector2(350, 0),
					2f, MenuManager.dankGreen, 1);
				else MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "off", origin + new Vector2(350, 0),
					2f, Color.OrangeRed, 1);
				break;
			case 5:
				if(noSwapping)MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "on", origin + new Vector2(350, 0),
					2f, MenuManager.dankGreen, 1);
				else MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "off", origin + new Vector2(350, 0),
					2f, Color.OrangeRed, 1);
				break;
			case 6:
					// Three-digit weights get a point after the first digit, so 100 shows as 1.00.
					// Other lengths are printed after a leading point, so 95 shows as .95.
					if(playerWeightScale.ToString().Count() == 3)
					MenuManager.DrawText_Outlined_NoCenter (spriteBatch, playerWeightScale.ToString()[0] + "." + playerWeightScale.ToString()[1] + playerWeightScale.ToString()[2], origin + new Vector2(350, 0),
						2f, Color.RoyalBlue, 1);
					else
								MenuManager.DrawText_Outlined_NoCenter (spriteBatch, "." + playerWeightScale, origin + new Vector2(350, 0),
						2f, Color.RoyalBlue, 1);
				break;
			default:
				break;
			}
			MenuManager.DrawText_Outlined_NoCenter (spriteBatch, options[slot].desc1, 
                Camera.ScreenCenter + new Vector2(20 + xOffset - 52, 110), 1f, MenuManager.dankGreen, 1);
			MenuManager.DrawText_Outlined_NoCenter (spriteBatch, options[slot].desc2, 
                Camera.ScreenCenter + new Vector2(20 + xOffset - 52, 130), 1f, MenuManager.dankGreen, 1);
			MenuManager.DrawText_Outlined_NoCenter (spriteBatch, options[slot].desc3, 
                Camera.ScreenCenter + new Vector2(20 + xOffset - 52, 150), 1f, MenuManager.dankGreen, 1);
		}

        public static void resetCheats()
        {
        }

        /// <summary>
        /// Reads five Steam achievements and unlocks rows by fixed position: challenge 1 friction,
        /// 2 no swapping, 3 elasticity, 4 weight and 5 manual goalies, matching the unlock text in
        /// populateSpecialOptions.
        /// </summary>
        public static void scanForUnlocks  ()
        {
            bool ch1 = false;
            bool ch2 = false;
            bool ch3 = false;
            bool ch4 = false;
            bool ch5 = false;

            SteamUserStats.GetAchievement("CHALLENGE_1", out ch1);
            SteamUserStats.GetAchievement("CHALLENGE_2", out ch2);
            SteamUserStats.GetAchievement("CHALLENGE_3", out ch3);
            SteamUserStats.GetAchievement("CHALLENGE_4", out ch4);
            SteamUserStats.GetAchievement("CHALLENGE_5", out ch5);


            // The first and last rows are always unlocked. The list needs at least six rows, or
            // the fixed indices below go out of range.
            options[0].unlocked = true;
            options[options.Count - 1].unlocked = true;

            // Rows are only ever set to unlocked here, never cleared, so a row stays usable until
            // populateSpecialOptions rebuilds the list.
            if (ch1)
            {
                options[1].unlocked = true;
            }
            if (ch2)
            {
                options[4].unlocked = true;
            }
            if (ch3)
            {
                options[2].unlocked = true;
            }
            if (ch4)
            {
                options[5].unlocked = true;
            }
            if (ch5)
            {
                options[3].unlocked = true;
            }
        }

    }
}
