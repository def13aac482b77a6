using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace BloodHockey.Tests
{
    // Draws on the graphics device, so it needs a display (Xvfb in CI).
    public class ContentTests
    {
        [Fact]
        public void LightingEffectMultipliesTheSceneByTheLightMask()
        {
            // The effect as Game1.LoadContent loaded it from the built content.
            GraphicsDevice device = TestGame.Started().GraphicsDevice;
            Effect lightingEffect = Game1.lightingEffect;

            Texture2D scene = new Texture2D(device, 2, 1);
            scene.SetData(new Color[] { new Color(200, 100, 50), new Color(10, 250, 90) });
            Texture2D mask = new Texture2D(device, 2, 1);
            mask.SetData(new Color[] { new Color(128, 128, 128), Color.Red });
            RenderTarget2D target = new RenderTarget2D(device, 2, 1);
            SpriteBatch spriteBatch = new SpriteBatch(device);

            // As Game1.Draw does with the lights off: the pass is applied inside an Immediate
            // batch, before the scene is drawn.
            device.SetRenderTarget(target);
            device.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            lightingEffect.Parameters["lightMask"].SetValue(mask);
            lightingEffect.CurrentTechnique.Passes[0].Apply();
            spriteBatch.Draw(scene, Vector2.Zero, Color.White);
            spriteBatch.End();
            device.SetRenderTarget(null);

            Color[] pixels = new Color[2];
            target.GetData(pixels);
            Assert.Equal(new Color(100, 50, 25), pixels[0]);
            Assert.Equal(new Color(10, 0, 0), pixels[1]);
        }
    }
}
