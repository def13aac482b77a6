/*
 * Builds a story-mode hockey player. The constructor fills every animation list with 25x25 source
 * rectangles from one sprite sheet and picks size-specific frames and fight timings from the value
 * playerSize already holds, since the constructor never assigns it. It then creates looping sound
 * instances, can create a Farseer circle body in Game1.storyWorld, counts the player toward its
 * team in GameManager, and seeds per-player randomness for idle timing. setPlayerSizeOLD can be
 * called afterwards to switch size; it rebuilds only the celebration and mad animations, their
 * frame times and the face-off cooldown threshold.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace BloodHockey
{
    public partial class HockeyMan
    {



        /// <summary>
        /// Class which defines a SuperHockey man
        /// </summary>
        /// <param name="spawnLocation">Player spawn</param>
        /// <param name="texture">Texture2D to present the player</param>
        /// <param name="frame">2D Rectangle which defines what part of the texture2D is shown (draws one frame from the sprite sheet)</param>
        /// <param name="velocity">Velocity of player</param>
        /// <param name="type">Farseer Body type of player</param>
        public HockeyMan(Vector2 spawnLocation, Texture2D texture, Rectangle frame, Vector2 velocity, BodyType type, int index, 
            Team whichTeam, bool spawnBody, bool StoryWorld)
        {
           
            // worldLocation keeps the spawn in pixel space; the physics body below is placed from
            // the same spawnLocation after conversion to simulation units.
            worldLocation = spawnLocation;
            Texture = texture;

            this.velocity = velocity;
            //the first frame is also a frame
            




            //Frame 1
            frames.Add(frame);

            //Frame2
            AddFrame(new Rectangle(25, 0, 25, 25));


            // Every sheet cell is 25 pixels square, so column c and row r sit at (25c, 25r); for
            // example (125, 0) is column 5 of row 0. The side skate cycle starts with the caller's
            // frame rather than a fixed cell.
            AnimationSkatingSide.Add(frame);
            AnimationSkatingSide.Add(new Rectangle(25, 0, 25, 25));
            AnimationSkatingSide.Add(new Rectangle(125, 0, 25, 25));

            // Fighting variants of the skate cycles use rows 6 and 7 (y 150 and 175); this one
            // goes 100, 125, 100, so its first and last frames match.
            AnimationSkatingFightingSide.Add(new Rectangle(100, 150, 25, 25));
            AnimationSkatingFightingSide.Add(new Rectangle(125, 150, 25, 25));
            AnimationSkatingFightingSide.Add(new Rectangle(100, 150, 25, 25));

            AnimationSkatingDown.Add(new Rectangle(50, 0, 25, 25));
            AnimationSkatingDown.Add(new Rectangle(75, 0, 25, 25));
            AnimationSkatingDown.Add(new Rectangle(100, 0, 25, 25));

            AnimationSkatingFightingDown.Add(new Rectangle(75, 175, 25, 25));
            AnimationSkatingFightingDown.Add(new Rectangle(100, 175, 25, 25));
            AnimationSkatingFightingDown.Add(new Rectangle(125, 175, 25, 25));

            // The doubled semicolons are empty statements and change nothing.
            AnimationSkatingUp.Add(new Rectangle(50, 25, 25, 25)); ;
            AnimationSkatingUp.Add(new Rectangle(75, 25, 25, 25)); ;
            AnimationSkatingUp.Add(new Rectangle(100, 25, 25, 25));

            AnimationSkatingFightingUp.Add(new Rectangle(0, 175, 25, 25));
            AnimationSkatingFightingUp.Add(new Rectangle(25, 175, 25, 25));
            AnimationSkatingFightingUp.Add(new Rectangle(50, 175, 25, 25));

            // With Skinny size no celebration frames are added here and the list stays empty until
            // setPlayerSizeOLD fills it; every other size gets two frames.
            if (playerSize == CharacterSize.Skinny)
            {
            }
            else
            {
                AnimationCelebration.Add(new Rectangle(100, 50, 25, 25));
                AnimationCelebration.Add(new Rectangle(125, 50, 25, 25));
            }


            // These mad frames are the same two that setPlayerSizeOLD uses for Normal size.
            AnimationMad.Add(new Rectangle(25, 75, 25, 25));
            AnimationMad.Add(new Rectangle(50, 75, 25, 25));

            AnimationShooting.Add(new Rectangle(0, 25, 25, 25));
            AnimationShooting.Add(new Rectangle(25, 25, 25, 25));

            AnimationChecking.Add(new Rectangle(125, 25, 25, 25));

            AnimationFallen.Add(new Rectangle(25, 100, 25, 25));
            AnimationFallen.Add(new Rectangle(0, 100, 25, 25));
            AnimationFallen.Add(new Rectangle(0, 50, 25, 25));

            AnimationFallenFighting.Add(new Rectangle(25, 200, 25, 25));
            AnimationFallenFighting.Add(new Rectangle(50, 200, 25, 25));
            AnimationFallenFighting.Add(new Rectangle(75, 200, 25, 25));

            AnimationFighting.Add(new Rectangle(25, 50, 25, 25));
            AnimationFighting.Add(new Rectangle(50, 50, 25, 25));
            AnimationFighting.Add(new Rectangle(75, 50, 25, 25));

            // The punch is a single frame, the same cell as the first fighting frame.
            AnimationPunch.Add(new Rectangle(25, 50, 25, 25));

            //RING STUFF

            AnimationRing.Add(new Rectangle(0, 25, 25, 25));
            // The first two ring frames are the same cells as the two shooting frames.
            AnimationRing.Add(new Rectangle(25, 25, 25, 25));
            AnimationRing.Add(new Rectangle(50, 25, 25, 25));
            AnimationRing.Add(new Rectangle(75, 25, 25, 25));


            // Ring2 to Ring4 use rows 11, 12 and 13, and Ring5 is further right at x 200 to 275 on
            // row 8; each has four frames.
            AnimationRing2.Add(new Rectangle(0, 275, 25, 25));
            AnimationRing2.Add(new Rectangle(25, 275, 25, 25));
            AnimationRing2.Add(new Rectangle(50, 275, 25, 25));
            AnimationRing2.Add(new Rectangle(75, 275, 25, 25));

            AnimationRing3.Add(new Rectangle(0, 300, 25, 25));
            AnimationRing3.Add(new Rectangle(25, 300, 25, 25));
            AnimationRing3.Add(new Rectangle(50, 300, 25, 25));
            AnimationRing3.Add(new Rectangle(75, 300, 25, 25));

            AnimationRing4.Add(new Rectangle(0, 325, 25, 25));
            AnimationRing4.Add(new Rectangle(25, 325, 25, 25));
            AnimationRing4.Add(new Rectangle(50, 325, 25, 25));
            AnimationRing4.Add(new Rectangle(75, 325, 25, 25));

            AnimationRing5.Add(new Rectangle(200, 200, 25, 25));
            AnimationRing5.Add(new Rectangle(225, 200, 25, 25));
            AnimationRing5.Add(new Rectangle(250, 200, 25, 25));
            AnimationRing5.Add(new Rectangle(275, 200, 25, 25));


            /////RING OVER
            AnimationCharge.Add(new Rectangle(0, 0, 0, 0));
            // The leading zero-size rectangle makes entry 0 show no pixels, so entries 1 to 5 hold
            // the visible charge cells.
            AnimationCharge.Add(new Rectangle(0, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(25, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(50, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(75, 50, 25, 25));
            AnimationCharge.Add(new Rectangle(100, 50, 25, 25));


            // Like the charge list, entry 0 is zero-size and the five riot-health cells follow at
            // indices 1 to 5.
            AnimationRiotHealth.Add(new Rectangle(0, 0, 0, 0));
            AnimationRiotHealth.Add(new Rectangle(0, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(25, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(50, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(75, 425, 25, 25));
            AnimationRiotHealth.Add(new Rectangle(100, 425, 25, 25));


            // Skidding borrows cells from other cycles: (100, 0) is the last down frame and (100,
            // 25) the last up frame.
            AnimationSkidding.Add(new Rectangle(75, 100, 25, 25));
            AnimationSkidding.Add(new Rectangle(100, 0, 25, 25));
            AnimationSkidding.Add(new Rectangle(100, 25, 25, 25));

            AnimationSkiddingFighting.Add(new Rectangle(0, 200, 25, 25));
            AnimationSkiddingFighting.Add(new Rectangle(125, 175, 25, 25));
            AnimationSkiddingFighting.Add(new Rectangle(50, 175, 25, 25));

            // Idle plays (125, 0), (0, 0), (125, 0), so it begins and ends on the same pose.
            AnimationIdle.Add(new Rectangle(125, 0, 25, 25));
            AnimationIdle.Add(new Rectangle(0, 0, 25, 25));
            AnimationIdle.Add(new Rectangle(125, 0, 25, 25));

            // Idle fighting holds one cell three times, so frame index 0, 1 or 2 all show the same
            // pose.
            AnimationIdleFighting.Add(new Rectangle(75, 150, 25, 25));
            AnimationIdleFighting.Add(new Rectangle(75, 150, 25, 25));
            AnimationIdleFighting.Add(new Rectangle(75, 150, 25, 25));


            AnimationFaceOff.Add(new Rectangle(75, 125, 25, 25));
            AnimationFaceOff.Add(new Rectangle(100, 125, 25, 25));


            AnimationStunned.Add(new Rectangle(0, 150, 25, 25));
            AnimationStunned.Add(new Rectangle(25, 150, 25, 25));
            AnimationStunned.Add(new Rectangle(50, 150, 25, 25));

            AnimationStunnedFighting.Add(new Rectangle(25, 200, 25, 25));
            AnimationStunnedFighting.Add(new Rectangle(50, 200, 25, 25));
            // The third stunned-fighting frame is a cell from the regular fighting row rather than
            // row 8.
            AnimationStunnedFighting.Add(new Rectangle(75, 50, 25, 25));

            AnimationRiotAngry.Add(new Rectangle(0, 0, 25, 25));

            // Injury frames depend on size: Skinny uses row 10, Normal uses (100, 200) and (125,
            // 200), and the else branch covers Fat and any other size, including Goalie and
            // referee.
            if (playerSize == CharacterSize.Skinny)
            {
                AnimationInjury.Add(new Rectangle(0, 250, 25, 25));
                AnimationInjury.Add(new Rectangle(25, 250, 25, 25));
            }
            else if (playerSize == CharacterSize.Normal)
            {
                AnimationInjury.Add(new Rectangle(100, 200, 25, 25));
                AnimationInjury.Add(new Rectangle(125, 200, 25, 25));
            }
            else
            {
                AnimationInjury.Add(new Rectangle(125, 125, 25, 25));
                AnimationInjury.Add(new Rectangle(150, 125, 25, 25));
            }
            // Each branch builds the fight win and loss sequences and copies that size's win and
            // loss durations into fightWinTime and fightLossTime.
            if (playerSize == CharacterSize.Skinny)
            {
                AnimationFightWin.Add(new Rectangle(50, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(50, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 300, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 300, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 300, 25, 25));

                // Eighteen passes add 36 frames that alternate between (0, 325) and (25, 325), so
                // the Skinny win list ends with 16 + 36 = 52 frames.
                for (int i = 0; i < 18; i++)
                {
                    AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                    AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                }
                

                

               // These are copied from the skinny constants after the frames are built; later code
               // reading fightWinTime sees only the value picked here.
               fightWinTime = skinnyWinTime;
               fightLossTime = skinnyLossTime;

                AnimationFightLoss.Add(new Rectangle(0, 225, 25, 25));
                AnimationFightLoss.Add(new Rectangle(25, 225, 25, 25));
            }
            else if (playerSize == CharacterSize.Normal)
            {
                // The Normal win list has 12 frames, then (0, 325), then 27 copies of (25, 325),
                // for a total of 12 + 1 + 27 = 40 frames, which hold on the last pose.
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));

                AnimationFightWin.Add(new Rectangle(0, 325, 25, 25));
                for(int i = 0; i < 27; i ++)
                {

                    AnimationFightWin.Add(new Rectangle(25, 325, 25, 25));
                }

                AnimationFightLoss.Add(new Rectangle(25, 250, 25, 25));
                AnimationFightLoss.Add(new Rectangle(50, 250, 25, 25));

                fightWinTime = normalWinTime;
                fightLossTime = normalLossTime;
            }
            else
            {
                // This branch serves Fat and every other non-Skinny, non-Normal size, and gives a
                // 16-frame win list and a two-frame loss list.
                AnimationFightWin.Add(new Rectangle(50, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(75, 225, 25, 25));
                AnimationFightWin.Add(new Rectangle(50, 225, 25, 25));

                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(0, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(25, 275, 25, 25));
                AnimationFightWin.Add(new Rectangle(125, 250, 25, 25));
                AnimationFightWin.Add(new Rectangle(100, 250, 25, 25));



                AnimationFightLoss.Add(new Rectangle(0, 225, 25, 25));
                AnimationFightLoss.Add(new Rectangle(25, 225, 25, 25));

                fightWinTime = fatWinTime;
                fightLossTime = fatLossTime;
            }

          

            // The charge sound comes from the shared Game1.charge effect as a separate instance
            // per player, and it is set to loop so it keeps playing until code stops it.
            chargeInstance = Game1.charge.CreateInstance();
            chargeInstance.IsLooped = true;
            {
            // The player sprite and its puck sprite are both given a scale of 4.
            scale = 4;
            }
            puckSprite.scale = 4;
            // When spawnBody is false, this constructor creates no physics body and none of the
            // body settings below are applied.
            if (spawnBody)
            {
                // Farseer's CreateCircle takes radius 0.5 and density 0.32 in simulation units,
                // and passes this player as user data so contacts on the body can be traced back
                // to it.
                body = BodyFactory.CreateCircle(Game1.storyWorld, .5f, .32f, this);

                body.BodyType = type;

                // Fixed rotation stops contacts from spinning the circle. Disabling sleep keeps a
                // resting body in the simulation, and the high linear damping slows its glide
                // after each push.
                body.FixedRotation = true;
                body.Restitution = 0.2f;
                body.SleepingAllowed = false;
                // The pixel-space spawn must go through ConvertUnits.ToSimUnits; a raw pixel value
                // would put the body far from where the sprite is drawn.
                body.Position = FarseerPhysics.ConvertUnits.ToSimUnits(spawnLocation);
                body.LinearDamping = .96f;


            }
            playerIndex = index;
            team = whichTeam;
            // Each construction adds one to a team counter, and any team other than Team.home is
            // counted as away.
            if (team == Team.home)
                GameManager.homeCounter++;
            else
                GameManager.awayCounter++;

            // The seed is a fixed function of index, so the same index always gives the same
            // sequence. For example, index 1 gives 1 + 1337 - 1 - 50 = 1287, and index 0 gives 0.
            rand = new Random(index * index * index + 1337 * index - index*index - 50 *index);

            // Next(1, 101) returns a value from 1 to 100, so idleTimer ranges from 0.004 to 0.4; a
            // roll of 50 gives 0.5 * 0.4 = 0.2. This staggers idle timing between players.
            idleTimer = rand.Next(1, 101)/100.0f * .4f;
            // The upper bound is exclusive, so each player starts on frame 0 or 1.
            currentFrame = rand.Next(0, 2);

            // The shot-charge sound is also a looping per-player instance, separate from
            // chargeInstance.
            shotChargeSound = Game1.shotCharge.CreateInstance();
            shotChargeSound.IsLooped = true;


        }

        /// <summary>
        /// Sets playerSize and replaces the celebration and mad frames, their frame times and the
        /// face-off cooldown threshold. Each list is cleared before it is refilled, so repeated
        /// calls do not stack frames. Injury and fight win or loss frames built by the constructor
        /// are left unchanged.
        /// </summary>
        public void setPlayerSizeOLD(CharacterSize size)
        {
            if (size == CharacterSize.Normal)
            {
                playerSize = CharacterSize.Normal;

                AnimationCelebration.Clear();
                AnimationCelebration.Add(new Rectangle(100, 50, 25, 25));
                AnimationCelebration.Add(new Rectangle(125, 50, 25, 25));
                // Normal size has two celebration frames at 0.2 each.
                celebrationTime = 0.2f;


                AnimationMad.Clear();
                AnimationMad.Add(new Rectangle(25, 75, 25, 25));
                AnimationMad.Add(new Rectangle(50, 75, 25, 25));
                angryTime = 0.15f;

                // The threshold is copied from a per-size constant, as in the other size branches.
                faceOffCoolDownThreshold = faceOffCDNormal;
            }
            else if (size == CharacterSize.Skinny)
            {
                playerSize = CharacterSize.Skinny;

                AnimationCelebration.Clear();
                AnimationCelebration.Add(new Rectangle(0, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(25, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(50, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(75, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(100, 75, 25, 25));
                // Skinny size has five celebration frames at 0.1 each, and its mad frames come
                // from row 5 instead of row 3.
                celebrationTime = 0.1f;

                AnimationMad.Clear();
                AnimationMad.Add(new Rectangle(0, 125, 25, 25));
                AnimationMad.Add(new Rectangle(25, 125, 25, 25));
                angryTime = 0.08f;

                faceOffCoolDownThreshold = faceOffCDSkinny;
            }
            else if (size == CharacterSize.Fat)
            {
                playerSize = CharacterSize.Fat;

                AnimationCelebration.Clear();
                AnimationCelebration.Add(new Rectangle(0, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(25, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(50, 75, 25, 25));
                AnimationCelebration.Add(new Rectangle(75, 75, 25, 25));
                // Fat size has four celebration frames at 0.06 each, the quickest of the three
                // sizes, and shares Skinny's mad cells at a slower 0.12.
                celebrationTime = 0.06f;


                AnimationMad.Clear();
                AnimationMad.Add(new Rectangle(0, 125, 25, 25));
                AnimationMad.Add(new Rectangle(25, 125, 25, 25));
                angryTime = 0.12f;

                faceOffCoolDownThreshold = faceOffCDFat;
            }
            else if (size == CharacterSize.Goalie)
            {
                // Goalie and referee only record the size and leave every animation, time and
                // threshold as it was.
                playerSize = CharacterSize.Goalie;

                
            }

            else if (size == CharacterSize.referee)
            {
                playerSize = CharacterSize.referee;
                
                
            }
        }
    }
}
