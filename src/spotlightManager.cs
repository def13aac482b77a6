/*
 * Draws a pixelated light cone from a screen origin toward a target. It stacks horizontal strips
 * pixelSize high, and each strip is wider, further over and fainter than the one above it.
 */
namespace BloodHockey
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    static class spotlightManager
    {
        public static int pixelSize = 4;
        public static bool debug = false;
        public static float debug_calculation = 69f;

        /// <summary>
        /// The number of strips is diff.Y / pixelSize, so a target at or above the origin draws
        /// nothing. For example, diff (40, 200) with width 80 gives 50 strips, and strip 25 has
        /// calculation 0.5, is 40 px wide and is centred 20 px to the right of the origin.
        /// </summary>
        public static void renderSpotlight(SpriteBatch spriteBatch, Vector2 screenOrigin, Vector2 screenTarget, int width, float opacity)
        {
            Vector2 diff = screenTarget - screenOrigin;
            int height = (int)(diff.Y / pixelSize);
            float calculation = 1.0f;

            for (int i = 1; i < height; ++i)
            {
                calculation = (float)i / (float)height;

                int segWidth = (int)(((width / (float)pixelSize) * calculation));

                //adjust signal top x diff
                int signalTopLeftXDiff = (pixelSize * ((int)((diff.X * calculation) / pixelSize)));
                // The horizontal shift and the left edge are both snapped to multiples of
                // pixelSize, so the strips line up on a coarse pixel grid.
                float signalLeft = (screenOrigin.X + signalTopLeftXDiff - (segWidth * pixelSize) / 2) / pixelSize;
                int signalX = (int)signalLeft;
                
                // draw item
                spriteBatch.Draw(Game1.Assets, new Rectangle(signalX * pixelSize, (int)(screenOrigin.Y + (pixelSize * i)), segWidth * pixelSize, pixelSize), new Rectangle(75, 0, 1, 1), Color.Azure * (opacity * ((1f - calculation) * .9f) * (1f - GameManager.fader)));

            }

            return;
        }
    }
}
