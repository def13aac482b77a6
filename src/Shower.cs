using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace BloodHockey
{
    /// <summary>
    /// Locker room shower after the tutorial: the teammates talk, then a brawl in towels. The scene
    /// ends when the hero or every teammate is knocked out, and StoryManager fades on to the office.
    /// The room is 128x96 texels drawn at scale 4, so 512x384 in world pixels.
    /// </summary>
    static class Shower
    {
        public static Protag protag;
        public static List<ShowerNPC> npcList = new List<ShowerNPC>();
        public static List<TextBubble> dialogue = new List<TextBubble>();
        public static Sprite mainSprite;

        // ShowerNPC chases only while isFighting and throws punches only while punchingEnabled.
        public static bool isFighting = false;
        public static bool punchingEnabled = false;

        /// <summary>
        /// 0 waits out the fade-in, 1 is the talk, 2 the brawl, 3 the fade-out.
        /// </summary>
        public static int phase = 0;
        public static float phaseTimer = 0f;

        public static void LoadLocation()
        {
            phase = 0;
            phaseTimer = 0f;
            isFighting = false;
            punchingEnabled = false;
            dialogue.Clear();
            npcList.Clear();
            ParticleManager.towels.Clear();

            // Centred on the room, zoomed like the office.
            Camera.Zoom = ViewManager.currentResolution.menuZoom;
            Camera.position = new Vector2(256f, 192f) - Camera.ScreenCenter;

            mainSprite = new Sprite(Vector2.Zero, Game1.ShowerTexture, new Rectangle(0, 0, 128, 96), Vector2.Zero);
            mainSprite.scale = 4f;
            mainSprite.relativeCenter = Vector2.Zero;

            // Walls keep the bodies on the tiled floor (x 40..472, y 120..380).
            addWall(new Vector2(256f, 40f), new Vector2(600f, 160f));
            addWall(new Vector2(256f, 440f), new Vector2(600f, 120f));
            addWall(new Vector2(0f, 192f), new Vector2(80f, 500f));
            addWall(new Vector2(512f, 192f), new Vector2(80f, 500f));

            // The hero is made first: each ShowerNPC's first waypoint reads his position.
            protag = new Protag(new Vector2(130f, 260f), Game1.ShowerProtag, new Rectangle(0, 0, 25, 25), Vector2.Zero, Protag.AnimationState.idle);
            protag.getNekkid();
            protag.activeMovement = false;

            addTeammate(new Vector2(300f, 190f), Game1.ShowerSkinny);
            addTeammate(new Vector2(390f, 250f), Game1.ShowerNormal);
            addTeammate(new Vector2(320f, 330f), Game1.ShowerFat);
            addTeammate(new Vector2(430f, 170f), Game1.ShowerNormal2);
        }

        static void addWall(Vector2 center, Vector2 size)
        {
            Body wall = BodyFactory.CreateRectangle(Game1.storyWorld, ConvertUnits.ToSimUnits(size.X), ConvertUnits.ToSimUnits(size.Y), 1f);
            wall.Position = ConvertUnits.ToSimUnits(center);
        }

        static void addTeammate(Vector2 location, Texture2D texture)
        {
            ShowerNPC npc = new ShowerNPC(location, texture, new Rectangle(0, 0, 25, 25), Vector2.Zero, ShowerNPC.AnimationState.idle);
            // getNekkid swaps in the hero's sheet, so the teammate's own sheet goes back after it.
            npc.getNekkid();
            npc.Texture = texture;
            npc.direction = ShowerNPC.Direction.left;
            npcList.Add(npc);
        }

        public static void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            // Set again every frame, so the shakes of the brawl never leave the camera off centre.
            Camera.position = new Vector2(256f, 192f) - Camera.ScreenCenter;

            protag.Update(gameTime);
            foreach (ShowerNPC npc in npcList)
                npc.Update(gameTime);

            switch (phase)
            {
                case 0:
                    phaseTimer += elapsed;
                    if (phaseTimer >= 2f)
                    {
                        phase++;
                        populateDialogue();
                    }
                    break;
                case 1:
                    if (dialogue.Count > 0)
                    {
                        dialogue[0].Update(gameTime);
                        HandleInput();
                    }
                    if (dialogue.Count == 0)
                    {
                        phase++;
                        isFighting = true;
                        punchingEnabled = true;
                        protag.punchingEnabled = true;
                        protag.activeMovement = true;
                        StoryManager.fightMusic.Volume = MathHelper.Clamp(MusicManager.optionsMusicVolume * MusicManager.globalVolume, 0f, 1f);
                        StoryManager.fightMusic.Play();
                    }
                    break;
                case 2:
                    // KOed is held for good, so the brawl is over once the hero or every teammate
                    // is down.
                    if (protag.currentAnimationState == Protag.AnimationState.KOed || npcList.All(n => n.currentAnimationState == ShowerNPC.AnimationState.KOed))
                    {
                        phase++;
                        isFighting = false;
                        punchingEnabled = false;
                        protag.activeMovement = false;
                        StoryManager.fightMusic.Stop();
                        StoryManager.nextPhase();
                    }
                    break;
            }
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            mainSprite.Draw(spriteBatch);
            ParticleManager.Draw(spriteBatch);

            protag.DrawShadow(spriteBatch);
            foreach (ShowerNPC npc in npcList)
                npc.DrawShadow(spriteBatch);

            // Lower on screen is drawn later, so it covers those behind it.
            List<Sprite> people = new List<Sprite>(npcList);
            people.Add(protag);
            foreach (Sprite s in people.OrderBy(s => s.worldLocation.Y))
                s.Draw(spriteBatch);

            if (dialogue.Count > 0)
                dialogue[0].Draw(spriteBatch);
        }

        public static void HandleInput()
        {
            // A line still typing is sped up first; a completed one is removed.
            if (StoryManager.pressed(Buttons.A, Keys.Enter) || StoryManager.pressed(Buttons.X, Keys.Space))
            {
                if (dialogue[0].completed)
                {
                    dialogue[0].skip();
                    dialogue.RemoveAt(0);
                }
                else
                    dialogue[0].speedUp();
            }
        }

        public static void populateDialogue()
        {
            TextBubble line = new TextBubble(new Vector2(-240, -220), "\"So you're the new guy coach dragged in", "off death row.\"", TextBubble.TextType.plain, false, true, "teammate");
            line.pointer = true;
            dialogue.Add(line);
            line = new TextBubble(new Vector2(-240, -220), "\"Coach says you can fight. Let's see it.\"", TextBubble.TextType.plain, false, true, "teammate");
            line.pointer = true;
            dialogue.Add(line);
        }
    }
}
