using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    /// <summary>
    /// A line of text from TextManager's glyph sheet, centred on a world location. It waits delay
    /// seconds, shows for duration seconds, then fades out over fadeTime; a temporary text is
    /// expired once the fade is over. zoomOut text starts at animationScale (20) times its size
    /// and shrinks to 1.
    /// </summary>
    class Text
    {
        public enum animation { none, zoomOut }

        public Vector2 location;
        public string text;
        public float scale;
        public Vector2 velocity;
        public float duration;
        public float timer = 0.0f;
        public float delay = 0.0f;
        public float fadeTime = 0.0f;
        public bool temporary = false;
        public bool expired = false;
        public animation textAnimation;
        public float animationScale = 1.0f;

        public Text(Vector2 location, string text, float scale, Vector2 velocity, float duration, animation textAnimation)
        {
            this.location = location;
            this.text = text;
            this.scale = scale;
            this.velocity = velocity;
            this.duration = duration;
            this.textAnimation = textAnimation;
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            if (delay > 0)
            {
                delay -= elapsed;
                return;
            }

            timer += elapsed;
            location += velocity * elapsed;

            // Closes a tenth of the way to full size every 60th of a second.
            if (textAnimation == animation.zoomOut)
                animationScale = MathHelper.Max(1f, animationScale - (animationScale - 1f) * MathHelper.Min(1f, elapsed * 6f));

            if (temporary && timer >= duration + fadeTime)
                expired = true;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (delay > 0 || expired)
                return;

            float alpha = 1f;
            if (timer > duration && fadeTime > 0)
                alpha = MathHelper.Clamp(1f - (timer - duration) / fadeTime, 0f, 1f);

            // Glyphs are drawn at 4x and overlap by one source pixel, as in Overlay.drawStringOverlay.
            float size = 4f * scale * animationScale;
            float width = 0;
            for (int i = 0; i < text.Length; i++)
                width += (TextManager.LetterToRectangle(text[i], false).Width - 1) * size;

            Vector2 position = Camera.Transform(location) - new Vector2(width / 2f, 5f * size);
            for (int i = 0; i < text.Length; i++)
            {
                Rectangle rect = TextManager.LetterToRectangle(text[i], false);
                spriteBatch.Draw(TextManager.AlphabetTexture, position, rect, Color.White * alpha, 0f, Vector2.Zero, size, SpriteEffects.None, 1f);
                position.X += (rect.Width - 1) * size;
            }
        }
    }
}
