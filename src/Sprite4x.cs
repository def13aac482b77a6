using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    /// <summary>
    /// A Sprite drawn at 4x whose screen position snaps to the 4-pixel grid, so art scaled by 4
    /// drifts in whole texel steps instead of smearing across sub-texel positions.
    /// </summary>
    class Sprite4x : Sprite
    {
        public Sprite4x(Vector2 location, Texture2D texture, Rectangle initialFrame, Vector2 velocity)
            : base(location, texture, initialFrame, velocity)
        {
            scale = 4;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 position = ScreenCenter;
            position = new Vector2((float)System.Math.Floor(position.X / 4f) * 4f, (float)System.Math.Floor(position.Y / 4f) * 4f);
            spriteBatch.Draw(Texture, position, Source, tintColor, rotation, RelativeCenter, scale, effects, drawLayer);
        }
    }
}
