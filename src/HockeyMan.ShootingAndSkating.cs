/*
 * Handles how a hockey player lets go of the puck, skates toward waypoints, and makes AI-driven
 * checks, punches and face-off swipes. Shots and passes share one path. The aim is built into the
 * aimingVector field from the mouse, from passPuck's teammate search, or from a goal point picked
 * by team and period. The single puck at PhysicsManager.puckList[0] is then freed and given an
 * impulse along that vector, and the field is cleared for the next release. moveToWayPoint pushes
 * the body toward a waypoint, sets the sprite facing, and removes the head of wayPoints on
 * arrival. The AI helpers are gated by timers and percentage rolls, so repeated per-frame calls
 * act only now and then.
 */
using System;
using Microsoft.Xna.Framework;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;

namespace BloodHockey
{
    public partial class HockeyMan
    {

        /// <summary>
        /// Releases and launches the puck, building the aim in a way that depends on the control
        /// method. Only puckList[0] is touched, so that puck must exist when this is called.
        /// </summary>
        public void shootPuck(Player.controlMethod method)
        {
            // Possession is dropped and the puck is marked loose before any push is applied, so
            // the rest of this method acts on a free puck.
            hasPuck = false;
            PhysicsManager.puckList[0].state = Puck.puckState.loose;
            // Placing the puck on the shooter's centre makes it start from the same point every
            // aim below is measured from: the mouse offset, the goal offset, or the teammate
            // offset.
            PhysicsManager.puckList[0].body.Position = body.Position; //weird teleport stuff but it's an easy way to correct the puck not being kicked
            // Category.All makes the loose puck collide with every body category again.
            PhysicsManager.puckList[0].body.CollidesWith = Category.All;
            PhysicsManager.puckList[0].coolDownTimer = 0;
            // Stops the charge sound instance as the shot fires.
            chargeInstance.Stop();

            //sounds
            Game1.shoot.Play(0.8f * MenuManager.sfxVolume, 0f, 0f);
            // The shoot sound is played twice, once at normal pitch and once pitched down by 0.6,
            // layering the two; both are scaled by the menu's sfx volume.
            Game1.shoot.Play(0.8f * MenuManager.sfxVolume, -0.6f, 0f);

            Matrix rotation;

            int skew;

            //first the accuracy error applies
            skew = rand.Next((int)(-accuracy * shotCharge), (int)((accuracy + 1) * (shotCharge)));
            // The skew is a whole number of degrees drawn by rand.Next between
            // (int)(-accuracy*shotCharge) inclusive and (int)((accuracy+1)*shotCharge) exclusive,
            // so the spread widens with charge. Example: accuracy 10 and shotCharge 0.5 give
            // Next(-5, 5), a skew of -5 to 4 degrees. With shotCharge 0 both bounds are 0 and Next
            // returns 0, so an uncharged release is not skewed. The rotation is about Z because
            // aiming happens in the 2D plane.
            rotation = Matrix.CreateRotationZ(MathHelper.ToRadians(skew));

            // Every case ends with the same impulse, aim × (1.2 + 1.1 × clamp(shotCharge +
            // chargeMomentun, 0, 1)), so its size runs from 1.2 to 2.3 times the unit aim.
            // Example: shotCharge 0.4 plus chargeMomentun 0.1 gives 1.2 + 0.55 = 1.75.
            switch (method)
            {
                case Player.controlMethod.mouse:
                    //if the aiming vector hasn't been set by the thumbsticks then use the mouse
                    if (aimingVector == Vector2.Zero)
                    {
                        // The mouse aim runs from the player's on-screen point (body position in
                        // display units, passed through the camera transform) to the cursor, so
                        // both ends are in screen space. Only this mouse-derived aim receives the
                        // accuracy rotation. An aim already set elsewhere is used unrotated.
                        aimingVector = new Vector2(Controller.mouse.X, Controller.mouse.Y) - Camera.Transform(ConvertUnits.ToDisplayUnits(body.Position));
                        aimingVector = Vector2.Transform(aimingVector, rotation);
                    }

                    //then normalize it
                    if (aimingVector != Vector2.Zero)
                        aimingVector.Normalize();

                    // If the aim is still zero here, the impulse is zero and the puck stays where
                    // it was placed on the shooter.
                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));

                    //statistic keeping
                    if (team == Team.home)
                        StatsManager.addShot(StatsManager.Team.Home);
                    else
                        StatsManager.addShot(StatsManager.Team.Away);

                    break;

