/*
 * Defines a waypoint record for NPC movement and a static game-over screen. A waypoint stores a
 * display-space destination, an arrival radius and a type; the player-type constructor takes that
 * destination from the current player body at construction. The game-over screen keeps all its
 * state in static fields. LoadLocation must run first, because it resets the timers, builds the
 * sprites and starts the music instance that Update and Draw then use every frame. Update drifts
 * the fog, fades the black overlay out and the music in, and only starts polling input once the
 * continue timer passes 4.1 seconds.
 */
#region
using FarseerPhysics;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace BloodHockey {
    internal class NPCWaypoint {
        public Vector2 destination = new Vector2(0, 0);
        /// <summary>
        /// The radius defaults to close, so the single-argument constructor leaves it at close.
        /// </summary>
        public ArrivalRadius arrivalRadius = ArrivalRadius.close;
        public WaypointType waypointType = WaypointType.normal;
        public NPCWaypoint(Vector2 target) {
            destination = target;
            waypointType = WaypointType.normal;
        }

        public NPCWaypoint(Vector2 target, ArrivalRadius radius) {
            destination = target;
            arrivalRadius = radius;
            waypointType = WaypointType.normal;
        }

        /// <summary>
        /// The destination comes from the shower protagonist in the Shower scene and from the first
        /// player sprite otherwise. Vector2 is a struct, so this is a copy of the position taken
        /// now, converted from physics to display units.
        /// </summary>
        public NPCWaypoint(WaypointType type) {
            if (StoryManager.currentScene == StoryManager.Scene.Shower) {
                destination = ConvertUnits.ToDisplayUnits(Shower.protag.body.Position);
            } else
                destination =
                    ConvertUnits.ToDisplayUnits(StoryManager.playerSprite[0].body.Position);
            waypointType = WaypointType.player;
        }

        public enum ArrivalRadius {
            exact,
            close
        }

        public enum WaypointType {
            normal,
            player
        }
    }

    internal static class GameOver {
        public static Sprite mainSprite;
        public static Sprite text;
        public static Sprite4x fogSprite, fogSprite2, fogSprite3, fogSprite4;
        public static SoundEffectInstance gameOverMusic;
        public static KeyboardState input, oldInput;
        public static GamePadState pad, oldPad;
        /// <summary>
        /// Starts above 1 so the overlay stays fully black for a moment: Draw clamps it to 0..1,
        /// and at 0.3 per second it stays at 1 until about 1.67 seconds, then clears by 5 seconds.
        /// </summary>
        public static float fader = 1.5f;
        public static float musicFader = 0;
        public static float continueTimer = 0;

        /// <summary>
        /// Resets every timer, so calling it again restarts the screen from black. The music is
        /// paused elsewhere, and the new instance starts at volume 0 so Update can fade it in.
        /// </summary>
        public static void LoadLocation() {
            fader = 1.5f;
            Camera.Zoom = 1;
            musicFader = 0;
            continueTimer = 0;
            mainSprite = new Sprite(new Vector2(0, 0), Game1.GameOverTexture,
                                    new Rectangle(0, 0, 400, 192), Vector2.Zero);
            mainSprite.scale = 4;
            mainSprite.relativeCenter = new Vector2(0, 0);
            fogSprite = new Sprite4x(new Vector2(0, 0), Game1.GameOverTexture_fog,
                                    new Rectangle(0, 0, 400, 192), Vector2.Zero);
            fogSprite.scale = 4;
            fogSprite.relativeCenter = new Vector2(0, 0);
            fogSprite.TintColor = Color.White * 0.7f;
            // The four fog layers share one texture but start at different x offsets. Update moves
            // them at different speeds in opposite directions, so the layers overlap unevenly.
            fogSprite2 = new Sprite4x(new Vector2(36, 0), Game1.GameOverTexture_fog,
                        new Rectangle(0, 0, 400, 192), Vector2.Zero);
            fogSprite2.scale = 4;
            fogSprite2.relativeCenter = new Vector2(0, 0);
            fogSprite2.TintColor = Color.White * 0.7f;
            fogSprite3 = new Sprite4x(new Vector2(-44, 0), Game1.GameOverTexture_fog,
                        new Rectangle(0, 0, 400, 192), Vector2.Zero);
            fogSprite3.scale = 4;
            fogSprite3.relativeCenter = new Vector2(0, 0);
            fogSprite3.TintColor = Color.White * 0.7f;
            fogSprite4 = new Sprite4x(new Vector2(28, 0), Game1.GameOverTexture_fog,
                        new Rectangle(0, 0, 400, 192), Vector2.Zero);
            fogSprite4.scale = 4;
            fogSprite4.relativeCenter = new Vector2(0, 0);
            fogSprite4.TintColor = Color.White * 0.7f;
            text = new Sprite(new Vector2(0, 0), Game1.GameOverText,
                                    new Rectangle(0, 0, 167, 56), Vector2.Zero);
            text.scale = 4;
            text.relativeCenter = new Vector2(0, 0);
            MusicManager.pauseAllMusic();
            gameOverMusic = Game1.gameOverMusic.CreateInstance();
            gameOverMusic.Volume = 0;
            gameOverMusic.Play();
        }

        public static void Update(GameTime gameTime) {
            // All timers use scaled time, so with a time scale of 0 the fades and the continue
            // delay stop.
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds*GameManager.timeScale;
            fogSprite.velocity = new Vector2(10, 0)/5f;
            fogSprite2.velocity = new Vector2(-8, 0) / 5f;
            fogSprite3.velocity = new Vector2(12, 0) / 5f;
            fogSprite4.velocity = new Vector2(-11, 0) / 5f;
            fogSprite.Update(gameTime);
            fogSprite2.Update(gameTime);
            fogSprite3.Update(gameTime);
            fogSprite4.Update(gameTime);
            fader -= time*0.3f;
            // Reaches 1 after 2 seconds and is held there. The volume also follows the option and
            // global settings each frame.
            musicFader += time*0.5f;
            if (musicFader >= 1) musicFader = 1;
            gameOverMusic.Volume = MusicManager.optionsMusicVolume*MusicManager.globalVolume*musicFader;
            continueTimer += time;
            // Input is accepted 0.1 seconds after Draw shows the prompt at 4 seconds.
            if (continueTimer >= 4.1f) {
                handleInput();
            }
        }
        public static void Draw(SpriteBatch spriteBatch) {
            mainSprite.worldLocation = new Vector2(0,0);
            text.worldLocation = Camera.position + Camera.ScreenCenter - new Vector2(334, 300);
            Camera.position = new Vector2(800, 384) - Camera.ScreenCenter;
            // Ends the batch the caller opened, then draws the background and fog with additive
            // blending so the fog brightens the picture.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive,
                              SamplerState.PointClamp, DepthStencilState.None, null,
                              null, Camera._transform);
            mainSprite.Draw(spriteBatch);
            fogSprite.Draw(spriteBatch);
            fogSprite2.Draw(spriteBatch);
            fogSprite3.Draw(spriteBatch);
            fogSprite4.Draw(spriteBatch);
            spriteBatch.End();
            // This alpha-blend batch is left open, so the caller is expected to End it.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend,
                              SamplerState.PointClamp, DepthStencilState.None, null, null,
                              Camera._transform);
            text.Draw(spriteBatch);
            // A single texel of the asset sheet is stretched over the whole viewport and tinted
            // black. Its alpha comes from the clamped fader.
            spriteBatch.Draw(Game1.Assets,
                             new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight),
                             new Rectangle(37, 12,
                                           1, 1), Color.Black*MathHelper.Clamp(fader,0,1));
            if (continueTimer >= 4) {
                StoryManager.DrawText_Outlined(spriteBatch, "Press any key to continue",
                                              Camera.ScreenCenter -
                                              new Vector2(0, 120), 1, Color.Red, 1);
            }
        }

        public static void handleInput() {
            pad = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.None);
            input = Keyboard.GetState();
            // A fresh Start press does nothing. A fresh A, B, X or Y press plays the select sound
            // and quits to the main menu.
            if (pad.IsButtonDown(Buttons.Start) && oldPad.IsButtonUp(Buttons.Start)) {} else if ((pad.IsButtonDown(Buttons.A) && oldPad.IsButtonUp(Buttons.A)) ||
                     (pad.IsButtonDown(Buttons.B) && oldPad.IsButtonUp(Buttons.B)) ||
                     (pad.IsButtonDown(Buttons.X) && oldPad.IsButtonUp(Buttons.X)) ||
                     (pad.IsButtonDown(Buttons.Y) && oldPad.IsButtonUp(Buttons.Y))) {
                Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                OptionsMenu.quitToMainMenu();
            }
            // A fresh Escape press is ignored. Any other key quits, and it need not be a fresh
            // press: GetPressedKeys also reports keys held since before the screen opened.
            if (input.IsKeyDown(Keys.Escape) && oldInput.IsKeyUp(Keys.Escape)) {} else {
                if (input.GetPressedKeys().Length > 0) {
                    Game1.MenuSelect.Play(0.3f*MenuManager.sfxVolume, 0, 0);
                    OptionsMenu.quitToMainMenu();
                } 
            }
    
            // These are stored only when this method runs, and the fresh-press checks above
            // compare against them.
            oldPad = pad;
            oldInput = input;
        }
    }
}
