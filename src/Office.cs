/*
 * Runs the office scene between matches: LoadLocation resets the shared static state and builds
 * the backdrop and protagonist sprites, then Update and Draw are called each frame. A black
 * overlay fades in from opaque, and once it is clear populateDialogue queues the coach's lines,
 * which the player advances one at a time with A or X through HandleInput. Dismissing the line
 * tagged with specialID 2468 starts a fade back to black, and once the overlay is fully opaque
 * StoryManager.triggerMatchTwo is called. LoadLocation must run before Update or Draw, since both
 * use the sprites it creates.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BloodHockey {
    static class Office {
        public static GamePadState padState;
        public static GamePadState oldPadState;
        public static List<TextBubble> dialogue = new List<TextBubble>();
        /// <summary>
        /// Overlay opacity multiplier kept between 0 and 2. Values above 1 still draw the overlay
        /// fully black, so each fade holds solid black for the first half of its run before it
        /// visibly changes.
        /// </summary>
        public static float fader = 2.0f;
        public static bool faded = false;
        public static bool fadingOut = false;
        public static Sprite mainSprite;
        public static Sprite protagSprite;

        public static void LoadLocation() {
            Camera.Zoom = ViewManager.currentResolution.menuZoom;
            // Subtracting ScreenCenter puts world point (144, 144) at the middle of the screen,
            // near the centre of the 73-pixel office image, which is drawn 292 pixels wide at
            // scale 4.
            Camera.position = new Vector2(144.0f, 144.0f) - Camera.ScreenCenter;

            fader = 2.0f;
            faded = false;
            fadingOut = false;

            // Clearing on each load keeps lines from an earlier visit from staying queued ahead of
            // the ones added after the fade-in.
            dialogue.Clear();

            mainSprite = new Sprite(new Vector2(0, 0), Game1.Office, new Rectangle(0, 0, 73, 73), Vector2.Zero);
            mainSprite.scale = 4.0f;
            mainSprite.relativeCenter = new Vector2(0, 0);

            protagSprite = new Sprite(new Vector2(140, 144), Game1.mainCharacter, new Rectangle(75, 50, 25, 25), Vector2.Zero);
            protagSprite.scale = 4.0f;
            protagSprite.effects = SpriteEffects.FlipHorizontally;
            // The flipped protagonist alternates between two frames with a frameTime of 0.9,
            // giving a slow idle loop.
            protagSprite.AddFrame(new Rectangle(100, 50, 25, 25));
            protagSprite.frameTime = 0.9f;
        }

        public static void Update(GameTime gameTime) {
            // Both fades follow GameManager.timeScale. At 0.5 per second with a scale of 1, a full
            // fade from 2 to 0 takes four seconds.
            float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            protagSprite.Update(gameTime);

            if (!faded) {
                fader -= deltaTime * 0.5f;
                fader = MathHelper.Clamp(fader, 0.0f, 2.0f);
                if (fader <= 0.0f) {
                    faded = true;
                    // This runs once per visit because faded stays true afterwards, so the coach's
                    // lines are queued only after the room is fully visible.
                    populateDialogue();
                }
            }

            if (fadingOut) {
                fader += deltaTime * 0.5f;
                fader = MathHelper.Clamp(fader, 0.0f, 2.0f);
                if (fader >= 2.0f) {
                    // The fader is clamped at 2, so this check passes on every frame from the
                    // moment the fade-out completes.
                    StoryManager.triggerMatchTwo();
                }
            }

            // Only the front bubble is updated. Input is read only while a bubble is queued.
            if ( dialogue.Count > 0 ) {
                dialogue[0].Update(gameTime);
                HandleInput();
            }

        }

        public static void Draw(SpriteBatch spriteBatch) {
            mainSprite.Draw(spriteBatch);
            protagSprite.DrawShadow(spriteBatch);
            protagSprite.Draw(spriteBatch);
            if ( dialogue.Count > 0 ) dialogue[0].Draw(spriteBatch);


            spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * fader);
        }

        public static void HandleInput() {
            // Keeping the previous state makes each check fire only on the frame a button goes
            // down, not on every frame it is held.
            oldPadState = padState;
            padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);

            if ((padState.IsButtonDown(Buttons.X) && oldPadState.IsButtonUp(Buttons.X)) || (padState.IsButtonDown(Buttons.A) && oldPadState.IsButtonUp(Buttons.A)) ) {
                if (dialogue.Count > 0){
                    // A press on a bubble still revealing its text calls speedUp. Only a press on
                    // a completed bubble removes it and shows the next one.
                    if ( dialogue[0].completed ) {
                        // Only the last coach line carries 2468, so dismissing it is what starts
                        // the fade-out that ends the scene.
                        if (dialogue[0].specialID == 2468) {
                            fadingOut = true;
                        }
                        dialogue[0].skip();
                        dialogue.RemoveAt(0);
                    }else {
                        dialogue[0].speedUp();
                    }
                }
            }

            if (padState.IsButtonDown(Buttons.DPadDown) && oldPadState.IsButtonUp(Buttons.DPadDown)) {
                if ( dialogue.Count > 0 ) {
                    if (dialogue[0].isQuestion) {
                        dialogue[0].moveSelectionDown();
                    }
                }
            }

            if (padState.IsButtonDown(Buttons.DPadUp) && oldPadState.IsButtonUp(Buttons.DPadUp)) {
                if (dialogue.Count > 0) {
                    if (dialogue[0].isQuestion) {
                        dialogue[0].moveSelectionUp();
                    }
                }
            }


        }

        public static void populateDialogue() {
            // All lines share the same position, the Coach speaker and the pointer flag. They are
            // shown in the order they are added.
            TextBubble textline = new TextBubble(new Vector2(-240, -220), "\"That was some nice work against Sweden's", "D-Tier team.\"", TextBubble.TextType.plain, false, true, "Coach");
            textline.pointer = true;
            dialogue.Add(textline);
            textline = new TextBubble(new Vector2(-240, -220), "\"Keep this up and you might just get moved", "to a higher rated team.\"", TextBubble.TextType.plain, false, true, "Coach");
            textline.pointer = true;
            dialogue.Add(textline);
            textline = new TextBubble(new Vector2(-240, -220), "\"Our next game is against Finland's D-tier", "team. So go get into gear.\"", TextBubble.TextType.plain, false, true, "Coach");
            textline.pointer = true;
            dialogue.Add(textline);
            textline = new TextBubble(new Vector2(-240, -220), "\"Oh! and one more thing...\"", TextBubble.TextType.plain, false, true, "Coach");
            textline.pointer = true;
            dialogue.Add(textline);
            textline = new TextBubble(new Vector2(-240, -220), "\"This is the first time the Finnish spectators", "will be legally allowed to drink beer while", "watching the match.\"", TextBubble.TextType.plain, false, true, "Coach");
            textline.pointer = true;
            dialogue.Add(textline);
            textline = new TextBubble(new Vector2(-240, -220), "\"I don't anticipate any problems, but watch", "your back anyway. Finns take their ice", "hockey very seriously.\"", TextBubble.TextType.plain, false, true, "Coach");
            textline.pointer = true;
            textline.specialID = 2468;
            dialogue.Add(textline);
        }

    }
}
