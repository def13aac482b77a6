/*
 * Extends the hockey player with the enums that classify its facing, body type, state, input
 * device, difficulty, puck ownership and team, and adds helpers used by the AI and by riot mode.
 * Two helpers change the shared waypoint list: one replaces it with a single detour when a path
 * crosses a goal line, and the riot helper appends a random destination. The shot scanner reads
 * the period, the player list and each opponent's line-of-sight segment, and may then switch the
 * player into a charging shot with a random charge goal. The other helpers derive the tint, the
 * trail offset and angles from the physics body, swap in rioter art, and move a puck that has
 * dropped inside a goal. Body positions are in Farseer simulation units and are converted to
 * display units before they are compared with rink coordinates.
 */
namespace BloodHockey
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    using FarseerPhysics;
    using FarseerPhysics.Collision;
    using FarseerPhysics.Controllers;
    using FarseerPhysics.Dynamics;
    using FarseerPhysics.Dynamics.Contacts;
    using FarseerPhysics.Dynamics.Joints;
    using FarseerPhysics.Factories;
    using FarseerPhysics.Collision.Shapes;
    using FarseerPhysics.Common;
    using FarseerPhysics.DebugView;


    public partial class HockeyMan
    {
        // Enums get placed at beginning
        public enum CharacterDirection
        {
            up = 0,
            down,
            left,
            right,
        }
        /// <summary>
        /// Goalie and referee are sizes as well as roles; the shot scanner uses these two values to
        /// leave goalies and referees out of its blocking check.
        /// </summary>
        public enum CharacterSize
        {
            Normal = 0,
            Skinny,
            Fat,
            Goalie,
            referee,
        }
        public enum CharacterState
        {
            skating = 0,
            shooting,
            checking,
            fallen,
            punching,
            celebrating,
            angry,
            faceoff,
            stunned,
            refSignaling,
            injured,
            fightLoss,
            fightWin,
            RiotAngry,
            licking,
        }
        /// <summary>
        /// The mouse, four gamepads and the keyboard, numbered 0 to 5 in that order.
        /// </summary>
        public enum ControllerState
        {
            mouse = 0,
            gp1,
            gp2,
            gp3,
            gp4,
            keyboard,
        }
        public enum Difficulty
        {
            easy = 0,
            medium,
            hard,
        }
        /// <summary>
        /// The puck's owner as the AI sees it: nobody, the other team, a teammate, or this player.
        /// </summary>
        public enum PuckState_AI
        {
            loose = 0,
            enemy,
            ally,
            me,
        }
        /// <summary>
        /// Referee is a team of its own, so a check that the teams differ also matches the referee.
        /// </summary>
        public enum Team
        {
            away = 0,
            home,
            referee
        }


        /// <summary>
        /// Tests whether the straight path from the body to the destination crosses one of the
        /// goal's two lines: the vertical line is checked first, then the horizontal line. On a
        /// crossing, the whole waypoint list is replaced with one of two preset detour points and
        /// aggro is cancelled. When neither line is crossed, nothing changes and any existing
        /// waypoints stay.
        /// </summary>
        public void SanitizeWayPoint(Vector2 destination)
        {
            // sanity check waypoints
            Vector2 vOut = new Vector2(0, 0);
            // Next(1, 3) excludes its upper bound, so this is 1 or 2, and each of the two detour
            // points is picked about half the time.
            int goalAlternator = rand.Next(1, 3);
            // Bodies at display x of 1120 or less are tested against the home goal lines; all
            // others are tested against the away goal lines.
            if(FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position.X) <= 1120f) // home team
            {
                // vertical shot?
                if (PhysicsManager.Intersects(FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position), destination, GameManager.HomeGoalVLineStart, GameManager.HomeGoalVLineEnd, out vOut))
                {
                    if (goalAlternator == 1)
                    {
                        // Clearing before adding leaves the detour as the only waypoint, so the
                        // player heads straight there instead of finishing the blocked route.
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.HomeGoalVAlertnate1, false, WayPoint.Target.none));
                        // Resetting the timer and turning aggro mode off stops the player from
                        // chasing a target straight back through the goal.
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                    else
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.HomeGoalVAlertnate2, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                }// horizontal shot?
                else if (PhysicsManager.Intersects(FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position), destination, GameManager.HomeGoalHLineStart, GameManager.HomeGoalHLineEnd, out vOut))
                {
                    if (goalAlternator == 1)
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.HomeGoalHAlertnate1, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                    else
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.HomeGoalHAlertnate2, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                }
            }
            else // away team
            {
                // vertical shot?
                if (PhysicsManager.Intersects(FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position), destination, GameManager.AwayGoalVLineStart, GameManager.AwayGoalVLineEnd, out vOut))
                {
                    if (goalAlternator == 1)
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.AwayGoalVAlertnate1, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                    else
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.AwayGoalVAlertnate2, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                }// horizontal shot?
                else if (PhysicsManager.Intersects(FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position), destination, GameManager.AwayGoalHLineStart, GameManager.AwayGoalHLineEnd, out vOut))
                {
                    if (goalAlternator == 1)
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.AwayGoalHAlertnate1, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                    else
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(GameManager.AwayGoalHAlertnate2, false, WayPoint.Target.none));
                        aggroTimer = 0f;
                        aggroMode = false;
                    }
                }
            }
        }

        // ai functions
        public void scanForShot()
        {
            // Starts out true, and each failed test can only set it to false.
            bool clearShot = true;
            Vector2 vResult = FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position);
            Vector2 vOut = new Vector2(0,0);
            float distance = shootingDistance;

            // reset timer
            AIshootingTimer = 0;

            // get shooting position
            if (team == Team.away)
            {
                // The team attacks a different goal in periods 1 and 3 than in the other periods,
                // so each team's target swaps between those periods.
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    // The aim point is the goal centre shifted by a random whole number from
                    // -HalfTheGoalsHeight to +HalfTheGoalsHeight; the +1 is needed because the
                    // upper bound of Next is exclusive.
                    AITarget = new Vector2(GameManager.GoalCenterSpotHome.X, GameManager.GoalCenterSpotHome.Y + rand.Next(-GameManager.HalfTheGoalsHeight, GameManager.HalfTheGoalsHeight + 1));
                    // Distance is measured to the goal centre, not to the randomized aim point.
                    distance = Vector2.Distance(vResult, GameManager.GoalCenterSpotHome);
                }
                else
                {
                    AITarget = new Vector2(GameManager.GoalCenterSpotAway.X, GameManager.GoalCenterSpotAway.Y + rand.Next((int)-GameManager.HalfTheGoalsHeight, (int)GameManager.HalfTheGoalsHeight + 1));
                    distance = Vector2.Distance(vResult, GameManager.GoalCenterSpotAway);
                }
            }
            else
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    AITarget = new Vector2(GameManager.GoalCenterSpotAway.X, GameManager.GoalCenterSpotAway.Y + rand.Next((int)-GameManager.HalfTheGoalsHeight, (int)GameManager.HalfTheGoalsHeight + 1));
                    distance = Vector2.Distance(vResult, GameManager.GoalCenterSpotAway);
                }
                else
                {
                    AITarget = new Vector2(GameManager.GoalCenterSpotHome.X, GameManager.GoalCenterSpotHome.Y + rand.Next((int)-GameManager.HalfTheGoalsHeight, (int)GameManager.HalfTheGoalsHeight + 1));
                    distance = Vector2.Distance(vResult, GameManager.GoalCenterSpotHome);
                }
            }

            // check for opp players in line of fire
            if (distance < shootingDistance)
            {
                // Only opponents who are not goalies or referees can block. The first
                // line-of-sight segment that the shot line crosses ends the scan. The index
                // comparison also leaves the player itself out.
                foreach (HockeyMan player in GameManager.hockeyPlayerList)
                {
                    if ((player.team != team) && (player.playerIndex != playerIndex) && (player.playerSize != HockeyMan.CharacterSize.Goalie) && (player.playerSize != HockeyMan.CharacterSize.referee))
                    {
                        if (PhysicsManager.Intersects(vResult, AITarget, player.LOSVectorTop, player.LOSVectorBottom, out vOut))
                        {
                            clearShot = false;
                            break;
                        }
                    }
                }
            }
            else
                clearShot = false;

            // check for direction of shot, can the AI take this shot?
            if (team == Team.away)
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    // Below x 228 this team in these periods is too far toward the goal it attacks
                    // to take the shot.
                    if (vResult.X < 228) // (327 - 129)/2 + 129
                        clearShot = false;
                }
                else
                {
                    // Above x 2024 the same rule applies at the opposite end of the rink.
                    if (vResult.X > 2024)
                        clearShot = false;
                }
            }
            else
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    if (vResult.X > 2024)
                        clearShot = false;
                }
                else
                {
                    if (vResult.X < 228) // (327 - 129)/2 + 129
                        clearShot = false;
                }
            }

            // attempt to shoot
            if (clearShot)
            {
                // Weight is the closeness to the goal as a percentage: 0 at shootingDistance and
                // 100 at the goal centre. For example, with shootingDistance 400 and distance 100,
                // the weight is 75.
                float weight = (shootingDistance - distance)/shootingDistance;
                weight *= 100;
                // The roll is 1 to 100, lowered by baseShotChance and AIOneTimerRate, so higher
                // values of either make outcome <= weight more likely. With both at 10 and a
                // weight of 75, any roll up to 95 shoots.
                int outcome = rand.Next(1, 101) - baseShotChance - (int)AIOneTimerRate;

                if (outcome <= weight)
                {
                    // Facing is forced toward the attacked goal so the sprite and the shot match
                    // the target; it does not follow the current movement.
                    state = CharacterState.shooting;
                    isCharging = true;

                    if (team == Team.away)
                    {
                        if (GameManager.period == 1 || GameManager.period == 3)
                        {
                            effect = SpriteEffects.None;
                            direction = CharacterDirection.left;
                        }
                        else
                        {
                            effect = SpriteEffects.FlipHorizontally;
                            direction = CharacterDirection.right;
                        }
                    }
                    else
                    {
                        if (GameManager.period == 1 || GameManager.period == 3)
                        {
                            effect = SpriteEffects.FlipHorizontally;
                            direction = CharacterDirection.right;
                        }
                        else
                        {
                            effect = SpriteEffects.None;
                            direction = CharacterDirection.left;
                        }
                    }

                    // AIOneTimerRate is subtracted here as well, which moves the roll into the
                    // lower bands and so gives shorter charge goals. The stated percentages hold
                    // only when the rate is 0.
                    int chargeAlternator = rand.Next(1, 101);
                    chargeAlternator -= (int)AIOneTimerRate;

                    // Charge Goal Rates
                    if (chargeAlternator <= 50)     // 50%
                    {
                        // Next(0, 20) / 100 gives 0.00 to 0.19. Each later band covers the next
                        // 0.20 step, so the bands do not overlap and the highest value is 0.99.
                        AIChargeGoal = (float)rand.Next(0, 20) / 100f;
                    }
                    else if (chargeAlternator <= 75) // 25%
                    {
                        AIChargeGoal = (float)rand.Next(20, 40) / 100f;
                    }
                    else if (chargeAlternator <= 87)    // 12%
                    {
                        AIChargeGoal = (float)rand.Next(40, 60) / 100f;
                    }
                    else if (chargeAlternator <= 95)    // 8%
                    {
                        AIChargeGoal = (float)rand.Next(60, 80) / 100f;
                    }
                    else    // 5%
                    {
                        AIChargeGoal = (float)rand.Next(80, 100) / 100f;
                    }
                }
            }

            return;
        }

        // Other helper functions
        public void setFade()
        {
            // get percent up to top
            float yPos = FarseerPhysics.ConvertUnits.ToDisplayUnits(body.Position.Y);
            float percentVisble = 0f;

            if (yPos >= 0)
            {
                percentVisble = 1;
            }
            else if (yPos > -100f)
            {
                // For yPos between -100 and 0 this works out to 1 + yPos / 100. For example, yPos
                // -25 gives 0.75.
                percentVisble = 1 - (yPos) / (-100f);
            }

            // Sets all three channels to the same value, so the result is a grey level from black
            // to white used as a multiplying tint.
            tintColor = new Color(0f + percentVisble, 0f + percentVisble, 0f + percentVisble);
        }
        /// <summary>
        /// Stores an offset that points opposite to the motion, at 5% of the display-unit velocity.
        /// For example, a velocity of (200, 0) pixels gives a trail of (-10, 0), and a body at rest
        /// gives zero.
        /// </summary>
        public void calculateTrailVector()
        {
            // get distances needed to calc
            Vector2 vOut = new Vector2(0f, 0f);
            vOut = -FarseerPhysics.ConvertUnits.ToDisplayUnits(body.LinearVelocity);

            if (vOut != Vector2.Zero)
                vOut *= .05f;

            trailVector = vOut;
            return;
        }
        /// <summary>
        /// Takes an angle in radians and returns the unit vector for it. For example, 0 gives (1,
        /// 0) and pi/2 gives about (0, 1).
        /// </summary>
        public Vector2 AngleToVector(float angle)
        {
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }
        /// <summary>
        /// The inverse of AngleToVector: returns radians in the range -pi to pi, measured from the
        /// positive x axis. The vector's length does not matter.
        /// </summary>
        public float VectorToAngle(Vector2 vector)
        {
            return (float)Math.Atan2(vector.Y, vector.X);
        }
        /// <summary>
        /// Turns the player into a rioter. It sets riot mode, picks one of six spectator sheets by
        /// index, and rebuilds the fighting and riot animations as 25x25 cells of that sheet. An
        /// index outside 0 to 5 leaves the current texture unchanged, but the animations are still
        /// replaced.
        /// </summary>
        public void changeToRioter(int texture)
        {
            riotMode = true;

            // character appearence
            switch (texture)
            {
                case 0:
                    Texture = Game1.FinnishSpectator;
                    break;
                case 1:
                    Texture = Game1.FinnishSpectator2;
                    break;
                case 2:
                    Texture = Game1.FinnishSpectatorSkinny;
                    break;
                case 3:
                    Texture = Game1.FinnishSpectatorSkinny2;
                    break;
                case 4:
                    Texture = Game1.FinnishSpectatorFat;
                    break;
                case 5:
                    Texture = Game1.FinnishSpectatorFat2;
                    break;
            }

            // skating animations
            AnimationSkatingFightingSide.Clear();
            AnimationSkatingFightingSide.Add(new Rectangle(50, 0, 25, 25));
            AnimationSkatingFightingSide.Add(new Rectangle(75, 0, 25, 25));
            AnimationSkatingFightingSide.Add(new Rectangle(50, 0, 25, 25));
            AnimationSkatingFightingUp.Clear();
            AnimationSkatingFightingUp.Add(new Rectangle(25, 50, 25, 25));
            AnimationSkatingFightingUp.Add(new Rectangle(0, 50, 25, 25));
            AnimationSkatingFightingDown.Clear();
            AnimationSkatingFightingDown.Add(new Rectangle(25, 25, 25, 25));
            AnimationSkatingFightingDown.Add(new Rectangle(0, 25, 25, 25));

            // punch
            AnimationPunch.Clear();
            AnimationPunch.Add(new Rectangle(75, 25, 25, 25));

            // Idle Fighting
            AnimationIdleFighting.Clear();
            AnimationIdleFighting.Add(new Rectangle(100, 0, 25, 25));
            AnimationIdleFighting.Add(new Rectangle(75, 0, 25, 25));

            // Stunned
            AnimationStunnedFighting.Clear();
            AnimationStunnedFighting.Add(new Rectangle(125, 50, 25, 25));
            AnimationStunnedFighting.Add(new Rectangle(125, 25, 25, 25));
            AnimationStunnedFighting.Add(new Rectangle(100, 25, 25, 25));
            
            // Fallen Animation
            AnimationFallenFighting.Clear();
            AnimationFallenFighting.Add(new Rectangle(125, 50, 25, 25));
            AnimationFallenFighting.Add(new Rectangle(125, 25, 25, 25));
            AnimationFallenFighting.Add(new Rectangle(125, 0, 25, 25));

            // Skid Animation
            AnimationSkiddingFighting.Clear();
            AnimationSkiddingFighting.Add(new Rectangle(100, 0, 25, 25));
            AnimationSkiddingFighting.Add(new Rectangle(50, 25, 25, 25));
            AnimationSkiddingFighting.Add(new Rectangle(50, 50, 25, 25));

            // Riot Angry
            AnimationRiotAngry.Clear();
            AnimationRiotAngry.Add(new Rectangle(0, 75, 25, 25));
            AnimationRiotAngry.Add(new Rectangle(25, 75, 25, 25));
            // The int roll is cast to float before dividing, so this is 0.00 to 1.00. It gives
            // each rioter a different starting point in its frame cycle and angry cycle, so
            // rioters do not animate in step.
            RiotAngryFrameTimer = (float)rand.Next(0, 101) / 100 * .18f;
            RiotAngryTimer = (float)rand.Next(0, 101) / 100 * RiotAngryTime;
        }
        /// <summary>
        /// Moves the first puck out if it lies inside either goal's check rectangle: it goes to one
        /// of two fixed spots at x 120 or x 2124, chosen by whether it is also inside that goal's
        /// first sub-rectangle. A puck outside both rectangles is left where it is. The list must
        /// hold at least one puck.
        /// </summary>
        public void sanitizePuckDropLocation()
        {
            Vector2 vOut = FarseerPhysics.ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position);
            // Display coordinates are truncated to ints because Rectangle.Contains takes a Point.
            Point pGoalEval = new Point((int)vOut.X, (int)vOut.Y);

            // is drop in goal?
            if (Rink.leftGoalSanityCheck.Contains(pGoalEval))
            {
                if (Rink.leftGoalSanityCheckSub1.Contains(pGoalEval))
                {
                    PhysicsManager.puckList[0].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(new Vector2(120, 372));
                }
                else
                {
                    PhysicsManager.puckList[0].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(new Vector2(120, 544));
                }
            }
            else if (Rink.rightGoalSanityCheck.Contains(pGoalEval))
            {
                if (Rink.rightGoalSanityCheckSub1.Contains(pGoalEval))
                {
                    PhysicsManager.puckList[0].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(new Vector2(2124, 372));
                }
                else
                {
                    PhysicsManager.puckList[0].body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(new Vector2(2124, 544));
                }
            }
        }
        /// <summary>
        /// Appends one random destination and keeps any queued waypoints. Scared rioters pick from
        /// x 256 to 2063 and y 48 to 863, since Next excludes its upper bound. Other rioters pick
        /// from the smaller area of x 880 to 1359 and y 32 to 279.
        /// </summary>
        public void getRiotWayPoint()
        {
            if (riotScared)
            {
                wayPoints.Add(new WayPoint(new Vector2(rand.Next(256, 2064), rand.Next(48, 864)), false, WayPoint.Target.none));
            }
            else
                wayPoints.Add(new WayPoint(new Vector2(rand.Next(880, 1360), rand.Next(32, 280)), false, WayPoint.Target.none));
        }
    }
}