                // Keyboard input either passes to a teammate or shoots at the opposing goal. If
                // neither isPass nor isShot is set, aimingVector keeps whatever value it already
                // held, and that value drives the impulse.
                case Player.controlMethod.keyboard:
                    //statistic keeping
                    if (isPass)
                    {
                        if (team == Team.home)
                            StatsManager.addPass(StatsManager.Team.Home);
                        else
                            StatsManager.addPass(StatsManager.Team.Away);

                        // passPuck only writes aimingVector; the puck is launched by the impulse
                        // at the end of this case.
                        passPuck();
                    }
                    else if (isShot)
                    {
                        if (team == Team.home)
                            StatsManager.addShot(StatsManager.Team.Home);
                        else
                            StatsManager.addShot(StatsManager.Team.Away);

                        // A zero aimDisplacement means no offset is pending, so a random vertical
                        // offset from -100 to 99 display units is drawn. It is cleared after use,
                        // so each shot draws anew unless a nonzero offset was set beforehand, and
                        // a preset offset is consumed once.
                        if (aimDisplacement == 0)
                        {
                            aimDisplacement = rand.Next(-100, 100);
                        }

                        // The target goal flips by period. In periods 1 and 3 the home team aims
                        // at the away goal centre, and in other periods at the home goal centre;
                        // the away team mirrors this. faceOffSwipe uses the same period split for
                        // the puck direction.
                        if (team == Team.home)
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                        }
                        else
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                        }

                        // The target and the converted body position are both in display units, so
                        // the aim is the straight line from the player to the offset goal point.
                        aimingVector = shotTarget - ConvertUnits.ToDisplayUnits(body.Position);
                        //reset for next shot.
                        aimDisplacement = 0;
                        // Normalizing a zero vector would divide by zero and give NaN components,
                        // so it is skipped when the player sits exactly on the target.
                        if (aimingVector != Vector2.Zero)
                        {
                            aimingVector.Normalize();
                        }

