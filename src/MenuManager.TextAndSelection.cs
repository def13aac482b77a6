/*
 * Draws menu and scoreboard text with SpriteBatch and Game1.font2, and moves the menu cursor
 * through MenuManager's shared static state. The text helpers build an outline or shadow by
 * drawing the same string several times at small offsets in black or a background color, then draw
 * the string once more in its own color. drawGoalNumbers splits GameManager.homeGoals and
 * awayGoals into digits, maps them to cells with getRectangleGoalNumber, and places them around
 * Camera.ScreenCenter. moveUp and moveDown wrap currentSlot using getCurrentListCount. Their bool
 * overloads and toggleSelection take each side of ExhibitionMenu2 through a team choice, a row
 * range of 1–5 and a final 6/7 choice, which either returns to ExhibitionMenu1 or starts the game.
 */
namespace BloodHockey
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Linq;

    internal static partial class MenuManager
    {
        /// <summary>
        /// Centers the text horizontally on position.X, with position.Y as the top edge: the
        /// measured width is halved and then multiplied by scale. For example, width 100 at scale 2
        /// shifts the text 100 left, so (400, 50) draws at (300, 50). Eight background copies go at
        /// ±thickness on both axes and both diagonals. These offsets are added after centering and
        /// are not multiplied by scale, so the outline width stays in screen pixels.
        /// </summary>
        public static void DrawText_Outlined(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color, int thickness, Color background)
        {
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(-thickness, -thickness), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(thickness, -thickness), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(-thickness, thickness), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(thickness, thickness), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(-thickness, 0), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(0, -thickness), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(thickness, 0), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale + new Vector2(0, thickness), background, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            // The colored copy, with no offset, comes last so it lies over the eight background
            // copies when the batch draws in call order.
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2f, 0f) * scale, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Draws a black outline around text whose top-left corner is position, with no centering.
        /// The offset radius depends only on whether scale is exactly 1: it is 2 pixels at scale 1
        /// and 3 pixels at any other scale. Both 0.5 and 1.5 give 3, so the ring does not keep
        /// growing with larger scales.
        /// </summary>
        public static void DrawText_Outlined_NoCenter(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color, int thickness)
        {
            // This is an exact float comparison, so a scale such as 0.999f takes the 3-pixel
            // branch.
            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-3, -3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(3, -3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-3, 3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(3, 3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, 0), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-3, 0), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, -3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, 0), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(3, 0), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            if (scale == 1)
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, 3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            // The colored text is drawn last, at position itself, on top of the eight black
            // copies.
            spriteBatch.DrawString(Game1.font2, text, position, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Outlines text anchored at its top-left corner in black. The outline reaches a fixed 2
        /// pixels whatever the scale.
        /// </summary>
        public static void DrawText_Outlined_NoCenterLB(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color, int thickness)
        {
            // The first eight copies form the ring at distance 2, on the axes and on the
            // diagonals.
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, 0), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, 0), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            // These copies sit at mixed 1/2 offsets between the axis and corner copies, filling
            // the gaps in the ring. The (0, 1) copy darkens the area just under the glyphs.
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-1, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, -1), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(1, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, 1), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(-2, -1), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(1, -2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(2, 1), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(1, 2), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(0, 1), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            // The colored text is drawn last so it lies over every black copy.
            spriteBatch.DrawString(Game1.font2, text, position, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Draws a drop shadow rather than an outline: one black copy 3 pixels right and 3 pixels
        /// down, then the colored text at position. The shadow offset is fixed and is not
        /// multiplied by scale.
        /// </summary>
        public static void DrawText_NoCentering(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color)
        {
            spriteBatch.DrawString(Game1.font2, text, position + new Vector2(3, 3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Draws the score near the top of the screen: home digits left of center, a separator
        /// cell, and away digits right of center. Each glyph is drawn twice at scale 4, first as a
        /// 70%-strength black shadow and then in Azure, 4 pixels up and left of the shadow.
        /// </summary>
        public static void drawGoalNumbers(SpriteBatch spriteBatch)
        {
            // A string length of 1 selects scores 0–9. Any other score takes the two-digit path,
            // which draws only the tens and ones digits, so 123 would show as 23.
            if (GameManager.homeGoals.ToString().Length == 1)
            {
                // A single home digit sits at x −142, with its shadow at −138, closer to the
                // separator than either digit of the two-digit layout.
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-138f, -326f), new Rectangle?(getRectangleGoalNumber(GameManager.homeGoals)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-142f, -330f), new Rectangle?(getRectangleGoalNumber(GameManager.homeGoals)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
            }
            else
            {
                // For example, homeGoals 12 puts the ones digit 2 at x −112 and the tens digit 1
                // seventy pixels further left at x −182. The number grows leftward, away from the
                // separator.
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-108f, -326f), new Rectangle?(getRectangleGoalNumber(GameManager.homeGoals % 10)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-112f, -330f), new Rectangle?(getRectangleGoalNumber(GameManager.homeGoals % 10)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-178f, -326f), new Rectangle?(getRectangleGoalNumber(GameManager.homeGoals / 10 % 10)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-182f, -330f), new Rectangle?(getRectangleGoalNumber(GameManager.homeGoals / 10 % 10)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
            }
            // The separator is the cell at (125, 0), the sixth cell of the first row, just after
            // the digits 0–4 that getRectangleGoalNumber maps to that row.
            spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-46f, -326f), new Rectangle?(new Rectangle(125, 0, 25, 25)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
            spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(-50f, -330f), new Rectangle?(new Rectangle(125, 0, 25, 25)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
            // The away score mirrors the home layout but grows rightward: a single digit at x 42,
            // or the tens digit at x 2 and the ones digit at x 72.
            if (GameManager.awayGoals.ToString().Length == 1)
            {
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(46f, -326f), new Rectangle?(getRectangleGoalNumber(GameManager.awayGoals)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(42f, -330f), new Rectangle?(getRectangleGoalNumber(GameManager.awayGoals)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(76f, -326f), new Rectangle?(getRectangleGoalNumber(GameManager.awayGoals % 10)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(72f, -330f), new Rectangle?(getRectangleGoalNumber(GameManager.awayGoals % 10)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(6, -326), new Rectangle?(getRectangleGoalNumber(GameManager.awayGoals / 10 % 10)), Color.Black * .7f, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
                spriteBatch.Draw(Game1.goalNumbers, Camera.ScreenCenter + new Vector2(2, -330), new Rectangle?(getRectangleGoalNumber(GameManager.awayGoals / 10 % 10)), Color.Azure, 0f, Vector2.Zero, 4f, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// Maps a digit to its 25×25 cell in Game1.goalNumbers, which holds two rows of five.
        /// Digits 0–4 are on row 0 at x = 25·n, and 5–9 are on row 1 at x = 25·(n−5). For example,
        /// 3 gives (75, 0, 25, 25) and 7 gives (50, 25, 25, 25). Callers pass a single digit.
        /// Values above 9 land past the fifth cell of row 1, and negative values give a negative x.
        /// </summary>
        public static Rectangle getRectangleGoalNumber(int number)
        {
            if (number <= 4)
                return new Rectangle(25 * number, 0, 25, 25);
            else
                return new Rectangle(25 * (number - 5), 25, 25, 25);
        }

        /// <summary>
        /// Moves the cursor one row up in the active list, wrapping from the first row to the last.
        /// The length comes from getCurrentListCount, so in a state where that returns 0,
        /// currentSlot ends at −1.
        /// </summary>
        public static void moveUp()
        {
            Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
            currentSlot--;
            if (currentSlot < 0)
                currentSlot = getCurrentListCount() - 1;
        }

        /// <summary>
        /// Moves one side's cursor in ExhibitionMenu2 and does nothing in any other state. Each
        /// side goes through three phases, tracked by its TeamSelected and PlayersSelected flags,
        /// and the allowed slot range differs per phase.
        /// </summary>
        public static void moveUp(bool Home)
        {
            if (menuState == MenuState.ExhibitionMenu2)
            {
                if (Home == true)
                {
                    // Before a team is chosen, the slot is held at 0 and no sound plays.
                    if (homeTeamSelected == false)
                        homeSlot = 0;
                    else if (homePlayersSelected == false)
                    {
                            Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                            // Rows 1–5 wrap: moving up from 1 gives 0, which becomes 5. The >5
                            // check handles a slot that was above the range before the step, for
                            // example 7 → 6 → 1.
                            homeSlot--;
                            if (homeSlot < 1)
                                homeSlot = 5;
                            if (homeSlot > 5)
                                homeSlot = 1;
                    }
                    else
                    {
                            Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                            // After players are chosen only slots 6 and 7 exist, so moving up
                            // toggles between them: 7 → 6 stays, and 6 → 5 becomes 7.
                            homeSlot--;
                            if (homeSlot < 6)
                                homeSlot = 7;
                            if (homeSlot > 7)
                                homeSlot = 6;
                            // When both sides are in this last phase, the away cursor copies the
                            // home one so both point at the same 6/7 option.
                            if (awayPlayersSelected == true)
                                awaySlot = homeSlot;
                    }
                }
                else
                {
                    // The away side follows the same three phases on awaySlot and copies into
                    // homeSlot in the last phase.
                    if (awayTeamSelected == false)
                        awaySlot = 0;
                    else if (awayPlayersSelected == false)
                    {
                            Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                            awaySlot--;
                            if (awaySlot < 1)
                                awaySlot = 5;
                            if (awaySlot > 5)
                                awaySlot = 1;
                    }
                    else
                    {
                            Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                            awaySlot--;
                            if (awaySlot < 6)
                                awaySlot = 7;
                            if (awaySlot > 7)
                                awaySlot = 6;
                            if (homePlayersSelected == true)
                                homeSlot = awaySlot;
                    }


                }
            }
        }

        /// <summary>
        /// Moves one row down, wrapping past the last row back to 0. With a count of 0, the slot is
        /// reset to 0 on every call.
        /// </summary>
        public static void moveDown()
        {
            Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
            currentSlot++;
            if (currentSlot >= getCurrentListCount())
                currentSlot = 0;
        }

        /// <summary>
        /// Steps forward through the same per-side phases and ranges as moveUp(bool); it also does
        /// nothing outside ExhibitionMenu2.
        /// </summary>
        public static void moveDown(bool Home)
        {
            if (menuState == MenuState.ExhibitionMenu2)
            {
                if (Home == true)
                {
                    if (homeTeamSelected == false)
                        homeSlot = 0;
                    else if (homePlayersSelected == false)
                    {
                        // Moving down from 5 gives 6, which the >5 check wraps to 1. The <1 check
                        // fires only if the slot was below 0 before the step.
                        homeSlot++;
                        Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                        if (homeSlot < 1)
                            homeSlot = 5;
                        if (homeSlot > 5)
                            homeSlot = 1; 
                    }
                    else
                    {
                        // Toggles between 6 and 7: 6 → 7, and 7 → 8, which wraps to 6. A slot
                        // below 5 before the step lands on 7.
                        homeSlot++;
                        Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                        if (homeSlot < 6)
                            homeSlot = 7;
                        if (homeSlot > 7)
                            homeSlot = 6;
                        // Keeps both cursors on the same 6/7 option once both sides have chosen
                        // players.
                        if (awayPlayersSelected == true)
                            awaySlot = homeSlot;
                    }
                }
                else
                {
                    // The away side repeats the home logic on awaySlot, copying into homeSlot in
                    // the final phase.
                    if (awayTeamSelected == false)
                        awaySlot = 0;
                    else if (awayPlayersSelected == false)
                    {
                        awaySlot++;
                        Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                        if (awaySlot < 1)
                            awaySlot = 5;
                        if (awaySlot > 5)
                            awaySlot = 1;
                    }
                    else
                    {
                        awaySlot++;
                        Game1.MenuBloop.Play(0.3f * sfxVolume, 0f, 0f);
                        if (awaySlot < 6)
                            awaySlot = 7;
                        if (awaySlot > 7)
                            awaySlot = 6;
                        if (homePlayersSelected == true)
                            homeSlot = awaySlot;
                    }


                }
            }
        }

        /// <summary>
        /// Returns the row count for the menu in menuState, which moveUp() and moveDown() use to
        /// wrap currentSlot. ExhibitionMenu2 reports a fixed 8 rather than a list length.
        /// </summary>
        public static int getCurrentListCount()
        {
            if (menuState == MenuState.MainMenu)
                return MainMenuText.Count();
            else if (menuState == MenuState.Options)
                return OptionMenuText.Count();
            else if (menuState == MenuState.ExhibitionMenu1)
                return ExtendedExhibitionMenuText.Count();
            else if (menuState == MenuState.ExhibitionMenu2)
                return 8;
            else if (menuState == MenuState.TournamentSetup)
                return TournamentMenuText.Count();
            else if (menuState == MenuState.ChallengeModeMenu)
                return ChallengeModeList.Count();
            else if (menuState == MenuState.Exhib1_Challenge)
                return ChallengeMode_Exhib1Text.Count();
            // Any state not listed above falls through to 0, which leads to the −1 and 0 results
            // described on moveUp and moveDown.
            return 0;
        }


        /// <summary>
        /// Confirms the current choice for one side of ExhibitionMenu2 and advances that side's
        /// phase. It does not check menuState. The first press selects the team and puts the cursor
        /// on row 1.
        /// </summary>
        public static void toggleSelection(bool home)
        {
            if (home == true)
            {
                if (homeTeamSelected == false)
                {
                    homeTeamSelected = true;
                    homeSlot = 1;
                    Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                }
                else if (homePlayersSelected == false)
                {
                    // Only row 5 confirms in this phase; on any other row nothing changes and no
                    // sound plays. The cursor must first be moved to row 5 with moveUp or
                    // moveDown(bool).
                    if (homeSlot == 5)
                    {
                        homePlayersSelected = true;
                        homeSlot = 6;
                        Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                    }
                }
                else
                {
                    if (homeSlot == 6)
                    {
                        // Backing out resets both sides, not only the side that pressed, along
                        // with currentSlot and controllerChoiceList. Both sides then start again
                        // from phase one.
                        menuState = MenuState.ExhibitionMenu1;
                        currentSlot = 0;
                        homePlayersSelected = false;
                        homeTeamSelected = false;
                        awayPlayersSelected = false;
                        awayTeamSelected = false;
                        homeSlot = 0;
                        awaySlot = 0;
                        controllerChoiceList.Clear();
                        Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                    }
                    else if (homeSlot == 7)
                    {
                        // The select sound plays only after startExhibitionGame returns.
                        startExhibitionGame();
                        Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                    }

                }
            }
            else
            {
                // The away side repeats the same phases on awaySlot and the away flags. Its
                // back-out on slot 6 also resets the home side.
                if (awayTeamSelected == false)
                {
                    awayTeamSelected = true;
                    awaySlot = 1;
                    Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                }
                else if (awayPlayersSelected == false)
                {
                    if (awaySlot == 5)
                    {
                        awayPlayersSelected = true;
                        awaySlot = 6;
                        Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                    }
                }
                else
                {
                    if (awaySlot == 6)
                    {
                        menuState = MenuState.ExhibitionMenu1;
                        currentSlot = 0;
                        homePlayersSelected = false;
                        homeTeamSelected = false;
                        awayPlayersSelected = false;
                        awayTeamSelected = false;
                        homeSlot = 0;
                        awaySlot = 0;
                        controllerChoiceList.Clear();
                        Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                    }
                    else if (awaySlot == 7)
                    {
                        startExhibitionGame();
                        Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
                    }

                }
            }
        }


    }
}
