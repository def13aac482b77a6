/*
 * Keeps a shared list of on-screen text objects and maps characters to glyph rectangles on a
 * bitmap font sheet. Callers add text through spawnText. Update advances each text once per frame
 * and drops those that report expired. Draw renders whatever remains, in insertion order.
 * LetterToRectangle gives the sheet region for a single character, so a text object can draw its
 * string one glyph at a time.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodHockey
{
    static class TextManager
    {
        public static Texture2D AlphabetTexture;
        /// <summary>
        /// Filled by Initialize with one 32x32 rectangle per (r, c) pair, in r-major order; stays
        /// empty until Initialize runs, and each further call appends another 42 entries.
        /// </summary>
        public static List<Rectangle> Alphabet = new List<Rectangle>();

        /// <summary>
        /// Shared by Update, Draw and spawnText; adding to it while Draw's foreach is running
        /// throws InvalidOperationException.
        /// </summary>
        public static List<Text> textList = new List<Text>();
        public static float zoomOutScale = 20;

        public static void Initialize ()
        {
            // Six r values times seven c values gives 42 rectangles, added as (0,0), (0,1) …
            // (0,6), (1,0) and so on.
            for (int r = 0; r < 6; r++)
            {
                for (int c = 0; c < 7; c++)
                {
                    Alphabet.Add(new Rectangle(r, c, 32, 32));
                }
            }
        }

        public static void Update(GameTime gameTime)
        {
            // Walks backwards so that RemoveAt(i) only shifts entries that have already been
            // visited; a forward loop would skip the item after each removal.
            for (int i = textList.Count - 1; i >= 0; i--)
            {
                textList[i].Update(gameTime);
                // The expired flag is read right after that text's own Update, so a text that
                // expires this frame is removed before it is drawn again.
                if (textList[i].expired)
                {
                    textList.RemoveAt(i);
                }
            }
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            foreach (Text t in textList)
            {
                t.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Normal density with mean 0 and standard deviation theta: for n = 0 it returns 1/sqrt(2π)
        /// ≈ 0.399, and for n = 1 it returns 0.399 × e^-0.5 ≈ 0.242. The sqrt term uses theta and
        /// the exponent uses theta², which only agree because theta is 1.
        /// </summary>
        private static float ComputeGaussian(float n)
        {
            float theta = 1f;


            return (float)((1.0 / Math.Sqrt(2 * Math.PI * theta)) *
                           Math.Exp(-(n * n) / (2 * theta * theta)));
        }

        /// <summary>
        /// The Temporary argument is not read; every spawned text gets temporary = true. The fade
        /// time and animation are assigned after the constructor, and zoomOut texts start with
        /// animationScale 20.
        /// </summary>
        public static void spawnText(string text, Vector2 location, float Scale, bool Temporary, float Duration, float fade, Text.animation animation)
        {
            Text newText = new Text(location, text, Scale, new Vector2(0, 0), Duration, animation);
            newText.temporary = true;
            newText.fadeTime = fade;
            newText.textAnimation = animation;
            textList.Add(newText);

            if (animation == Text.animation.zoomOut)
            {
                newText.animationScale = 20;
            }
        }
        /// <summary>
        /// Same as the other overload, but also sets delay on the text after it has been added to
        /// textList.
        /// </summary>
        public static void spawnText(string text, Vector2 location, float Scale, bool Temporary, float Duration, float fade, Text.animation animation, float delay)
        {
            Text newText = new Text(location, text, Scale, new Vector2(0, 0), Duration, animation);
            newText.temporary = true;
            newText.fadeTime = fade;
            newText.textAnimation = animation;
            textList.Add(newText);

            if (animation == Text.animation.zoomOut)
            {
                newText.animationScale = 20;
            }
            newText.delay = delay;
        }

        /// <summary>
        /// Lowercases first, so 'A' and 'a' give the same glyph. Both glyph sets use a 10-pixel
        /// grid, six cells per row: the outlined set covers x 0–59 and the set without outline
        /// covers x 60–119, row by row. For example, 'g' is the seventh glyph, so it sits at row 1,
        /// column 0: (0,10) outlined and (60,10) without outline. Widths range from 4 to 10 pixels,
        /// so narrow glyphs such as '!' take less space.
        /// </summary>
        public static Rectangle LetterToRectangle(char ch, bool noOutline)
        {
            ch = char.ToLower(ch);

            if (!noOutline)
            {
                if (ch == 'a') return new Rectangle(0, 0, 9, 10);
                if (ch == 'b') return new Rectangle(10, 0, 9, 10);
                if (ch == 'c') return new Rectangle(20, 0, 9, 10);
                if (ch == 'd') return new Rectangle(30, 0, 9, 10);
                if (ch == 'e') return new Rectangle(40, 0, 9, 10);
                if (ch == 'f') return new Rectangle(50, 0, 9, 10);
                if (ch == 'g') return new Rectangle(0, 10, 9, 10);
                if (ch == 'h') return new Rectangle(10, 10, 9, 10);
                if (ch == 'i') return new Rectangle(20, 10, 8, 10);
                if (ch == 'j') return new Rectangle(30, 10, 9, 10);
                if (ch == 'k') return new Rectangle(40, 10, 9, 10);
                if (ch == 'l') return new Rectangle(50, 10, 9, 10);
                if (ch == 'm') return new Rectangle(0, 20, 10, 10);
                if (ch == 'n') return new Rectangle(10, 20, 8, 10);
                if (ch == 'o') return new Rectangle(20, 20, 8, 10);
                if (ch == 'p') return new Rectangle(30, 20, 9, 10);
                if (ch == 'q') return new Rectangle(40, 20, 9, 10);
                if (ch == 'r') return new Rectangle(50, 20, 9, 10);
                if (ch == 's') return new Rectangle(0, 30, 9, 10);
                if (ch == 't') return new Rectangle(10, 30, 10, 10);
                if (ch == 'u') return new Rectangle(20, 30, 8, 10);
                if (ch == 'v') return new Rectangle(30, 30, 9, 10);
                if (ch == 'w') return new Rectangle(40, 30, 10, 10);
                if (ch == 'x') return new Rectangle(50, 30, 9, 10);
                if (ch == 'y') return new Rectangle(0, 40, 8, 10);
                if (ch == 'z') return new Rectangle(10, 40, 9, 10);
                if (ch == '!') return new Rectangle(20, 40, 4, 10);
                if (ch == '0') return new Rectangle(30, 40, 9, 10);
                if (ch == '1') return new Rectangle(40, 40, 8, 10);
                if (ch == '2') return new Rectangle(50, 40, 9, 10);
                if (ch == '3') return new Rectangle(0, 50, 9, 10);
                if (ch == '4') return new Rectangle(10, 50, 8, 10);
                if (ch == '5') return new Rectangle(20, 50, 9, 10);
                if (ch == '6') return new Rectangle(30, 50, 9, 10);
                if (ch == '7') return new Rectangle(40, 50, 9, 10);
                if (ch == '8') return new Rectangle(50, 50, 8, 10);
                if (ch == '9') return new Rectangle(0, 60, 9, 10);
                // Space and ':' start at the same cell and differ only in width, 6 against 4.
                if (ch == ' ') return new Rectangle(10, 60, 6, 10);
                if (ch == ':') return new Rectangle(10, 60, 4, 10);
            }
            else
            {
                if (ch == 'a') return new Rectangle(60, 0, 9, 10);
                if (ch == 'b') return new Rectangle(70, 0, 9, 10);
                if (ch == 'c') return new Rectangle(80, 0, 9, 10);
                if (ch == 'd') return new Rectangle(90, 0, 9, 10);
                if (ch == 'e') return new Rectangle(100, 0, 9, 10);
                if (ch == 'f') return new Rectangle(110, 0, 9, 10);
                if (ch == 'g') return new Rectangle(60, 10, 9, 10);
                if (ch == 'h') return new Rectangle(70, 10, 9, 10);
                if (ch == 'i') return new Rectangle(80, 10, 8, 10);
                if (ch == 'j') return new Rectangle(90, 10, 9, 10);
                if (ch == 'k') return new Rectangle(100, 10, 9, 10);
                if (ch == 'l') return new Rectangle(110, 10, 9, 10);
                if (ch == 'm') return new Rectangle(60, 20, 10, 10);
                if (ch == 'n') return new Rectangle(70, 20, 8, 10);
                if (ch == 'o') return new Rectangle(80, 20, 8, 10);
                if (ch == 'p') return new Rectangle(90, 20, 9, 10);
                if (ch == 'q') return new Rectangle(100, 20, 9, 10);
                if (ch == 'r') return new Rectangle(110, 20, 9, 10);
                if (ch == 's') return new Rectangle(60, 30, 9, 10);
                if (ch == 't') return new Rectangle(70, 30, 10, 10);
                if (ch == 'u') return new Rectangle(80, 30, 8, 10);
                if (ch == 'v') return new Rectangle(90, 30, 9, 10);
                if (ch == 'w') return new Rectangle(100, 30, 10, 10);
                if (ch == 'x') return new Rectangle(110, 30, 9, 10);
                if (ch == 'y') return new Rectangle(60, 40, 8, 10);
                if (ch == 'z') return new Rectangle(70, 40, 9, 10);
                if (ch == '!') return new Rectangle(80, 40, 4, 10);
                if (ch == '0') return new Rectangle(90, 40, 9, 10);
                if (ch == '1') return new Rectangle(100, 40, 8, 10);
                if (ch == '2') return new Rectangle(110, 40, 9, 10);
                if (ch == '3') return new Rectangle(60, 50, 9, 10);
                if (ch == '4') return new Rectangle(70, 50, 8, 10);
                if (ch == '5') return new Rectangle(80, 50, 9, 10);
                if (ch == '6') return new Rectangle(90, 50, 9, 10);
                if (ch == '7') return new Rectangle(100, 50, 9, 10);
                if (ch == '8') return new Rectangle(110, 50, 8, 10);
                if (ch == '9') return new Rectangle(60, 60, 9, 10);
                if (ch == ' ') return new Rectangle(70, 60, 6, 10);
                if (ch == ':') return new Rectangle(70, 60, 4, 10);
            }

            // Any character not listed above, such as '.' or '?', gets this 3-pixel-wide rectangle
            // whichever value noOutline has.
            return new Rectangle(50, 60, 3, 10);
        }
    }
}
