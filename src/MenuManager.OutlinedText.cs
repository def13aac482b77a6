/*
 * Draws centered menu text with the shared SpriteFont Game1.font2, either with a drop shadow or
 * with a black outline. Every variant shifts the position left by half the scaled measured width,
 * so position.X marks the horizontal center and position.Y the top edge. The outlined variants
 * draw black copies of the string at small pixel offsets and then draw the colored string last at
 * the exact spot. They differ only in how the outline's transparency is chosen: by the shared
 * faderIntoStoryMode field, by that field times an extra fade, by the text colour's own alpha, or
 * not at all. All of them add draws to an already started SpriteBatch, so the caller must call
 * Begin before and End after.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BloodHockey
{
    static partial class MenuManager 
    {
        /// <summary>
        /// Draws text with a hard drop shadow. Neither the shadow nor the text is affected by
        /// faderIntoStoryMode, so this text does not fade with the outlined variants.
        /// </summary>
        public static void DrawText(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color)
        {
            // The shadow is drawn first, 3 pixels right and 3 down, in solid black. The offset is
            // added after the scale is applied, so it stays 3 screen pixels at any scale. Example:
            // a measured width of 200 at scale 1.5 gives a left shift of 200 / 2 * 1.5 = 150, then
            // +3 for the shadow.
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 3), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            // The coloured text goes on top of the shadow because it is submitted later. This
            // relies on the caller's batch keeping submission order, since every call here uses
            // layer depth 0.
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Draws eight black copies around the text and then the text itself. The black copies are
        /// scaled by faderIntoStoryMode, while the main colour is drawn as passed in.
        /// </summary>
        public static void DrawText_Outlined(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color)
        {
            // This is an exact float comparison. Only a scale of exactly 1 gets the 2-pixel
            // outline. Every other value, smaller or larger (for example 0.5 or 1.0001), takes the
            // 3-pixel branch. The offsets themselves are never multiplied by scale.
            if(scale == 1)
            {
                // These are the four diagonal copies. Multiplying Color.Black by a float scales
                // all four channels, and black's colour channels are already zero, so only the
                // alpha changes. With faderIntoStoryMode at 0.5 the outline alpha is about 128.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, -2), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, -2), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, 2), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, 2), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                // These are the four orthogonal copies. They fill the gaps between the diagonals,
                // so together with them the outline follows the glyph edges on all eight sides.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, 0), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, -2), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, 0), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, 2), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                // The main text is drawn last so it covers the inner part of every black copy,
                // leaving only the outer ring visible.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
            else
            {
                // This branch serves every scale that is not exactly 1. It uses the same
                // eight-direction pattern, but with a 3-pixel offset for a thicker border.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, -3), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, -3), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, 3), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 3), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, 0), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, -3), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 0), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, 3), Color.Black * faderIntoStoryMode, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                // The final pass is again unfaded and uses the caller's colour, the same as in the
                // scale-1 branch.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// This works like DrawText_Outlined, but the outline alpha is multiplied by an extra fade
        /// factor on top of faderIntoStoryMode. The main text ignores both factors, so fading it is
        /// left to the caller through the colour passed in.
        /// </summary>
        public static void DrawText_Outlined3(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color, float fade)
        {
            if (scale == 1)
            {
                // The two factors multiply. Example: faderIntoStoryMode 0.5 and fade 0.5 give an
                // outline alpha of 255 * 0.25, about 64. A fade of 0 makes the outline invisible
                // while the text stays at full colour.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, -2), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, -2), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, 2), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, 2), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, 0), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, -2), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, 0), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, 2), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                // The text keeps the caller's colour unchanged, even when fade is 0.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, -3), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, -3), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, 3), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 3), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, 0), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, -3), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 0), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, 3), Color.Black * faderIntoStoryMode * fade, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// The outline's opacity is derived from the text colour's alpha instead of
        /// faderIntoStoryMode. This way a caller that fades the text colour also fades its border
        /// in step, without a separate factor.
        /// </summary>
        public static void DrawText_Outlined2(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color)
        {
            if (scale == 1)
            {
                // color.A / 255f maps the byte alpha into the 0 to 1 range. Example: a colour with
                // A = 128 gives about 0.502, so the black copies get an alpha of about 128. A
                // fully transparent colour (A = 0) also makes the outline fully transparent.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, -2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, -2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, 2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, 2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-2, 0), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, -2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(2, 0), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, 2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                // This is the same final coloured pass used by the other outline methods, drawn
                // after the eight black copies.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
            else
            {
                // This branch handles scales other than exactly 1. The outline alpha is still
                // derived from color.A.
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, -3), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, -3), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, 3), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 3), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-3, 0), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, -3), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(3, 0), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(0, 3), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// This overload is chosen over the five-argument DrawText_Outlined when a thickness is
        /// passed. It draws only the four diagonal copies, in solid black that is not tied to any
        /// fader, and uses the thickness for every scale instead of switching between 2 and 3.
        /// </summary>
        public static void DrawText_Outlined(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color, int thickness)
        {
            // Each copy is offset by thickness pixels in screen space. A thickness of 0 stacks all
            // four copies directly under the text, so no border shows. A negative value produces
            // the same four positions, just in a different order.
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-thickness, -thickness), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(thickness, -thickness), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(-thickness, thickness), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0) + new Vector2(thickness, thickness), Color.Black, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

            // The text is drawn last. Because only diagonals are used, large thickness values can
            // leave visible notches at the straight edges of the glyphs.
            spriteBatch.DrawString(Game1.font2, text, position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }
    }
}
