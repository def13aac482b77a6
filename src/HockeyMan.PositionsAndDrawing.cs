/*
 * Picks new skating targets for an AI-driven skater and draws that skater each frame.
 * generateNewPosition appends one random point to the shared wayPoints list, using the first
 * puck's zone or, when that puck is offsides, its possession and the current period. Draw layers
 * the shadow, a possession/control ring, the puck, the body with a charge-based shake, the charge
 * bar and the riot health bar, and keeps the shot-charge sound in step with shotCharge.
 * setOrientation turns body velocity into a facing, which Draw reads to decide whether the puck
 * goes behind or in front of the body. performCheck and performPunch switch state only once their
 * cooldown counters have reached their limits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Common;
using FarseerPhysics.DebugViews;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Collision;
using FarseerPhysics.Controllers;
using Microsoft.Xna.Framework.Audio;

namespace BloodHockey
{
    public partial class HockeyMan
    {
        #region Methods
        /// <summary>
        /// Appends at most one WayPoint to wayPoints and never removes existing ones. Each point is
        /// picked uniformly inside a Rink rectangle: rand.Next(X, X + Width) returns X through X +
        /// Width - 1, so a rectangle at X = 100 with Width = 50 gives 100..149. A zero-width or
        /// zero-height rectangle always gives its X or Y, because Random.Next returns the lower
        /// bound when both bounds are equal.
        /// </summary>
        public void generateNewPosition()
        {
            // Shared roll for whichever branch below needs one; its range differs per branch.
            int i = 0;

            // Cleared on every call, so the timer counts from the most recent pick, even when no
            // waypoint ends up being added.
            zoneChangeCoolDownTimer = 0;

            // Only the first puck in PhysicsManager.puckList is read, so that list must hold at
            // least one puck. When the puck is not offsides, its zone alone decides the target
            // area.
            if (!PhysicsManager.puckList[0].isOffSides)
            {
                // The switch has no default, so a zone value that matches no case adds no waypoint
                // and leaves the list unchanged.
                switch (PhysicsManager.puckList[0].zone)
                {
                    case Puck.Zone.CenterLowerLeft:
                        // The four centre zones each map to one fixed play rectangle, with no roll
                        // involved.
                        wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterLowerLeftPlay.X, Rink.CenterLowerLeftPlay.X + Rink.CenterLowerLeftPlay.Width),
                            rand.Next(Rink.CenterLowerLeftPlay.Y, Rink.CenterLowerLeftPlay.Y + Rink.CenterLowerLeftPlay.Height)), false, WayPoint.Target.none));
                        break;
                    case Puck.Zone.CenterLowerRight:
                        wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterLowerRightPlay.X, Rink.CenterLowerRightPlay.X + Rink.CenterLowerRightPlay.Width),
                            rand.Next(Rink.CenterLowerRightPlay.Y, Rink.CenterLowerRightPlay.Y + Rink.CenterLowerRightPlay.Height)), false, WayPoint.Target.none));
                        break;
                    case Puck.Zone.CenterUpperLeft:
                        wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterUpperLeftPlay.X, Rink.CenterUpperLeftPlay.X + Rink.CenterUpperLeftPlay.Width),
                            rand.Next(Rink.CenterUpperLeftPlay.Y, Rink.CenterUpperLeftPlay.Y + Rink.CenterUpperLeftPlay.Height)), false, WayPoint.Target.none));
                        break;
                    case Puck.Zone.CenterUpperRight:
                        wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterUpperRightPlay.X, Rink.CenterUpperRightPlay.X + Rink.CenterUpperRightPlay.Width),
                            rand.Next(Rink.CenterUpperRightPlay.Y, Rink.CenterUpperRightPlay.Y + Rink.CenterUpperRightPlay.Height)), false, WayPoint.Target.none));
                        break;
                    case Puck.Zone.HomeUpper:
                        // rand.Next(1, 11) yields 1..10. Values 4..10 pick Play1 and 1..3 pick
                        // Play2, which gives a 70/30 split. The same split is used for every home,
                        // away and behind-the-net zone below.
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeUpperPlay1.X, Rink.HomeUpperPlay1.X + Rink.HomeUpperPlay1.Width),
                                rand.Next(Rink.HomeUpperPlay1.Y, Rink.HomeUpperPlay1.Y + Rink.HomeUpperPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeUpperPlay2.X, Rink.HomeUpperPlay2.X + Rink.HomeUpperPlay2.Width),
                                rand.Next(Rink.HomeUpperPlay2.Y, Rink.HomeUpperPlay2.Y + Rink.HomeUpperPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.HomeLower:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeLowerPlay1.X, Rink.HomeLowerPlay1.X + Rink.HomeLowerPlay1.Width),
                                rand.Next(Rink.HomeLowerPlay1.Y, Rink.HomeLowerPlay1.Y + Rink.HomeLowerPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeLowerPlay2.X, Rink.HomeLowerPlay2.X + Rink.HomeLowerPlay2.Width),
                                rand.Next(Rink.HomeLowerPlay2.Y, Rink.HomeLowerPlay2.Y + Rink.HomeLowerPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.AwayUpper:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayUpperPlay1.X, Rink.AwayUpperPlay1.X + Rink.AwayUpperPlay1.Width),
                                rand.Next(Rink.AwayUpperPlay1.Y, Rink.AwayUpperPlay1.Y + Rink.AwayUpperPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayUpperPlay2.X, Rink.AwayUpperPlay2.X + Rink.AwayUpperPlay2.Width),
                                rand.Next(Rink.AwayUpperPlay2.Y, Rink.AwayUpperPlay2.Y + Rink.AwayUpperPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.AwayLower:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayLowerPlay1.X, Rink.AwayLowerPlay1.X + Rink.AwayLowerPlay1.Width),
                                rand.Next(Rink.AwayLowerPlay1.Y, Rink.AwayLowerPlay1.Y + Rink.AwayLowerPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayLowerPlay2.X, Rink.AwayLowerPlay2.X + Rink.AwayLowerPlay2.Width),
                                rand.Next(Rink.AwayLowerPlay2.Y, Rink.AwayLowerPlay2.Y + Rink.AwayLowerPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.HomeScoring:
                        // rand.Next(1, 4) yields 1, 2 or 3, and each picks one of the three
                        // scoring rectangles with a one-in-three chance. Because the three
                        // branches cover every value, a scoring zone always adds exactly one
                        // waypoint.
                        i = rand.Next(1, 4);
                        if (i == 1)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay1.X, Rink.HomeScoringPlay1.X + Rink.HomeScoringPlay1.Width),
                                rand.Next(Rink.HomeScoringPlay1.Y, Rink.HomeScoringPlay1.Y + Rink.HomeScoringPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 2)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay2.X, Rink.HomeScoringPlay2.X + Rink.HomeScoringPlay2.Width),
                                rand.Next(Rink.HomeScoringPlay2.Y, Rink.HomeScoringPlay2.Y + Rink.HomeScoringPlay2.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay3.X, Rink.HomeScoringPlay3.X + Rink.HomeScoringPlay3.Width),
                                rand.Next(Rink.HomeScoringPlay3.Y, Rink.HomeScoringPlay3.Y + Rink.HomeScoringPlay3.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    // Mirror of the home scoring case, using the away scoring rectangles with the
                    // same one-in-three split.
                    case Puck.Zone.AwayScoring:
                        i = rand.Next(1, 4);
                        if (i == 1)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay1.X, Rink.AwayScoringPlay1.X + Rink.AwayScoringPlay1.Width),
                                rand.Next(Rink.AwayScoringPlay1.Y, Rink.AwayScoringPlay1.Y + Rink.AwayScoringPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 2)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay2.X, Rink.AwayScoringPlay2.X + Rink.AwayScoringPlay2.Width),
                                rand.Next(Rink.AwayScoringPlay2.Y, Rink.AwayScoringPlay2.Y + Rink.AwayScoringPlay2.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay3.X, Rink.AwayScoringPlay3.X + Rink.AwayScoringPlay3.Width),
                                rand.Next(Rink.AwayScoringPlay3.Y, Rink.AwayScoringPlay3.Y + Rink.AwayScoringPlay3.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    // The behind-the-net zones reuse the 70/30 Play1/Play2 split from the home and
                    // away zones.
                    case Puck.Zone.BehindHomeUpper:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindHomeUpperPlay1.X, Rink.BehindHomeUpperPlay1.X + Rink.BehindHomeUpperPlay1.Width),
                                rand.Next(Rink.BehindHomeUpperPlay1.Y, Rink.BehindHomeUpperPlay1.Y + Rink.BehindHomeUpperPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindHomeUpperPlay2.X, Rink.BehindHomeUpperPlay2.X + Rink.BehindHomeUpperPlay2.Width),
                                rand.Next(Rink.BehindHomeUpperPlay2.Y, Rink.BehindHomeUpperPlay2.Y + Rink.BehindHomeUpperPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.BehindHomeLower:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindHomeLowerPlay1.X, Rink.BehindHomeLowerPlay1.X + Rink.BehindHomeLowerPlay1.Width),
                                rand.Next(Rink.BehindHomeLowerPlay1.Y, Rink.BehindHomeLowerPlay1.Y + Rink.BehindHomeLowerPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindHomeLowerPlay2.X, Rink.BehindHomeLowerPlay2.X + Rink.BehindHomeLowerPlay2.Width),
                                rand.Next(Rink.BehindHomeLowerPlay2.Y, Rink.BehindHomeLowerPlay2.Y + Rink.BehindHomeLowerPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.BehindAwayUpper:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindAwayUpperPlay1.X, Rink.BehindAwayUpperPlay1.X + Rink.BehindAwayUpperPlay1.Width),
                                rand.Next(Rink.BehindAwayUpperPlay1.Y, Rink.BehindAwayUpperPlay1.Y + Rink.BehindAwayUpperPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindAwayUpperPlay2.X, Rink.BehindAwayUpperPlay2.X + Rink.BehindAwayUpperPlay2.Width),
                                rand.Next(Rink.BehindAwayUpperPlay2.Y, Rink.BehindAwayUpperPlay2.Y + Rink.BehindAwayUpperPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                    case Puck.Zone.BehindAwayLower:
                        i = rand.Next(1, 11);
                        if (i > 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindAwayLowerPlay1.X, Rink.BehindAwayLowerPlay1.X + Rink.BehindAwayLowerPlay1.Width),
                                rand.Next(Rink.BehindAwayLowerPlay1.Y, Rink.BehindAwayLowerPlay1.Y + Rink.BehindAwayLowerPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.BehindAwayLowerPlay2.X, Rink.BehindAwayLowerPlay2.X + Rink.BehindAwayLowerPlay2.Width),
                                rand.Next(Rink.BehindAwayLowerPlay2.Y, Rink.BehindAwayLowerPlay2.Y + Rink.BehindAwayLowerPlay2.Height)), false, WayPoint.Target.none));
                        }
                        break;
                }
            }
            else
            {
                // Offsides branch: the target depends only on who holds possession and the period,
                // not on the puck's zone. Every path here adds exactly one waypoint, because the
                // final else catches any roll not matched before it.
                if (PhysicsManager.puckList[0].possession == Puck.Possession.home)
                {
                    // Periods 1 and 3 share one mapping. Every other period value, including 2 and
                    // anything above 3, falls to the else branch, which uses the opposite side of
                    // the rink.
                    if (GameManager.period == 1 || GameManager.period == 3)
                    {
                        // rand.Next(1, 6) yields 1..5, each with a one-in-five chance. Rolls 1 to
                        // 3 pick one of the three away scoring rectangles, 4 picks the upper right
                        // centre rectangle, and 5 falls to the else and picks the lower right
                        // centre rectangle.
                        i = rand.Next(1, 6);

                        if (i == 1)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay1.X, Rink.AwayScoringPlay1.X + Rink.AwayScoringPlay1.Width),
                                rand.Next(Rink.AwayScoringPlay1.Y, Rink.AwayScoringPlay1.Y + Rink.AwayScoringPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 2)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay2.X, Rink.AwayScoringPlay2.X + Rink.AwayScoringPlay2.Width),
                                rand.Next(Rink.AwayScoringPlay2.Y, Rink.AwayScoringPlay2.Y + Rink.AwayScoringPlay2.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay3.X, Rink.AwayScoringPlay3.X + Rink.AwayScoringPlay3.Width),
                                rand.Next(Rink.AwayScoringPlay3.Y, Rink.AwayScoringPlay3.Y + Rink.AwayScoringPlay3.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 4)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterUpperRightPlay.X, Rink.CenterUpperRightPlay.X + Rink.CenterUpperRightPlay.Width),
                                rand.Next(Rink.CenterUpperRightPlay.Y, Rink.CenterUpperRightPlay.Y + Rink.CenterUpperRightPlay.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterLowerRightPlay.X, Rink.CenterLowerRightPlay.X + Rink.CenterLowerRightPlay.Width),
                                rand.Next(Rink.CenterLowerRightPlay.Y, Rink.CenterLowerRightPlay.Y + Rink.CenterLowerRightPlay.Height)), false, WayPoint.Target.none));
                        }
                    }
                    else
                    {
                        // Same five-way roll as above, but aimed at the home scoring rectangles
                        // and the left centre rectangles.
                        i = rand.Next(1, 6);

                        if (i == 1)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay1.X, Rink.HomeScoringPlay1.X + Rink.HomeScoringPlay1.Width),
                                rand.Next(Rink.HomeScoringPlay1.Y, Rink.HomeScoringPlay1.Y + Rink.HomeScoringPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 2)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay2.X, Rink.HomeScoringPlay2.X + Rink.HomeScoringPlay2.Width),
                                rand.Next(Rink.HomeScoringPlay2.Y, Rink.HomeScoringPlay2.Y + Rink.HomeScoringPlay2.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay3.X, Rink.HomeScoringPlay3.X + Rink.HomeScoringPlay3.Width),
                                rand.Next(Rink.HomeScoringPlay3.Y, Rink.HomeScoringPlay3.Y + Rink.HomeScoringPlay3.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 4)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterUpperLeftPlay.X, Rink.CenterUpperLeftPlay.X + Rink.CenterUpperLeftPlay.Width),
                                rand.Next(Rink.CenterUpperLeftPlay.Y, Rink.CenterUpperLeftPlay.Y + Rink.CenterUpperLeftPlay.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterLowerLeftPlay.X, Rink.CenterLowerLeftPlay.X + Rink.CenterLowerLeftPlay.Width),
                                rand.Next(Rink.CenterLowerLeftPlay.Y, Rink.CenterLowerLeftPlay.Y + Rink.CenterLowerLeftPlay.Height)), false, WayPoint.Target.none));
                        }
                    }
                }
                else
                {
                    // Without home possession, the period-to-side mapping is swapped. Periods 1
                    // and 3 now target the home scoring and left centre rectangles, and the other
                    // periods target the away side.
                    if (GameManager.period == 1 || GameManager.period == 3)
                    {
                        i = rand.Next(1, 6);

                        if (i == 1)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay1.X, Rink.HomeScoringPlay1.X + Rink.HomeScoringPlay1.Width),
                                rand.Next(Rink.HomeScoringPlay1.Y, Rink.HomeScoringPlay1.Y + Rink.HomeScoringPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 2)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay2.X, Rink.HomeScoringPlay2.X + Rink.HomeScoringPlay2.Width),
                                rand.Next(Rink.HomeScoringPlay2.Y, Rink.HomeScoringPlay2.Y + Rink.HomeScoringPlay2.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.HomeScoringPlay3.X, Rink.HomeScoringPlay3.X + Rink.HomeScoringPlay3.Width),
                                rand.Next(Rink.HomeScoringPlay3.Y, Rink.HomeScoringPlay3.Y + Rink.HomeScoringPlay3.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 4)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterUpperLeftPlay.X, Rink.CenterUpperLeftPlay.X + Rink.CenterUpperLeftPlay.Width),
                                rand.Next(Rink.CenterUpperLeftPlay.Y, Rink.CenterUpperLeftPlay.Y + Rink.CenterUpperLeftPlay.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterLowerLeftPlay.X, Rink.CenterLowerLeftPlay.X + Rink.CenterLowerLeftPlay.Width),
                                rand.Next(Rink.CenterLowerLeftPlay.Y, Rink.CenterLowerLeftPlay.Y + Rink.CenterLowerLeftPlay.Height)), false, WayPoint.Target.none));
                        }
                    }
                    else
                    {
                        i = rand.Next(1, 6);

                        if (i == 1)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay1.X, Rink.AwayScoringPlay1.X + Rink.AwayScoringPlay1.Width),
                                rand.Next(Rink.AwayScoringPlay1.Y, Rink.AwayScoringPlay1.Y + Rink.AwayScoringPlay1.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 2)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay2.X, Rink.AwayScoringPlay2.X + Rink.AwayScoringPlay2.Width),
                                rand.Next(Rink.AwayScoringPlay2.Y, Rink.AwayScoringPlay2.Y + Rink.AwayScoringPlay2.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 3)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.AwayScoringPlay3.X, Rink.AwayScoringPlay3.X + Rink.AwayScoringPlay3.Width),
                                rand.Next(Rink.AwayScoringPlay3.Y, Rink.AwayScoringPlay3.Y + Rink.AwayScoringPlay3.Height)), false, WayPoint.Target.none));
                        }
                        else if (i == 4)
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterUpperRightPlay.X, Rink.CenterUpperRightPlay.X + Rink.CenterUpperRightPlay.Width),
                                rand.Next(Rink.CenterUpperRightPlay.Y, Rink.CenterUpperRightPlay.Y + Rink.CenterUpperRightPlay.Height)), false, WayPoint.Target.none));
                        }
                        else
                        {
                            wayPoints.Add(new WayPoint(new Vector2(rand.Next(Rink.CenterLowerRightPlay.X, Rink.CenterLowerRightPlay.X + Rink.CenterLowerRightPlay.Width),
                                rand.Next(Rink.CenterLowerRightPlay.Y, Rink.CenterLowerRightPlay.Y + Rink.CenterLowerRightPlay.Height)), false, WayPoint.Target.none));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws in a fixed order, because later submissions in the same SpriteBatch pass can cover
        /// earlier ones on the same drawLayer: shadow, ring, puck when facing right, left or up,
        /// body, puck when facing down, then the charge bar. The shadow, rings and puck are drawn
        /// without the Camera.ObjectIsVisible test that guards the body.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // The shadow is offset 12 pixels right and down in world space before the camera
            // transform, and drawn at 35% of the tint so it reads as a dark smear under the
            // sprite.
            spriteBatch.Draw(Game1.Assets, Camera.Transform(worldLocation + new Vector2(12, 12)),
                new Rectangle?(shadow), tintColor * 0.35f, rotation, RelativeCenter, scale, effect, drawLayer);

            // Ring rules: holding the puck shows an animated ring (AnimationRing5 for an
            // uncontrolled skater, or the controller's own ring set). Being controlled without the
            // puck shows only frame 0 of the controller's ring. Doing neither draws no ring.
            if (hasPuck)
            {
                // ringFrame indexes every ring array here, so each of them needs at least
                // ringFrame + 1 entries.
                if (!isControlled)
                {
                    spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                new Rectangle?(AnimationRing5[ringFrame]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                }
                else
                {
                    // Only controller indices 0..3 have a ring set. Any other controllerIndex
                    // matches no case and skips the ring.
                    switch (controllerIndex)
                    {
                        case 0:
                            spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                                new Rectangle?(AnimationRing[ringFrame]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                            break;
                        case 1:
                            spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                                new Rectangle?(AnimationRing2[ringFrame]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                            break;
                        case 2:
                            spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                                new Rectangle?(AnimationRing3[ringFrame]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                            break;
                        case 3:
                            spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                                new Rectangle?(AnimationRing4[ringFrame]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                            break;
                    }
                }
            }
            else if (isControlled)
            {
                // Static ring: frame 0 is always used here, so the ring does not animate while the
                // skater is controlled but not carrying the puck.
                switch (controllerIndex)
                {
                    case 0:
                        spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                            new Rectangle?(AnimationRing[0]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                        break;
                    case 1:
                        spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                            new Rectangle?(AnimationRing2[0]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                        break;
                    case 2:
                        spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                            new Rectangle?(AnimationRing3[0]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                        break;
                    case 3:
                        spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(0, 16),
                            new Rectangle?(AnimationRing4[0]), tintColor, rotation, RelativeCenter, scale, effect, drawLayer);
                        break;
                }
            }

            // The puck is submitted before the body for right, left and up facings so the body
            // covers it. For down it is submitted after the body further below, so the puck shows
            // in front.
            if (hasPuck)
            {
                if (direction == CharacterDirection.right || direction == CharacterDirection.left || direction == CharacterDirection.up)
                {
                    PhysicsManager.puckList[0].Draw(spriteBatch);
                }
            }

            // An injured skater keeps its previous shakeOffset. Any shake added below then builds
            // on last frame's value instead of starting from zero.
            if (state != CharacterState.injured)
                shakeOffset = Vector2.Zero;

            // Shake starts only once the combined charge passes 0.2. Each axis gets a whole step
            // from -3 to 3 scaled by that sum, so a sum of 0.5 moves each axis by one of -1.5, -1,
            // -0.5, 0, 0.5, 1 or 1.5 pixels.
            if (shotCharge + chargeMomentun > 0.2)
            {
                // This requires a non-zero shotCharge, so chargeMomentun alone, even above 0.2,
                // does not shake the sprite.
                if (shotCharge != 0)
                    shakeOffset += new Vector2(rand.Next(-3, 4) * (shotCharge + chargeMomentun), rand.Next(-3, 4) * (shotCharge + chargeMomentun));
            }

            // Only the body sprite is skipped when Expired or off-camera. The shadow, ring and
            // puck draws above still run.
            if (!Expired)
            {
                // WorldRectangle is tested against the camera to cull the draw, while the sprite
                // itself is placed by ScreenCenter plus the shake.
                if (Camera.ObjectIsVisible(WorldRectangle))
                {
                    spriteBatch.Draw(Texture, ScreenCenter + shakeOffset, new Rectangle?(Source), tintColor, rotation,
                        RelativeCenter, scale, effect, drawLayer);
                }
            }

            // Second half of the puck layering: facing down puts the puck over the body.
            if (hasPuck)
            {
                if (direction == CharacterDirection.down)
                {
                    PhysicsManager.puckList[0].Draw(spriteBatch);
                }
            }

            // The charge bar and the looping charge sound are both driven by shotCharge only. Once
            // it drops to zero or below, the sound is stopped on that frame.
            if (shotCharge > 0)
            {
                drawChargeBar(spriteBatch);
                // The sound restarts only when it has fully stopped, so it is not restarted every
                // frame while charging continues.
                if (shotChargeSound.State == SoundState.Stopped)
                {
                    shotChargeSound.Play();
                }
                // Volume and pitch rise with the charge. For example, shotCharge 0.4 with
                // sfxVolume 1 gives volume 0.2 and pitch -0.1, and shotCharge 1 gives volume 0.5
                // and pitch 0.5.
                shotChargeSound.Volume = 0.5f * shotCharge * MenuManager.sfxVolume;
                shotChargeSound.Pitch = -0.5f + shotCharge;
            }
            else
                shotChargeSound.Stop();

            // The riot health bar appears only during the Riot game state, and only for the fallen
            // skater whose playerIndex is 0. riotHealth is clamped to a frame in drawChargeBar2.
            if (GameManager.currentGameState == GameManager.gameState.Riot)
            {
                if (state == CharacterState.fallen && playerIndex == 0)
                {
                    drawChargeBar2(spriteBatch, riotHealth);
                }
            }
        }

        /// <summary>
        /// Draws a faint mirrored copy 80 pixels below the sprite. It reuses shakeOffset from the
        /// last Draw, so the reflection shakes along with the body.
        /// </summary>
        public void drawReflection(SpriteBatch spriteBatch)
        {
            SpriteEffects tempEffect = SpriteEffects.None;

            // The horizontal flip is inverted: None becomes FlipHorizontally, and any other effect
            // becomes None. Rotating by 180 degrees flips both axes, so adding the opposite
            // horizontal flip leaves only a vertical mirror, and the reflection faces the same way
            // as the body.
            if (effect == SpriteEffects.None)
                tempEffect = SpriteEffects.FlipHorizontally;

            // Fixed 180-degree rotation with 5% of the tint. The skater's own rotation field is
            // not applied to the reflection.
            spriteBatch.Draw(Texture, ScreenCenter + shakeOffset + new Vector2(0, 80), new Rectangle?(Source), tintColor * 0.05f, 
                MathHelper.ToRadians(180), RelativeCenter, scale, tempEffect, drawLayer);
        }

        /// <summary>
        /// Maps the combined charge to one of six bar frames, so AnimationCharge needs at least 6
        /// entries.
        /// </summary>
        public void drawChargeBar(SpriteBatch spriteBatch)
        {
            int frame = 0;

            // The charge is scaled by 5, clamped to 0..5, then truncated. A sum of 0.47 gives
            // 2.35, so frame 2. A sum of 1.3 gives 6.5, clamped to frame 5. Negative sums give
            // frame 0.
            frame = (int)MathHelper.Clamp((shotCharge + chargeMomentun) * 5f, 0, 5);

            spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(4, 16),
                new Rectangle?(AnimationCharge[frame]), tintColor, rotation, RelativeCenter, scale, SpriteEffects.None, drawLayer);
        }

        /// <summary>
        /// Shows the riot health bar from a caller-supplied frame number at the same screen offset
        /// as the charge bar.
        /// </summary>
        public void drawChargeBar2(SpriteBatch spriteBatch, int frame)
        {
            int frame2 = frame;

            // Out-of-range values are pinned to the six available frames. A riotHealth of -2 draws
            // frame 0 and 9 draws frame 5, so AnimationRiotHealth needs at least 6 entries.
            frame2 = (int)MathHelper.Clamp(frame2, 0, 5);

            spriteBatch.Draw(Game1.Assets, ScreenCenter + new Vector2(4, 16),
                new Rectangle?(AnimationRiotHealth[frame2]), tintColor, rotation, RelativeCenter, scale, SpriteEffects.None, drawLayer);
        }

        /// <summary>
        /// Derives the facing from the physics body's velocity. Only two results are possible:
        /// down, or left for every other angle.
        /// </summary>
        public void setOrientation()
        {
            // Atan2 returns radians in -π..π, converted to -180..180 degrees. A velocity of (0, 3)
            // gives 90 degrees and (3, 0) gives 0. A zero velocity gives Atan2(0, 0) = 0, so a
            // stationary skater is set to left.
            orientation = (float)Math.Atan2((double)body.LinearVelocity.Y, (double)body.LinearVelocity.X);
            orientation = MathHelper.ToDegrees(orientation);

            // 45 up to but not including 135 degrees is the band where Y velocity dominates and is
            // positive. With screen Y growing downward, that is downward motion; for example (1,
            // 2) gives about 63 degrees, which is down.
            if (orientation >= 45 && orientation < 135)
            {
                direction = CharacterDirection.down;
            }
            else
                direction = CharacterDirection.left;
        }

        /// <summary>
        /// A check starts only once checkCoolDown has reached checkCoolDownThreshold. Below that,
        /// the call does nothing and plays no sound.
        /// </summary>
        public void performCheck()
        {
            // When it passes, the skater switches to checking, cancels any shot in progress and
            // clears the shot cooldown flag.
            if (checkCoolDown >= checkCoolDownThreshold)
            {
                state = CharacterState.checking;
                shooting = false;
                isShotCooldown = false;
                // Restarting the frame timer lets the first checking frame run its full duration
                // instead of inheriting time left over from the previous animation.
                timeForCurrentFrame = 0;
                Game1.checkSound.Play(0.5f * MenuManager.sfxVolume, 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// A punch starts only once punchCoolDownTimer has reached punchCooldownTime. Otherwise the
        /// call does nothing.
        /// </summary>
        public void performPunch()
        {
            if (punchCoolDownTimer >= punchCooldownTime)
            {
                // Zeroing the cooldown makes the next punch wait a full punchCooldownTime again.
                // Zeroing punchTimer starts the punch's own timing from the beginning.
                punchCoolDownTimer = 0.0f;
                punchTimer = 0f;
           
                state = CharacterState.punching;
                Game1.punch.Play(0.5f * MenuManager.sfxVolume, 0.0f, 0.0f);
            }
        }
        #endregion
    }
}
