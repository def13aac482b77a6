using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Factories;

namespace BloodHockey
{
    /// <summary>
    /// The puck: a small circle on Game1.world. It is loose, or controlled by the skater at
    /// hockeyPlayerList[indexOfController], who picks it up by touching it and carries it on his
    /// stick until he shoots, passes or loses it. It tracks the rink zone it is in for the AI,
    /// and a loose puck that crosses into a goal mouth in normal play scores.
    /// </summary>
    public class Puck
    {
        public enum puckState
        {
            loose,
            controlled,
        }

        /// <summary>
        /// The team that last picked the puck up.
        /// </summary>
        public enum Possession
        {
            home,
            away,
            none,
        }

        /// <summary>
        /// The AI zones of the rink, named after their rectangles in Rink. Home is the left end.
        /// </summary>
        public enum Zone
        {
            None,
            CenterUpperLeft,
            CenterUpperRight,
            CenterLowerLeft,
            CenterLowerRight,
            HomeUpper,
            HomeScoring,
            HomeLower,
            AwayUpper,
            AwayScoring,
            AwayLower,
            BehindHomeUpper,
            BehindHomeLower,
            BehindAwayUpper,
            BehindAwayLower,
        }

        public Body body;
        public Texture2D texture;
        public Rectangle frame;
        /// <summary>
        /// The body's position in world pixels (the puck's centre), refreshed every Update.
        /// </summary>
        public Vector2 worldLocation;
        /// <summary>
        /// The round shadow under the puck; the camera follows its centre when the puck is loose.
        /// </summary>
        public Sprite shadow;

        public puckState state = puckState.loose;
        public Possession possession = Possession.none;
        public Zone zone = Zone.None;
        /// <summary>
        /// Set by isPuckOffSides: a team holds the puck in its own half.
        /// </summary>
        public bool isOffSides = false;

        /// <summary>
        /// playerIndex of the skater holding the puck, or of the last one who did.
        /// </summary>
        public int indexOfController = 0;
        /// <summary>
        /// Indices into GameManager.playerList of the last human on each team to hold the puck.
        /// A computer skater of that team who picks it up is handed to that human.
        /// </summary>
        public int lastHomeControllerIndex = 0;
        public int lastAwayControllerIndex = 0;

        /// <summary>
        /// Seconds since the puck was last let go. Until coolDownTime has passed, the skater who
        /// let it go can't take it back, and it slides through him.
        /// </summary>
        public float coolDownTimer = 0f;
        public float coolDownTime = 0.3f;
        /// <summary>
        /// False while the puck is on a stick.
        /// </summary>
        public bool Collidable = true;
        public bool doDraw = true;

        /// <summary>
        /// A loose puck that lies still for idleTime seconds is idle; the overlay points it out.
        /// </summary>
        public float idleTimer = 0f;
        public float idleTime = 4f;
        public bool isIdle = false;

        public Puck(Vector2 location, Texture2D texture, Rectangle frame, Vector2 velocity, BodyType type)
        {
            this.texture = texture;
            this.frame = frame;
            worldLocation = location;

            shadow = new Sprite(location, texture, new Rectangle(50, 0, 25, 25), Vector2.Zero);
            shadow.tintColor = Color.White * 0.35f;

            // Radius 5 pixels; at density .32 it weighs about a sixth of a skater, so a shot's
            // impulse of 1.2 to 2.3 sends it at 750 to 1400 pixels a second.
            body = BodyFactory.CreateCircle(Game1.world, 0.2f, 0.32f, this);
            body.BodyType = type;
            body.Position = ConvertUnits.ToSimUnits(location);
            body.LinearVelocity = ConvertUnits.ToSimUnits(velocity);
            body.SleepingAllowed = false;
            body.LinearDamping = SpecialOptions.puckFriction / 100f;
            body.Restitution = SpecialOptions.puckBounciness / 100f;
            body.OnCollision += body_OnCollision;
        }

        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;
            coolDownTimer += elapsed;

            if (state == puckState.controlled)
            {
                HockeyMan holder = GameManager.hockeyPlayerList[indexOfController];
                if (holder.hasPuck)
                {
                    // On the stick: in front of the skater's feet, on the side he faces.
                    Vector2 stick = new Vector2(0, 10);
                    if (holder.direction == HockeyMan.CharacterDirection.right)
                        stick = new Vector2(12, 4);
                    else if (holder.direction == HockeyMan.CharacterDirection.left)
                        stick = new Vector2(-12, 4);
                    else if (holder.direction == HockeyMan.CharacterDirection.up)
                        stick = new Vector2(0, -6);
                    body.Position = holder.body.Position + ConvertUnits.ToSimUnits(stick);
                    body.LinearVelocity = holder.body.LinearVelocity;
                }
                else
                {
                    // The holder lost it without letting it go (a reset): it is loose again.
                    state = puckState.loose;
                    Collidable = true;
                    body.CollidesWith = Category.All;
                    coolDownTimer = 0;
                }
            }

            worldLocation = ConvertUnits.ToDisplayUnits(body.Position);
            shadow.worldLocation = worldLocation - shadow.RelativeCenter;

            if (state == puckState.loose && body.LinearVelocity.Length() < 0.5f)
            {
                idleTimer += elapsed;
                if (idleTimer >= idleTime)
                    isIdle = true;
            }
            else
            {
                idleTimer = 0;
                isIdle = false;
            }

