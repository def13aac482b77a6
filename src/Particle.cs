using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    /// <summary>
    /// A short-lived Sprite: blood, smoke, ice, confetti, towels. Durations are counted in 60ths
    /// of a second (a frame of the game's 60 fps); timer holds the seconds lived, so adding to
    /// timer makes a particle older (it reaches its fade and expiry sooner). Each 60th of a
    /// second velocity gains acceleration and is held to maxSpeed. The colour fades are done by
    /// the callers from DurationProgress, opacity and particleColor.
    /// </summary>
    class Particle : Sprite
    {
        public Vector2 acceleration;
        public float maxSpeed;
        private float duration;

        public float timer = 0.0f;
        // Seconds of animation played; the frame shown is picked from it.
        public float totalTime = 0.0f;
        public bool noExpire = false;
        public bool boosted = false;
        public int playerIndex;
        public float opacity = 1.0f;
        public Color particleColor;

        public Particle(Vector2 location, Texture2D texture, Rectangle initialFrame, Vector2 velocity,
            Vector2 acceleration, float maxSpeed, int duration, Color initialColor)
            : base(location, texture, initialFrame, velocity)
        {
            this.acceleration = acceleration;
            this.maxSpeed = maxSpeed;
            this.duration = duration;
            tintColor = initialColor;
            particleColor = initialColor;
        }

        /// <summary>
        /// Life left, in 60ths of a second; setting it lengthens or shortens the life from now.
        /// </summary>
        public int remainingDuration
        {
            get { return (int)Math.Ceiling(duration - timer * 60f); }
            set { duration = value + timer * 60f; }
        }

        /// <summary>
        /// Seconds since the particle was made.
        /// </summary>
        public float ElapsedDuration
        {
            get { return timer; }
        }

        /// <summary>
        /// 0 when made, 1 at the end of its life (and past 1 for a particle that never expires).
        /// </summary>
        public float DurationProgress
        {
            get { return timer * 60f / duration; }
        }

        public bool Expired
        {
            get { return !noExpire && timer * 60f >= duration; }
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            timer += elapsed;
            totalTime += elapsed;

            velocity += acceleration * (elapsed * 60f);
            if (velocity.Length() > maxSpeed)
            {
                velocity.Normalize();
                velocity *= maxSpeed;
            }

            if (Animate && (AnimateWhenStopped || velocity != Vector2.Zero))
                currentFrame = (int)(totalTime / frameTime) % frames.Count;

            worldLocation += velocity * elapsed;
        }
    }
}
