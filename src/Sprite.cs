using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    /// <summary>
    /// An animated sprite placed in world pixels and drawn through the Camera. worldLocation is the
    /// top-left of the frame; the sprite is drawn centred on worldLocation + relativeCenter, with
    /// relativeCenter (half the first frame, in texels) as the origin, so scale grows it around
    /// that point.
    /// </summary>
    public class Sprite
    {
        public Texture2D Texture;

        public List<Rectangle> frames = new List<Rectangle>();
        public int currentFrame;
        public float frameTime = 0.1f;
        public float timeForCurrentFrame = 0.0f;
        public bool Animate = true;
        public bool AnimateWhenStopped = true;

        public Vector2 worldLocation = Vector2.Zero;
        public Vector2 velocity = Vector2.Zero;
        public Vector2 relativeCenter = Vector2.Zero;

        public Color tintColor = Color.White;
        public float rotation = 0.0f;
        public float scale = 1.0f;
        public SpriteEffects effects = SpriteEffects.None;
        public float drawLayer = 0.0f;

        // Character size picked in the lineup menus (0, 1 or 2).
        public int size = 0;
        // Set once a rioter has leapt out of the stands.
        public bool jumped = false;

        public Sprite()
        {
        }

        public Sprite(Vector2 location, Texture2D texture, Rectangle initialFrame, Vector2 velocity)
        {
            worldLocation = location;
            Texture = texture;
            this.velocity = velocity;
            frames.Add(initialFrame);
            // Whole texels, so a 25x25 frame turns round (12, 12).
            relativeCenter = new Vector2(initialFrame.Width / 2, initialFrame.Height / 2);
        }

        public Vector2 WorldLocation
        {
            get { return worldLocation; }
            set { worldLocation = value; }
        }

        public Color TintColor
        {
            get { return tintColor; }
            set { tintColor = value; }
        }

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public float FrameTime
        {
            get { return frameTime; }
            set { frameTime = value; }
        }

        /// <summary>
        /// Setting it picks a frame by hand (held when Animate is off); it is clamped to the
        /// frames there are.
        /// </summary>
        public int Frame
        {
            get { return currentFrame; }
            set { currentFrame = (int)MathHelper.Clamp(value, 0, frames.Count - 1); }
        }

        public virtual Rectangle Source
        {
            get { return frames[currentFrame]; }
        }

        public int FrameWidth
        {
            get { return Source.Width; }
        }

        public int FrameHeight
        {
            get { return Source.Height; }
        }

        public Vector2 RelativeCenter
        {
            get { return relativeCenter; }
            set { relativeCenter = value; }
        }

        public Vector2 WorldCenter
        {
            get { return worldLocation + RelativeCenter; }
        }

        public Vector2 ScreenCenter
        {
            get { return Camera.Transform(WorldCenter); }
        }

        public void AddFrame(Rectangle frameRectangle)
        {
            frames.Add(frameRectangle);
        }

        /// <summary>
        /// Steps to the next frame (looping) every frameTime seconds while Animate is on, and only
        /// while moving unless AnimateWhenStopped; then moves by velocity in pixels per second.
        /// Time follows GameManager.timeScale.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            if (Animate)
            {
                timeForCurrentFrame += elapsed;
                if (AnimateWhenStopped || velocity != Vector2.Zero)
                {
                    if (timeForCurrentFrame >= frameTime)
                    {
                        currentFrame = (currentFrame + 1) % frames.Count;
                        timeForCurrentFrame = 0.0f;
                    }
                }
            }

            worldLocation += velocity * elapsed;
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            Vector2 topLeft = WorldCenter - RelativeCenter * scale;
            Rectangle bounds = new Rectangle((int)topLeft.X, (int)topLeft.Y, (int)(FrameWidth * scale), (int)(FrameHeight * scale));
            if (Camera.ObjectIsVisible(bounds))
            {
                spriteBatch.Draw(Texture, ScreenCenter, Source, tintColor, rotation, RelativeCenter, scale, effects, drawLayer);
            }
        }

        /// <summary>
        /// The round floor shadow from the asset sheet, under the sprite's centre at its scale.
        /// </summary>
        public virtual void DrawShadow(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Assets, ScreenCenter, new Rectangle(50, 0, 25, 25), Color.Azure * 0.3f, 0.0f,
                new Vector2(12, 12), scale, effects, drawLayer);
        }

        /// <summary>
        /// A faint mirror image on the ice, 80 pixels lower at 5% of the tint: turned 180 degrees
        /// with the opposite horizontal flip, so it faces the same way as the sprite.
        /// </summary>
        public void drawReflection(SpriteBatch spriteBatch)
        {
            SpriteEffects mirrored = SpriteEffects.None;
            if (effects == SpriteEffects.None)
                mirrored = SpriteEffects.FlipHorizontally;

            spriteBatch.Draw(Texture, ScreenCenter + new Vector2(0, 80), Source, tintColor * 0.05f,
                MathHelper.ToRadians(180), RelativeCenter, scale, mirrored, drawLayer);
        }
    }
}