            // Scoring: the puck's centre inside a goal mouth. Home shoots at the right goal in
            // periods 1 and 3, at the left one in 2 and 4.
            if (state == puckState.loose && GameManager.currentGameState == GameManager.gameState.playingNormal)
            {
                Rectangle puckRect = new Rectangle((int)worldLocation.X - 1, (int)worldLocation.Y - 1, 2, 2);
                bool homeShootsRight = GameManager.period == 1 || GameManager.period == 3;
                if (puckRect.Intersects(Rink.rightGoal))
                    GameManager.triggerGoalSequence(homeShootsRight);
                else if (puckRect.Intersects(Rink.leftGoal))
                    GameManager.triggerGoalSequence(!homeShootsRight);
            }

            // In the few pixels between zones the puck keeps its last zone.
            Zone now = zoneAt(new Point((int)worldLocation.X, (int)worldLocation.Y));
            if (now != Zone.None)
                zone = now;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!doDraw)
                return;

            shadow.Draw(spriteBatch);
            spriteBatch.Draw(texture, Camera.Transform(worldLocation), frame, Color.White, 0f,
                new Vector2(frame.Width / 2, frame.Height / 2), 4f, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Sets isOffSides: true when a team holds the puck in its own half of the rink (home
        /// defends the left half in periods 1 and 3). The AI then spreads up the ice instead of
        /// crowding the puck's zone.
        /// </summary>
        public void isPuckOffSides()
        {
            isOffSides = false;
            if (state != puckState.controlled)
                return;

            bool inLeftHalf = ConvertUnits.ToDisplayUnits(body.Position.X) < 1120;
            bool homeDefendsLeft = GameManager.period == 1 || GameManager.period == 3;
            if (possession == Possession.home)
                isOffSides = inLeftHalf == homeDefendsLeft;
            else if (possession == Possession.away)
                isOffSides = inLeftHalf != homeDefendsLeft;
        }

        /// <summary>
        /// A loose puck touching a skater who may take it becomes his. It passes through the bar
        /// across each goal mouth, and through the skater who just let it go.
        /// </summary>
        private bool body_OnCollision(Fixture fixtureA, Fixture fixtureB, Contact contact)
        {
            DataObject part = fixtureB.UserData as DataObject;
            if (part != null)
                return part.type != DataObject.ObjectType.goalGuard;

            HockeyMan man = fixtureB.UserData as HockeyMan;
            if (man == null || state != puckState.loose)
                return true;

            if (man.playerIndex == indexOfController && coolDownTimer < coolDownTime)
                return false;

            bool inPlay = GameManager.currentGameState == GameManager.gameState.playingNormal
                || GameManager.currentGameState == GameManager.gameState.tutorialMode;

            if (man is Goalie)
            {
                if (GameManager.currentGameState == GameManager.gameState.playingNormal)
                    StatsManager.addGoalieSave(man.team == HockeyMan.Team.home ? StatsManager.Team.Home : StatsManager.Team.Away);
                return true;
            }

            if (!inPlay || !man.canGetPuck || man.team == HockeyMan.Team.referee
                || (man.state != HockeyMan.CharacterState.skating && man.state != HockeyMan.CharacterState.checking))
                return true;

            state = puckState.controlled;
            indexOfController = man.playerIndex;
            man.hasPuck = true;
            Collidable = false;
            body.CollidesWith = PhysicsManager.barriersOnly;

            if (man.team == HockeyMan.Team.home)
                possession = Possession.home;
            else
                possession = Possession.away;

            if (man.isControlled)
            {
                Player human = GameManager.getPlayerByIndexBeingControlled(man.playerIndex);
                if (human != null)
                {
                    if (man.team == HockeyMan.Team.home)
                        lastHomeControllerIndex = human.id;
                    else
                        lastAwayControllerIndex = human.id;
                }
            }

            isPuckOffSides();
            return false;
        }

        private static Zone zoneAt(Point p)
        {
            if (Rink.CenterUpperLeft.Contains(p)) return Zone.CenterUpperLeft;
            if (Rink.CenterUpperRight.Contains(p)) return Zone.CenterUpperRight;
            if (Rink.CenterLowerLeft.Contains(p)) return Zone.CenterLowerLeft;
            if (Rink.CenterLowerRight.Contains(p)) return Zone.CenterLowerRight;
            if (Rink.HomeUpper.Contains(p)) return Zone.HomeUpper;
            if (Rink.HomeScoring.Contains(p)) return Zone.HomeScoring;
            if (Rink.HomeLower.Contains(p)) return Zone.HomeLower;
            if (Rink.AwayUpper.Contains(p)) return Zone.AwayUpper;
            if (Rink.AwayScoring.Contains(p)) return Zone.AwayScoring;
            if (Rink.AwayLower.Contains(p)) return Zone.AwayLower;
            if (Rink.BehindHomeUpper.Contains(p)) return Zone.BehindHomeUpper;
            if (Rink.BehindHomeLower.Contains(p)) return Zone.BehindHomeLower;
            if (Rink.BehindAwayUpper.Contains(p)) return Zone.BehindAwayUpper;
            if (Rink.BehindAwayLower.Contains(p)) return Zone.BehindAwayLower;
            return Zone.None;
        }
    }
}
