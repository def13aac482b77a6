/*
 * Holds the textures and ready-made sprites for one team, all set up once in the constructor from
 * the passed textures and the shared Game1.Assets and Game1.winnerText sheets. The id picks the
 * team-specific parts: the winner-text animation, the tournament logo region and the display name.
 * Two flag sprites come from the same four-frame flag sheet, the second one mirrored and started
 * on a different frame. Every member is a public field, so callers read and move these sprites
 * directly; the constructor sets only scale and animation and leaves positions at zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;

namespace BloodHockey
{
    class Team
    {
        /// <summary>
        /// Of these textures, the constructor builds sprites only from flagTexture; the rest are
        /// just stored.
        /// </summary>
        public Texture2D skinnyTexture;
        public Texture2D normalTexture;
        public Texture2D fatTexture;
        public Texture2D flagTexture;
        public Texture2D logoTexture;
        public Texture2D goalieTexture;

        public Sprite flagSprite;
        public Sprite logo;
        public Sprite flagSprite2;
        public Sprite winnerTextSprite;
        public Sprite tournamentLogo;
        

        /// <summary>
        /// These are placeholders: the constructor always overwrites handle, while name keeps
        /// "ERROR" when id matches no case of the switch.
        /// </summary>
        public string handle = "NULL";
        public string name = "ERROR";
        public Color teamColor = Color.Blue;
        /// <summary>
        /// Starts false and is not changed anywhere in this class.
        /// </summary>
        public bool PlayerSelectedForTournament = false;

        /// <summary>
        /// Same value as the id parameter that picks the switch case below.
        /// </summary>
        public int ID = 0;
        
        
        /// <summary>
        /// logoRectangle is a source region on Game1.Assets, not on LogoTexture. Only ids 0 to 7
        /// set the team-specific sprites and the name.
        /// </summary>
        public Team (Texture2D SkinnyTexture, Texture2D NormalTexture, Texture2D FatTexture, Texture2D GoalieTexture, Texture2D FlagTexture, Texture2D LogoTexture, string Handle, Rectangle logoRectangle, Color TeamColor, int id)
        {
            skinnyTexture = SkinnyTexture;
            normalTexture = NormalTexture;
            fatTexture = FatTexture;
            flagTexture = FlagTexture;
            logoTexture = LogoTexture;
            goalieTexture = GoalieTexture;
            teamColor = TeamColor;
            handle = Handle;
            ID = id;

            // The flag sheet holds four 75x50 frames side by side at x 0, 75, 150 and 225. The
            // constructor rectangle is frame one and three more are added, each shown for
            // frameTime 0.1, so one full cycle spans 0.4.
            flagSprite = new Sprite(Vector2.Zero, flagTexture, new Rectangle(0, 0, 75, 50), Vector2.Zero);
            flagSprite.scale = 4;
            flagSprite.frames.Add(new Rectangle(75, 0, 75, 50));
            flagSprite.frames.Add(new Rectangle(150, 0, 75, 50));
            flagSprite.frames.Add(new Rectangle(225, 0, 75, 50));
            flagSprite.frameTime = 0.1f;
            flagSprite.Animate = true;
            flagSprite.AnimateWhenStopped = true;

            // A second flag built from the same frames, differing only in that it starts at
            // currentFrame 2 and is flipped horizontally.
            flagSprite2 = new Sprite(Vector2.Zero, flagTexture, new Rectangle(0, 0, 75, 50), Vector2.Zero);
            flagSprite2.scale = 4;
            flagSprite2.frames.Add(new Rectangle(75, 0, 75, 50));
            flagSprite2.frames.Add(new Rectangle(150, 0, 75, 50));
            flagSprite2.frames.Add(new Rectangle(225, 0, 75, 50));
            flagSprite2.frameTime = 0.1f;
            flagSprite2.currentFrame = 2;
            flagSprite2.Animate = true;
            flagSprite2.AnimateWhenStopped = true;
            flagSprite2.effects = SpriteEffects.FlipHorizontally;

            // Cut from the shared Game1.Assets sheet using the passed region, not from
            // logoTexture.
            logo = new Sprite(new Vector2(0, 0), Game1.Assets, logoRectangle, Vector2.Zero);
            logo.scale = 4;


            // Each case uses row y = 33 × id of Game1.winnerText, with four 124x33 frames at x 0,
            // 124, 248 and 372 and frameTime 0.04; for example, id 3 reads y 99. The tournament
            // logo is a 10-pixel-tall region of Game1.Assets whose position and width vary by
            // team. An id outside 0 to 7 matches no case and leaves winnerTextSprite and
            // tournamentLogo null.
            switch (id)
            {
                case 0:  //Finland
                    // The first frame comes from the constructor rectangle and AddFrame appends
                    // the other three, giving four frames in order.
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 0, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 0, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 0, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 0, 124, 33));

                    // Width differs by team (44 here, 21 in case 2) while height stays 10, so the
                    // scaled logos differ in size between teams.
                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(153, 263, 44, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    // Display names are lowercase strings and are set only inside this switch.
                    name = "finland";

                    break;
                case 1:  //Russia
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 33, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 33, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 33, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 33, 124, 33));

                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(156, 288, 39, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    name = "russia";

                    break;
                case 2:  //USA
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 66, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 66, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 66, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 66, 124, 33));

                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(164, 338, 21, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    name = "usa";
                    break;
                case 3:  //Sweden
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 99, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 99, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 99, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 99, 124, 33));

                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(155, 88, 39, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    name = "sweden";
                    break;
                case 4:  //Canada
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 132, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 132, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 132, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 132, 124, 33));

                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(153, 113, 44, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    name = "canada";
                    break;
                case 5:  //North Korea
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 165, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 165, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 165, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 165, 124, 33));

                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(202, 88, 46, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    // Abbreviated, unlike the other names in this switch.
                    name = "n. korea";
                    break;
                case 6:  //Czech Republic
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 198, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 198, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 198, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 198, 124, 33));

                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(254, 88, 43, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    name = "czechia";
                    break;
                case 7:  //Germany
                    winnerTextSprite = new Sprite(Vector2.Zero, Game1.winnerText, new Rectangle(0, 231, 124, 33), Vector2.Zero);
                    winnerTextSprite.scale = 4;
                    winnerTextSprite.frameTime = 0.04f;
                    winnerTextSprite.AddFrame(new Rectangle(124, 231, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(248, 231, 124, 33));
                    winnerTextSprite.AddFrame(new Rectangle(372, 231, 124, 33));

                    // This is the last case; ids above 7 pass through the switch with no defaults
                    // applied.
                    tournamentLogo = new Sprite(new Vector2(0, 0), Game1.Assets, new Rectangle(250, 188, 50, 10), Vector2.Zero);
                    tournamentLogo.scale = 4;

                    name = "germany";
                    break;
            }
        }

    }
}