                        // Facing follows the sign of the shot's X. Right uses the horizontally
                        // flipped sprite and left the unflipped one; a purely vertical shot with X
                        // == 0 leaves the facing as it was.
                        if (aimingVector.X > 0)
                        {
                            direction = CharacterDirection.right;
                            effect = SpriteEffects.FlipHorizontally;
                        }
                        else if (aimingVector.X < 0)
                        {
                            direction = CharacterDirection.left;
                            effect = SpriteEffects.None;
                        }
                    }
                    if (isPass)
                    {
                        // For passes, a charge at or below passChargeDeadzone is zeroed, so a
                        // light tap gets the base impulse of 1.2 rather than a slightly boosted
                        // one.
                        if (shotCharge <= passChargeDeadzone)
                            shotCharge = 0;
                    }
                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));
                    
                    break;


                // The first gamepad follows the keyboard flow: pass via passPuck, or shoot at the
                // period's goal with a random vertical offset, then the pass deadzone and the
                // impulse.
                case Player.controlMethod.gp1:

                    //statistic keeping
                    if (isPass)
                    {
                        passPuck();
                        if (team == Team.home)
                            StatsManager.addPass(StatsManager.Team.Home);
                        else
                            StatsManager.addPass(StatsManager.Team.Away);
                    }
                    else if (isShot)
                    {
                        if (team == Team.home)
                            StatsManager.addShot(StatsManager.Team.Home);
                        else
                            StatsManager.addShot(StatsManager.Team.Away);

                        if (aimDisplacement == 0)
                        {
                            aimDisplacement = rand.Next(-100, 100);
                        }

                        if (team == Team.home)
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                        }
                        else
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                        }

                        aimingVector = shotTarget - ConvertUnits.ToDisplayUnits(body.Position);
                        //reset for next shot.
                        aimDisplacement = 0;
                        if (aimingVector != Vector2.Zero)
                        {
                            aimingVector.Normalize();
                        }

                        if (aimingVector.X > 0)
                        {
                            direction = CharacterDirection.right;
                            effect = SpriteEffects.FlipHorizontally;
                        }
                        else if (aimingVector.X < 0)
                        {
                            direction = CharacterDirection.left;
                            effect = SpriteEffects.None;
                        }
                    }

                    if (isPass)
                    {
                        if (shotCharge <= passChargeDeadzone)
                            shotCharge = 0;
                    }
                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));
                    break;

                // Same flow as gp1 but without the pass deadzone step, so here a pass uses
                // shotCharge as charged.
                case Player.controlMethod.gp2:
                    //statistic keeping
                    if (isPass)
                    {
                        passPuck();
                        if (team == Team.home)
                            StatsManager.addPass(StatsManager.Team.Home);
                        else
                            StatsManager.addPass(StatsManager.Team.Away);
                    }
                    else if (isShot)
                    {
                        if (team == Team.home)
                            StatsManager.addShot(StatsManager.Team.Home);
                        else
                            StatsManager.addShot(StatsManager.Team.Away);

                        if (aimDisplacement == 0)
                        {
                            aimDisplacement = rand.Next(-100, 100);
                        }

                        if (team == Team.home)
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                        }
                        else
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                        }

                        aimingVector = shotTarget - ConvertUnits.ToDisplayUnits(body.Position);
                        //reset for next shot.
                        aimDisplacement = 0;
                        if (aimingVector != Vector2.Zero)
                        {
                            aimingVector.Normalize();
                        }

                        if (aimingVector.X > 0)
                        {
                            direction = CharacterDirection.right;
                            effect = SpriteEffects.FlipHorizontally;
                        }
                        else if (aimingVector.X < 0)
                        {
                            direction = CharacterDirection.left;
                            effect = SpriteEffects.None;
                        }
                    }

                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));
                    break;

                // Same flow as gp2: no pass deadzone, so a pass uses shotCharge as charged.
                case Player.controlMethod.gp3:
                    //statistic keeping
                    if (isPass)
                    {
                        passPuck();
                        if (team == Team.home)
                            StatsManager.addPass(StatsManager.Team.Home);
                        else
                            StatsManager.addPass(StatsManager.Team.Away);
                    }
                    else if (isShot)
                    {
                        if (team == Team.home)
                            StatsManager.addShot(StatsManager.Team.Home);
                        else
                            StatsManager.addShot(StatsManager.Team.Away);

                        if (aimDisplacement == 0)
                        {
                            aimDisplacement = rand.Next(-100, 100);
                        }

                        if (team == Team.home)
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                        }
                        else
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                        }

                        aimingVector = shotTarget - ConvertUnits.ToDisplayUnits(body.Position);
                        //reset for next shot.
                        aimDisplacement = 0;
                        if (aimingVector != Vector2.Zero)
                        {
                            aimingVector.Normalize();
                        }

                        if (aimingVector.X > 0)
                        {
                            direction = CharacterDirection.right;
                            effect = SpriteEffects.FlipHorizontally;
                        }
                        else if (aimingVector.X < 0)
                        {
                            direction = CharacterDirection.left;
                            effect = SpriteEffects.None;
                        }
                    }
                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));
                    break;



                // Same flow as gp2: no pass deadzone, so a pass uses shotCharge as charged.
                case Player.controlMethod.gp4:
                    //statistic keeping
                    if (isPass)
                    {
                        passPuck();
                        if (team == Team.home)
                            StatsManager.addPass(StatsManager.Team.Home);
                        else
                            StatsManager.addPass(StatsManager.Team.Away);
                    }
                    else if (isShot)
                    {
                        if (team == Team.home)
                            StatsManager.addShot(StatsManager.Team.Home);
                        else
                            StatsManager.addShot(StatsManager.Team.Away);

                        if (aimDisplacement == 0)
                        {
                            aimDisplacement = rand.Next(-100, 100);
                        }

                        if (team == Team.home)
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                        }
                        else
                        {
                            if (GameManager.period == 1 || GameManager.period == 3)
                            {
                                shotTarget = GameManager.GoalCenterSpotHome + new Vector2(0, aimDisplacement);
                            }
                            else
                            {
                                shotTarget = GameManager.GoalCenterSpotAway + new Vector2(0, aimDisplacement);
                            }
                        }

                        aimingVector = shotTarget - ConvertUnits.ToDisplayUnits(body.Position);
                        //reset for next shot.
                        aimDisplacement = 0;
                        if (aimingVector != Vector2.Zero)
                        {
                            aimingVector.Normalize();
                        }

                        if (aimingVector.X > 0)
                        {
                            direction = CharacterDirection.right;
                            effect = SpriteEffects.FlipHorizontally;
                        }
                        else if (aimingVector.X < 0)
                        {
                            direction = CharacterDirection.left;
                            effect = SpriteEffects.None;
                        }
                    }
                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));

                    break;
            }


            //if no aiming at all, just have them pass back the way they came
            if (aimingVector == Vector2.Zero)
            {
                // The impulse has already been applied above, so this fallback only gives the
                // recoil below a direction, along negative Y.
                aimingVector = -Vector2.UnitY;
            }

            //recoil
            body.ApplyForce(-aimingVector * 10f);
            // The shooter gets a force of 10 opposite the aim as recoil. aimingVector is then
            // cleared, because the mouse branch builds a new aim only when the field is zero; a
            // stale value would otherwise be reused on the next shot.
            aimingVector = Vector2.Zero;
        }


        /// <summary>
        /// AI pass: aims at the nearest eligible teammate, leads them by their velocity, and
        /// releases the puck only if no opponent's line-of-sight segments cross the pass line.
        /// Eligible teammates share the team, are not this player, not a goalie, not fallen or
        /// injured, and lie at least 100 (minimumDist) and under 1000 display units away.
        /// </summary>
        public void passPuckAI()
        {
            Vector2 finalVector = Vector2.Zero;
            Vector2 position = ConvertUnits.ToDisplayUnits(body.Position);
            Vector2 intersection = Vector2.Zero;

            bool passReady = false;
            float dist = 1000f;
            Vector2 playerPosition = Vector2.Zero;

            float minimumDist = 100f;

            foreach (HockeyMan player in GameManager.hockeyPlayerList)
            {
                //this is the section where we find the closest ally
                if (player.team == team && player.playerIndex != playerIndex && player.playerSize != CharacterSize.Goalie && player.state != CharacterState.fallen && player.state != CharacterState.injured)
                {
                    // Distances are measured in display units, the same units as minimumDist and
                    // the starting dist of 1000.
                    float distance = Vector2.Distance(ConvertUnits.ToDisplayUnits(body.Position), ConvertUnits.ToDisplayUnits(player.body.Position));
                    if (distance < dist && distance >= minimumDist)
                    {
                        dist = distance;

                        // The lead time is half a second per 600 display units. A teammate 300
                        // away gets 300/600 × 0.5 = 0.25 s, so the aim points at where they will
                        // be after 0.25 s of their current velocity.
                        float displaceTime = distance / 600f * 0.5f;

                        // finalVector runs from the passer to the led point; playerPosition keeps
                        // the led point itself as the far end of the blocking test below.
                        finalVector = ConvertUnits.ToDisplayUnits(player.body.Position) + ConvertUnits.ToDisplayUnits(player.body.LinearVelocity) * displaceTime - ConvertUnits.ToDisplayUnits(body.Position);
                        passReady = true;

                        playerPosition = ConvertUnits.ToDisplayUnits(player.body.Position) + ConvertUnits.ToDisplayUnits(player.body.LinearVelocity) * displaceTime;
                    }
                }

            }

            //now checks to see if there are any LOS vectors intersecting the vector
            foreach (HockeyMan player in GameManager.hockeyPlayerList)
            {
                // Each opponent other than goalies and referees carries two segments, top–bottom
                // and left–right. If the segment from this player to the led point crosses either
                // one, the pass is called off. The intersection point is not used. When no
                // teammate qualified, playerPosition stays zero and passReady is already false.
                if (player.team != team && player.playerIndex != playerIndex && player.playerSize != CharacterSize.Goalie && player.playerSize != CharacterSize.referee)
                {
                    if (PhysicsManager.Intersects(position, playerPosition, player.LOSVectorTop, player.LOSVectorBottom, out intersection))
                    {
                        passReady = false;
                        break;
                    }
                    else if (PhysicsManager.Intersects(position, playerPosition, player.LOSVectorLeft, player.LOSVectorRight, out intersection))
                    {
                        passReady = false;
                        break;
                    }
                }
            }

            //null check
            if (finalVector != Vector2.Zero)
            {
                finalVector.Normalize();
            }

            // aimingVector is set even when the pass is called off, so the field still holds this
            // direction after the call returns.
            aimingVector = finalVector;

            if (aimingVector != Vector2.Zero)
            {
                //normalize
                aimingVector.Normalize();
            }

            // Only an unblocked pass releases the puck; otherwise the player keeps it and nothing
            // else changes.
            if (passReady)
            {
                hasPuck = false;
                PhysicsManager.puckList[0].state = Puck.puckState.loose;
                PhysicsManager.puckList[0].body.Position = body.Position; //weird teleport stuff but it's an easy way to correct the puck not being kicked
                PhysicsManager.puckList[0].body.CollidesWith = Category.All;
                PhysicsManager.puckList[0].coolDownTimer = 0;

                chargeInstance.Stop();
                Game1.shoot.Play(0.8f * MenuManager.sfxVolume, 0f, 0f);
                Game1.shoot.Play(0.8f * MenuManager.sfxVolume, -0.6f, 0f);

                int skew;

                //first the accuracy error applies
                skew = rand.Next((int)(-accuracy * shotCharge), (int)((accuracy + 1) * (shotCharge)));
                // The skew is computed from shotCharge before shotCharge is reset below, so this
                // order matters. Unlike shootPuck, the rotation is always applied to the AI pass
                // direction.
                Matrix rotation = Matrix.CreateRotationZ(MathHelper.ToRadians(skew));

                if (aimingVector != Vector2.Zero)
                {
                    //then normalize it
                    aimingVector.Normalize();
                    aimingVector = Vector2.Transform(aimingVector, rotation);
                    // The rotated vector stays unit length, so the impulse uses the same 1.2 to
                    // 2.3 scale as human shots.
                    PhysicsManager.puckList[0].body.ApplyLinearImpulse(aimingVector * (1.2f + 1.1f * MathHelper.Clamp(shotCharge + chargeMomentun, 0, 1)));
                }

                // The shooting state also makes moveToWayPoint skip steering and facing changes
                // for this player. Clearing isCharging and shotCharge readies the next charge.
                state = HockeyMan.CharacterState.shooting;

                isCharging = false;
                shotCharge = 0f;

                //statistic keeping
                if (team == Team.home)
                    StatsManager.addPass(StatsManager.Team.Home);
                else
                    StatsManager.addPass(StatsManager.Team.Away);
            }
        }


        /// <summary>
        /// Sets aimingVector toward a teammate for a human pass; it applies no impulse itself, and
        /// shootPuck launches the puck afterward.
        /// </summary>
        public void passPuck()
        {
            Vector2 moveFinal = Vector2.Zero;
            float moveThresh = 1000f;

            float bestScore = 0;
            float displaceTime = 0f;

            Vector2 towardVector = Vector2.Zero;

            //this uses thumbsticks to find the closest player to the one you're controlling, based on the closest angle to your directional input. not perfect for determining pathing though
            if (thumbStick != Vector2.Zero)
            {
                // With the stick held, each eligible teammate scores dot(thumbStick, offset to
                // teammate). The offset is not normalized, so the score grows with both alignment
                // and distance. Starting bestScore at 0 excludes teammates 90 degrees or more away
                // from the stick. Example: with stick (1,0), a teammate at (200,0) scores 200 and
                // one at (300,100) scores 300, so the farther, off-angle one wins.
                foreach (HockeyMan player in GameManager.hockeyPlayerList)
                {
                    if (player.team == this.team && player.playerIndex != this.playerIndex && player.playerSize != CharacterSize.Goalie && player.state != CharacterState.fallen && player.state != CharacterState.injured)
                    {
                        towardVector = ConvertUnits.ToDisplayUnits(player.body.Position) - ConvertUnits.ToDisplayUnits(body.Position);
                        float dot = Vector2.Dot(thumbStick, towardVector);
                        if (dot > bestScore)
                        {
                            float distance = Vector2.Distance(ConvertUnits.ToDisplayUnits(player.body.Position), ConvertUnits.ToDisplayUnits(body.Position));
                            // The range check comes after the score test, so a high-scoring
                            // teammate beyond 600 display units is skipped and does not raise
                            // bestScore.
                            if (distance <= 600)
                            {
                                bestScore = dot;

                                displaceTime = distance / 600f * 0.5f;

                                moveFinal = ConvertUnits.ToDisplayUnits(player.body.Position) + ConvertUnits.ToDisplayUnits(player.body.LinearVelocity) * displaceTime - ConvertUnits.ToDisplayUnits(body.Position);
                            }

                        }
                    }


                }
            }

            //this if is just so if there's something wrong that kicks in later in the game or something it still lets you get the puck somewhat close to your friends
            if (moveFinal == Vector2.Zero)
            {
                // The fallback picks the nearest eligible teammate under 1000 display units,
                // ignoring the stick. It runs when the stick is neutral or no teammate scored. If
                // nobody is in range, moveFinal stays zero.
                foreach (HockeyMan player in GameManager.hockeyPlayerList)
                {
                    if (player.team == this.team && player.playerIndex != this.playerIndex && player.playerSize != CharacterSize.Goalie && player.state != CharacterState.fallen && player.state != CharacterState.injured)
                    {
                        float distance = Vector2.Distance(ConvertUnits.ToDisplayUnits(body.Position), ConvertUnits.ToDisplayUnits(player.body.Position));
                        if (distance < moveThresh)
                        {
                            moveThresh = distance;

                            displaceTime = distance / 600f * 0.5f;

                            moveFinal = ConvertUnits.ToDisplayUnits(player.body.Position) + ConvertUnits.ToDisplayUnits(player.body.LinearVelocity) * displaceTime - ConvertUnits.ToDisplayUnits(body.Position);
                        }
                    }

                }
            }
            
            //checks for looseness of final vector parameter, and then normalizes it
            if (moveFinal != Vector2.Zero)
            {
                //normalize
                moveFinal.Normalize();
            }

            // A zero result leaves aimingVector zero. shootPuck then applies no impulse, and its
            // fallback only sets the recoil direction.
            aimingVector = moveFinal;

            //normalize
            if (aimingVector != Vector2.Zero)
            {
                //normalize
                aimingVector.Normalize();
            }            
        }


        /// <summary>
        /// Each call steers the body one step toward the waypoint. It works out a display-space
        /// target, faces the sprite toward it, pushes the body or brakes, and marks skids on sharp
        /// turns.
        /// </summary>
        public virtual void moveToWayPoint(WayPoint wayPoint)
        {
            Vector2 waypoint = Vector2.Zero;
            travelVector = Vector2.Zero;
            float distance = 0;

            // Without a target, the waypoint is a fixed Destination in display units.
            if (wayPoint.target == WayPoint.Target.none)
            {
                waypoint = wayPoint.Destination;
                travelVector = waypoint - ConvertUnits.ToDisplayUnits(body.Position);
                distance = travelVector.Length();
                isAccelerating = false;
            }
            else
            {

                float arbitraryAdjustment = 0f;
                Vector2 velocity = new Vector2(0f, 0f);



                // For a puck target, the aim point sits ahead of the puck along its motion. The
                // lead is 200 × (display speed / 1000), which equals 0.2 × speed. Example: a puck
                // moving 500 display units per second is aimed 100 units ahead.
                if (wayPoint.target == WayPoint.Target.puck)
                {
                    velocity = PhysicsManager.puckList[0].body.LinearVelocity;
                    if (velocity != Vector2.Zero)
                    {
                        velocity.Normalize();
                        velocity *= 200;
                    }

                    arbitraryAdjustment = ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.LinearVelocity.Length()) / 1000f;
                    waypoint = ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position) + velocity * arbitraryAdjustment;
                    travelVector = waypoint - ConvertUnits.ToDisplayUnits(body.Position);
                    distance = travelVector.Length();
                    isAccelerating = false;
                }
                else if (wayPoint.target == WayPoint.Target.player)
                {
                    // For a player target, the lead comes from the velocity of the puck's
                    // controller, looked up with indexOfController in hockeyPlayerList, so that
                    // index must be valid. The lead is 200 × speed / 300, so a controller at 300
                    // display units per second puts the aim 200 ahead. The base point is still the
                    // puck's position.
                    velocity = GameManager.hockeyPlayerList[PhysicsManager.puckList[0].indexOfController].body.LinearVelocity;
                    if (velocity != Vector2.Zero)
                    {
                        velocity.Normalize();
                        velocity *= 200;
                    }

                    arbitraryAdjustment = ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[PhysicsManager.puckList[0].indexOfController].body.LinearVelocity.Length()) / 300f;
                    waypoint = ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position) + velocity * arbitraryAdjustment;
                    travelVector = waypoint - ConvertUnits.ToDisplayUnits(body.Position);
                    distance = travelVector.Length();
                    isAccelerating = false;
                }
            }

            // After this step travelVector is a unit direction, or zero when the player is exactly
            // on the point.
            if (travelVector != Vector2.Zero)
            {
                travelVector = Vector2.Normalize(travelVector);
                isAccelerating = true;
            }

            // Facing buckets use the angle in degrees: -110 to -70 is up, 70 to 110 is down,
            // strictly between -70 and 70 is right with the flipped sprite, and anything else is
            // left. For up and down only direction changes, and the sprite effect keeps its last
            // value.
            if (travelVector != Vector2.Zero && state != CharacterState.shooting && state != CharacterState.fallen && state != CharacterState.injured)
            {
                float angleBetween = VectorToAngle(travelVector);
                angleBetween = MathHelper.ToDegrees(angleBetween);

                if (angleBetween <= -70 && angleBetween >= -110)
                {
                    direction = CharacterDirection.up;
                }
                else if (angleBetween >= 70 && angleBetween <= 110)
                {
                    direction = CharacterDirection.down;
                }
                else if (angleBetween < 70 && angleBetween > -70)
                {
                    direction = CharacterDirection.right;
                    effect = SpriteEffects.FlipHorizontally;
                }
                else
                {
                    direction = CharacterDirection.left;
                    effect = SpriteEffects.None;
                }
            }

            // Movement is skipped entirely while the player is fallen, injured, stunned, shooting
            // or checking.
            if (state != CharacterState.fallen && state != CharacterState.injured && state != CharacterState.stunned && state != CharacterState.shooting && state != CharacterState.checking && state != CharacterState.shooting)
            {
                isSkidding = false;
                // A waypoint without HardStop counts as reached within 20 display units. A
                // hard-stop waypoint must be within 2.
                if (wayPoint.HardStop == false)
                {
                    // On arrival the body is braked with a reverse force of 1.2 × accel.
                    // RemoveAt(0) drops the head of wayPoints, which is the passed waypoint only
                    // when the caller passed that head.
                    if (distance <= 20)
                    {
                        if (wayPoint.HardStop)
                            body.LinearVelocity = Vector2.Zero;
                        else
                            body.ApplyForce(-travelVector * accel * 1.2f);
                        isAccelerating = false;

                        //stupid hack to STOP THEIR MOVEMENT
                        if (GameManager.currentGameState == GameManager.gameState.intermission)
                        {
                            // During intermission, arrival also zeroes horizontal velocity and
                            // keeps only the vertical part.
                            body.LinearVelocity = new Vector2(0, body.LinearVelocity.Y);
                        }

                        wayPoints.RemoveAt(0);
                    }
                    else
                    {
                        // Not yet arrived: the player is set to skating and pushed along the unit
                        // direction with force accel.
                        state = CharacterState.skating;
                        isAccelerating = true;
                        body.ApplyForce(travelVector * accel);

                        if (travelVector != Vector2.Zero)
                        {
                            // Headings use Atan2(x, -y), so 0 degrees points along negative Y and
                            // 90 along positive X. The difference is folded into 0–180. Example:
                            // headings 170 and -170 differ by 340, which folds to 20, so no skid.
                            // Headings 10 and -170 differ by 180, which is a skid. Any turn of 85
                            // degrees or more counts as skidding.
                            float angle1 = MathHelper.ToDegrees((float)(Math.Atan2(body.LinearVelocity.X, -body.LinearVelocity.Y)));
                            float angle2 = MathHelper.ToDegrees((float)(Math.Atan2(travelVector.X, -travelVector.Y)));

                            //helps to avoid wraparound confusion with negative values and shit
                            float rotatedAngle = Math.Abs(angle1 - angle2) % 360;
                            if (rotatedAngle > 180)
                                rotatedAngle = 360 - rotatedAngle;

                            //if top view, it used to be > 90 sharp turning but now is a little higher to allow for 180 turns for power turns
                            if (rotatedAngle >= 85)
                            {
                                isSkidding = true;
                                spawnIceSkids();
                            }
                        }
                    }
                }
                else
                {
                    // Hard stop: on reaching within 2 display units, velocity is set to zero at
                    // once and the head waypoint is removed. The intermission adjustment is not
                    // applied here.
                    if (distance <= 2)
                    {
                        if (wayPoint.HardStop)
                            body.LinearVelocity = Vector2.Zero;
                        else
                            body.ApplyForce(-travelVector * accel * 1.2f);
                        isAccelerating = false;
                        wayPoints.RemoveAt(0);
                    }
                    else
                    {
                        // Not yet arrived: same push and skid test as the non-hard-stop branch.
                        state = CharacterState.skating;
                        isAccelerating = true;
                        body.ApplyForce(travelVector * accel);

                        if (travelVector != Vector2.Zero)
                        {
                            float angle1 = MathHelper.ToDegrees((float)(Math.Atan2(body.LinearVelocity.X, -body.LinearVelocity.Y)));
                            float angle2 = MathHelper.ToDegrees((float)(Math.Atan2(travelVector.X, -travelVector.Y)));

                            //helps to avoid wraparound confusion with negative values and shit
                            float rotatedAngle = Math.Abs(angle1 - angle2) % 360;
                            if (rotatedAngle > 180)
                                rotatedAngle = 360 - rotatedAngle;

                            //if top view, it used to be > 90 sharp turning but now is a little higher to allow for 180 turns for power turns
                            if (rotatedAngle >= 85)
                            {
                                isSkidding = true;
                                spawnIceSkids();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A particle is emitted only once skidTimer has reached skidTime, and the timer is reset,
        /// which throttles the spray. The spray goes opposite travelVector, so that field must
        /// already hold the current steering direction, and it carries the body's velocity in
        /// display units.
        /// </summary>
        public void spawnIceSkids()
        {
            if (skidTimer >= skidTime)
            {
                skidTimer = 0;
                ParticleManager.addIceParticle(ConvertUnits.ToDisplayUnits(body.Position), -travelVector, ConvertUnits.ToDisplayUnits(body.LinearVelocity));
            }
        }

        /// <summary>
        /// Same throttled emit with a caller-given direction. It shares skidTimer with the other
        /// overload, so both draw on one throttle.
        /// </summary>
        public void spawnIceSkids(Vector2 direction)
        {
            if (skidTimer >= skidTime)
            {
                skidTimer = 0;
                ParticleManager.addIceParticle(ConvertUnits.ToDisplayUnits(body.Position), direction, ConvertUnits.ToDisplayUnits(body.LinearVelocity));
            }
        }

        /// <summary>
        /// Runs only in playingNormal while this player is without the puck and not fallen, injured
        /// or stunned. Distance uses unconverted body positions, so checkRange is in physics units.
        /// After the first attemptAICheck resets its timer, later opponents in the same loop fail
        /// the cooldown unless AICheckCoolDown is zero or less.
        /// </summary>
        public void scanForCheck()
        {
            if (!hasPuck &&
                state != CharacterState.fallen &&
                state != CharacterState.injured &&
                state != CharacterState.stunned &&
                (GameManager.currentGameState == GameManager.gameState.playingNormal))
            {
                foreach (HockeyMan enemy in GameManager.hockeyPlayerList)
                {
                    if (this.team != enemy.team)
                    {
                        if (Vector2.Distance(body.Position, enemy.body.Position) <= checkRange)
                        {
                            attemptAICheck();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like scanForCheck, but with no game-state condition, so it also runs outside normal
        /// play; it uses the same checkRange.
        /// </summary>
        public void scanForPunch()
        {
            if (!hasPuck &&
                state != CharacterState.fallen &&
                state != CharacterState.injured &&
                state != CharacterState.stunned &&
                state != CharacterState.injured)
            {
                foreach (HockeyMan enemy in GameManager.hockeyPlayerList)
                {
                    if (this.team != enemy.team)
                    {
                        if (Vector2.Distance(body.Position, enemy.body.Position) <= checkRange)
                        {
                            attemptAIPunch();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A roll of 1 to 100 is compared with AICheckChance as a percentage: 30 means a check on
        /// rolls 1 to 30. The timer resets before the roll, so a failed roll still waits a full
        /// cooldown. shooting is cleared whenever a roll happens.
        /// </summary>
        public void attemptAICheck()
        {
            if (AICheckTimer >= AICheckCoolDown)
            {
                AICheckTimer = 0;
                int chance = rand.Next(1, 101);
                shooting = false;
                if (chance <= AICheckChance)
                {
                    performCheck();
                }
            }
        }

        /// <summary>
        /// Same gated percentage roll as attemptAICheck, using the punch timer, cooldown and
        /// chance.
        /// </summary>
        public void attemptAIPunch()
        {
            if (AIPunchTimer >= AIPunchCoolDown)
            {
                AIPunchTimer = 0;
                int chance = rand.Next(1, 101);
                if (chance <= AIPunchChance)
                {
                    performPunch();
                }
            }
        }

        /// <summary>
        /// A swipe starts only when none is running and faceOffCooledDown is true. Clearing that
        /// flag blocks further swipes until it is set true again.
        /// </summary>
        public void faceOffSwipe()
        {
            if (!faceOffing && faceOffCooledDown)
            {
                faceOffing = true;
                faceOffTimer = 0f;
                faceOffCoolDownTimer = 0f;
                faceOffCooledDown = false;

                // Next(-50, 51) / 100 gives a stereo pan from -0.5 to 0.5 in steps of 0.01.
                float pan = rand.Next(-50, 51) / 100f;
                Game1.swipe.Play(0.5f * MenuManager.sfxVolume, pan, 0f);

                // The home team sends the puck left in periods 1 and 3 and right otherwise, and
                // the away team the reverse. This follows the same period split that picks target
                // goals in shootPuck.
                if (team == Team.home)
                {
                    if (GameManager.period == 1 || GameManager.period == 3)
                        GameManager.puckDirection = GameManager.PuckDirection.left;
                    else
                        GameManager.puckDirection = GameManager.PuckDirection.right;
                }
                else
                {
                    if (GameManager.period == 1 || GameManager.period == 3)
                        GameManager.puckDirection = GameManager.PuckDirection.right;
                    else
                        GameManager.puckDirection = GameManager.PuckDirection.left;
                }
            }
        }

        //Used for AI face-off players.
        public void handleAIFaceOffSwipe(GameTime gameTime)
        {
            // Elapsed time is scaled by GameManager.timeScale, so slowed game time also slows the
            // AI swipes.
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            // Only the away player at index 6 and the home player at index 0 swipe automatically;
            // any other player passes through without effect.
            if (team != Team.home && playerIndex == 6)
            {
                AIFaceOffTimer += time;
                if (AIFaceOffTimer >= AIFaceOffTime)
                {
                    faceOffSwipe();
                    // The next wait is 0.13 + (1..99)/100 × 0.35, which gives 0.1335 to 0.4765
                    // seconds. The timer resets even when faceOffSwipe declined because of its
                    // cooldown, so the AI waits a full new interval before trying again.
                    AIFaceOffTime = 0.13f + rand.Next(1, 100) / 100f * 0.35f;
                    AIFaceOffTimer = 0;
                }
            }
            if (team == Team.home && playerIndex == 0)
            {
                AIFaceOffTimer += time;
                if (AIFaceOffTimer >= AIFaceOffTime)
                {
                    faceOffSwipe();
                    // Same randomized wait for the home face-off player.
                    AIFaceOffTime = 0.13f + rand.Next(1, 100) / 100f * 0.35f;
                    AIFaceOffTimer = 0;
                }
            }
        }
    }
}
