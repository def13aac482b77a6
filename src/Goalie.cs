using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace BloodHockey
{
    /// <summary>
    /// A goalie: a kinematic box on Game1.world that slides up and down in front of the net at
    /// centerPosition. The computer moves him level with the puck; with manual goalies on, the
    /// first human of his team moves him with the right stick (or the arrow keys). He never
    /// takes the puck; it bounces off him.
    /// </summary>
    public class Goalie : HockeyMan
    {
        public enum AIMode
        {
            automatic,
            manual,
        }

        public AIMode mode = AIMode.automatic;

        /// <summary>
        /// The spot in front of the net he guards. Both goalies are made at the home net;
        /// centerPosition2 is the away net, where Game1 moves the second one.
        /// </summary>
        public Vector2 centerPosition;
        public Vector2 centerPosition2 = GameManager.GoalieCenterPositionAway;

        /// <summary>
        /// Pixels the sprite is drawn to the right of the body.
        /// </summary>
        public int fudge = 0;

        /// <summary>
        /// How far above or below centerPosition he may go, in pixels; the goal mouth is 160
        /// tall and he is 56.
        /// </summary>
        public float reach = 52f;

        public Goalie(Vector2 location, Texture2D texture, Rectangle frame, Vector2 velocity, BodyType type, int index, Team whichTeam, bool spawnBody)
            : base(location, texture, frame, velocity, type, index, whichTeam, spawnBody)
        {
            playerSize = CharacterSize.Goalie;
            centerPosition = location;

            // His own body, a tall box, in place of the skater's circle.
            body = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(24), ConvertUnits.ToSimUnits(56), 1f, this);
            body.BodyType = type;
            body.FixedRotation = true;
            body.SleepingAllowed = false;
            body.Position = ConvertUnits.ToSimUnits(location);
        }

        /// <summary>
        /// The first frame standing, the two frames in turn while he moves.
        /// </summary>
        public override Rectangle Source
        {
            get { return frames[currentFrame % frames.Count]; }
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            Vector2 position = ConvertUnits.ToDisplayUnits(body.Position);
            worldLocation = position - bodyOffset;

            // Out of play he goes back to the middle of his net.
            Vector2 target = centerPosition;
            if (GameManager.currentGameState == GameManager.gameState.playingNormal)
            {
                if (mode == AIMode.manual)
                    target.Y = position.Y - manualInput() * reach;
                else
                    target.Y = ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.Y);
            }
            target.Y = MathHelper.Clamp(target.Y, centerPosition.Y - reach, centerPosition.Y + reach);

            // Closes on the target quickly but no faster than his difficulty allows (sim units a
            // second: 3 easy, 4.5 medium, 6 hard).
            float maxSpeed = 3f + 1.5f * (int)difficulty;
            Vector2 move = (ConvertUnits.ToSimUnits(target) - body.Position) * 10f;
            if (move.Length() > maxSpeed)
                move = Vector2.Normalize(move) * maxSpeed;
            body.LinearVelocity = move;
            isAccelerating = move.Length() > 0.5f;

            // He faces up the ice.
            if (centerPosition.X < 1120)
            {
                direction = CharacterDirection.right;
                effect = SpriteEffects.FlipHorizontally;
            }
            else
            {
                direction = CharacterDirection.left;
                effect = SpriteEffects.None;
            }

            timeForCurrentFrame += elapsed;
            if (!isAccelerating)
                currentFrame = 0;
            else if (timeForCurrentFrame >= frameTime)
            {
                currentFrame = (currentFrame + 1) % frames.Count;
                timeForCurrentFrame = 0;
            }

            setFade();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation + new Vector2(12, 12)), shadow, tintColor * 0.35f, rotation, RelativeCenter, scale, effect, drawLayer);
            spriteBatch.Draw(Texture, ScreenCenter + new Vector2(fudge, 0), Source, tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
        }

        /// <summary>
        /// Up is positive: the right stick of the team's first human, or the arrow keys for one on
        /// the keyboard or mouse.
        /// </summary>
        private float manualInput()
        {
            List<Player> side = team == Team.home ? GameManager.HomePlayerList : GameManager.AwayPlayerList;
            if (side.Count == 0)
                return 0;

            switch (side[0].controlBeingUsed)
            {
                case Player.controlMethod.gp1: return Controller.gp1.ThumbSticks.Right.Y;
                case Player.controlMethod.gp2: return Controller.gp2.ThumbSticks.Right.Y;
                case Player.controlMethod.gp3: return Controller.gp3.ThumbSticks.Right.Y;
                case Player.controlMethod.gp4: return Controller.gp4.ThumbSticks.Right.Y;
            }

            float y = 0;
            if (Controller.input.IsKeyDown(Keys.Up))
                y += 1;
            if (Controller.input.IsKeyDown(Keys.Down))
                y -= 1;
            return y;
        }
    }
}
