using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace BloodHockey.Tests
{
    // No GraphicsDevice: sprites are built without a texture and only updated.
    public class SpriteTests
    {
        static GameTime Step(double seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void FramesStepEveryFrameTimeAndHoldWhenStoppedUnlessAnimateWhenStopped()
        {
            GameManager.timeScale = 1f;
            Sprite sprite = new Sprite(Vector2.Zero, null, new Rectangle(0, 0, 25, 25), new Vector2(60, 0));
            sprite.AddFrame(new Rectangle(25, 0, 25, 25));
            sprite.frameTime = 0.25f;

            sprite.Update(Step(0.2));
            Assert.Equal(0, sprite.currentFrame);
            sprite.Update(Step(0.1));
            Assert.Equal(1, sprite.currentFrame);
            sprite.Update(Step(0.3));
            Assert.Equal(0, sprite.currentFrame);
            Assert.Equal(36f, sprite.worldLocation.X, 3);
            Assert.Equal(new Vector2(12, 12), sprite.WorldCenter - sprite.worldLocation);

            sprite.velocity = Vector2.Zero;
            sprite.AnimateWhenStopped = false;
            sprite.Update(Step(0.3));
            Assert.Equal(0, sprite.currentFrame);
        }

        [Fact]
        public void ParticleExpiresAfterItsDurationInSixtiethsOfASecond()
        {
            GameManager.timeScale = 1f;
            Particle young = new Particle(Vector2.Zero, null, new Rectangle(75, 0, 1, 1), Vector2.Zero, Vector2.Zero, 700, 60, Color.Red);
            Particle older = new Particle(Vector2.Zero, null, new Rectangle(75, 0, 1, 1), Vector2.Zero, Vector2.Zero, 700, 60, Color.Red);
            Particle kept = new Particle(Vector2.Zero, null, new Rectangle(75, 0, 1, 1), Vector2.Zero, Vector2.Zero, 700, 60, Color.Red);
            older.timer += 0.25f;
            kept.noExpire = true;

            young.Update(Step(0.8));
            older.Update(Step(0.8));
            kept.Update(Step(0.8));
            Assert.False(young.Expired);
            Assert.Equal(0.8f, young.DurationProgress, 3);
            Assert.True(older.Expired);

            young.remainingDuration = 30;
            young.Update(Step(0.4));
            Assert.False(young.Expired);
            young.Update(Step(0.2));
            Assert.True(young.Expired);

            kept.Update(Step(1.0));
            Assert.False(kept.Expired);
        }
    }
}
