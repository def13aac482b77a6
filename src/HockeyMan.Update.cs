using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
#if WINDOWS_PHONE
#else
using Steamworks;
#endif


namespace BloodHockey
{
    public partial class HockeyMan
    {


        public virtual void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            worldLocation = ConvertUnits.ToDisplayUnits(body.Position) - bodyOffset;

            LOSVectorBottom = new Vector2(ConvertUnits.ToDisplayUnits(body.Position.X), ConvertUnits.ToDisplayUnits(body.Position.Y)+12.5f);
            LOSVectorTop = new Vector2(ConvertUnits.ToDisplayUnits(body.Position.X), ConvertUnits.ToDisplayUnits(body.Position.Y)-12.5f);
            LOSVectorLeft = new Vector2(ConvertUnits.ToDisplayUnits(body.Position.X)-12.5f, ConvertUnits.ToDisplayUnits(body.Position.Y));
            LOSVectorRight = new Vector2(ConvertUnits.ToDisplayUnits(body.Position.X) + 12.5f, ConvertUnits.ToDisplayUnits(body.Position.Y)-12.5f);

            skidTimer += elapsed;

            debug1 = chargeMomentun;

            if (chargeMomentun > 0)
                chargeMomentun = MathHelper.Clamp(chargeMomentun - elapsed * 0.5f, 0, 1);

            if (checkCounter >= checkCounterTriggerThreshold)
            {
                if (GameManager.currentGameState == GameManager.gameState.playingNormal)
                    GameManager.triggerBrawl(ConvertUnits.ToDisplayUnits(body.Position));
            }
                

            checkTimer += elapsed;
            if (checkTimer >= checkCounterResetTime)
            {
                checkTimer = 0;
                checkCounter = 0;
            }                

            //if state is licking and character is not moving, hold the standing frame
            if (state == CharacterState.licking)
            {
                if (!isAccelerating)
                {
                    switch (direction)
                    {
                        case CharacterDirection.down:
                            currentFrame = 2;   
                            break;
                        case CharacterDirection.up:
                            currentFrame = 2;
                            break;
                    }
                }
            }

            if (GameManager.currentGameState == GameManager.gameState.playingFaceOff)
            {
                if(wayPoints.Count == 0)
                    if (state != CharacterState.injured)
                    {
                        state = CharacterState.faceoff;
                    }
            }

            debugAngle = MathHelper.ToDegrees(VectorToAngle(body.LinearVelocity));

            if (hasPuck)
            {
                ringTimer += elapsed;
                if (ringTimer >= ringFrameTime)
                {                    
                    ringFrame++;
                    if(ringFrame > AnimationRing.Count-1)
                        ringFrame = 0;

                    ringTimer = 0;
                }
            }


            if (hasPuck && !isControlled)
            {
                if (GameManager.currentGameState != GameManager.gameState.tutorialMode 
                    && !GameManager.ChallengeMode2_Enabled
                    && !SpecialOptions.noSwapping)
                {

                    if (team == Team.home)
                    {
                        if (GameManager.HomePlayerList.Count > 0)
                        {
                            int ppControlledByMe = (int)PhysicsManager.puckList[0].lastHomeControllerIndex;

                            GameManager.hockeyPlayerList[GameManager.playerList[ppControlledByMe].indexBeingControlled].isControlled = false;
                            GameManager.playerList[ppControlledByMe].indexBeingControlled = playerIndex;
                            isControlled = true;
                            controllerIndex = GameManager.playerList[ppControlledByMe].id;
                        }
                    }
                    else if (team == Team.away)
                    {
                        if (GameManager.AwayPlayerList.Count > 0)
                        {
                            int ppControlledByMe = (int)PhysicsManager.puckList[0].lastAwayControllerIndex;

                            GameManager.hockeyPlayerList[GameManager.playerList[ppControlledByMe].indexBeingControlled].isControlled = false;
                            GameManager.playerList[ppControlledByMe].indexBeingControlled = playerIndex;
                            isControlled = true;
                            controllerIndex = GameManager.playerList[ppControlledByMe].id;
                        }
                    }
                   
                }

            }


            //AI STUFF....

            checkCoolDown += elapsed;
            AICheckTimer += elapsed;
            AIPunchTimer += elapsed;

            if (aggroMode)
            {
                aggroTimer += elapsed;
                if (aggroTimer >= aggroTime)
                {
                    aggroTimer = 0;
                    aggroMode = false;
                }
            }
            aggroChanceTimer += elapsed;


            AdvanceAnimation(gameTime);

            puckZone = PhysicsManager.puckList[0].zone;

            zoneChangeCoolDownTimer += elapsed;
            AIshootingTimer +=elapsed;

            if (AIOneTimerRate >= 0)
                AIOneTimerRate -= elapsed * AIOneTimerDecayRate;

            if (GameManager.currentGameState == GameManager.gameState.warmUp)
            {
                if (wayPoints.Count > 0)
                {
                    moveToWayPoint(wayPoints[0]);
                }
            }

            if (GameManager.currentGameState == GameManager.gameState.intermission)
            {
                if (wayPoints.Count > 0)
                {
                    moveToWayPoint(wayPoints[0]);
                }
            }

            if(GameManager.currentGameState == GameManager.gameState.endOfGame)
            {
                if (wayPoints.Count > 0)
                {
                    moveToWayPoint(wayPoints[0]);
                }
                else
                {
                    if ((GameManager.homeGoals > GameManager.awayGoals))
                    {
                        if (team == Team.home)
                            state = CharacterState.celebrating;
                        else if (team == Team.away)
                            state = CharacterState.angry;
                    }
                    else if (GameManager.awayGoals > GameManager.homeGoals)
                    {
                        if (team == Team.home)
                            state = CharacterState.angry;
                        else if (team == Team.away)
                            state = CharacterState.celebrating;
                    }
                }
            }



            if (!isControlled)
            {
                if (GameManager.currentGameState == GameManager.gameState.playingFighting
                    || GameManager.currentGameState == GameManager.gameState.Riot)
                {
                    if (GameManager.currentGameState == GameManager.gameState.Riot)
                    {
                        if (Riot.phase == 10)
                        {
                            if (wayPoints.Count == 0)
                            {
                                RiotAngryTimer += elapsed;
                                if (state != CharacterState.RiotAngry
                                    && state != CharacterState.stunned
                                    && state != CharacterState.injured
                                    && state != CharacterState.fallen
                                    && state != CharacterState.punching)
                                {
                                    currentFrame = 0;
                                    state = CharacterState.RiotAngry;
                                }
                                

                                if (RiotAngryTimer >= RiotAngryTime)
                                {
                                    RiotAngryTimer = 0;
                                    getRiotWayPoint();
                                }
                            }
                            if (wayPoints.Count > 0)
                            {
                                riotWaypointTimer += elapsed;
                                
                                if (state != CharacterState.punching)
                                    moveToWayPoint(wayPoints[0]);

                                if (riotWaypointTimer >= 3)
                                {
                                    riotWaypointTimer = 0;
                                    wayPoints.Clear();
                                    RiotAngryTimer = 0;
                                }
                            }
                            scanForPunch();
                        }
                        if (Riot.phase == 20)
                        {
                            if (wayPoints.Count == 0 && playerIndex > 3)
                            {
                                getRiotWayPoint();
                            }
                            if (wayPoints.Count > 0)
                            {
                                riotWaypointTimer += elapsed;

                                if (state != CharacterState.punching)
                                {
                                    if (ConvertUnits.ToDisplayUnits(Vector2.Distance(body.Position, GameManager.Zambonis[0].body.Position)) >= 200)
                                        moveToWayPoint(wayPoints[0]);
                                    else
                                    {
                                        wayPoints.Clear();
                                        // move away from zamboni
                                        Microsoft.Xna.Framework.Vector2 zToMe = GameManager.Zambonis[0].body.Position - body.Position;

                                        if (zToMe != Microsoft.Xna.Framework.Vector2.Zero)
                                        {
                                            zToMe.Normalize();                                            
                                        }

                                        wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(body.Position) + -zToMe * 30, false, WayPoint.Target.none));

                                        moveToWayPoint(wayPoints[0]);

                                        
                                    }
                                }
                                    
                                if (riotWaypointTimer >= 3)
                                {
                                    riotWaypointTimer = 0;
                                    wayPoints.Clear();
                                    RiotAngryTimer = 0;
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        wayPoints.Clear();
                        aggroMode = false;
                        if (wayPoints.Count == 0)
                        {
                            if (Vector2.Distance(ConvertUnits.ToDisplayUnits(body.Position), GameManager.fightLocation) >= 10)
                            {
                                wayPoints.Add(new WayPoint(GameManager.fightLocation, false, WayPoint.Target.none));
                                
                            }
                            else
                                isAccelerating = false;
                            
                        }
                        if (wayPoints.Count > 0)
                            if (state != CharacterState.punching)
                                moveToWayPoint(wayPoints[0]);

                        scanForPunch();
                    }
                }
            }

            

            if (!isControlled 
                && GameManager.currentGameState == GameManager.gameState.playingNormal
                && state != CharacterState.injured)
            {
                //determine puck state
                puckState_AI = determinePuckState();
                

                scanForCheck();

                if (hasPuck)
                {
                    if (AIshootingTimer >= AIshootingTime)
                        scanForShot();

                    if (shotCharge >= AIChargeGoal && state == CharacterState.shooting)
                    {
                        AIShootPuck();
                    }
                    else
                    {
                        //passing..
                        AIPassTimer += elapsed;
                        if (AIPassTimer >= AIPassTime)
                        {
                            AIPassTimer = 0;
                            if (rand.Next(0, 100) <= AIPassProbability)
                            {
                                passPuckAI();                                
                            }
                                
                            
                        }
                    }
                }

                if (puckState_AI == PuckState_AI.enemy)
                {
                    if (scanForBreakAway())
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), false, WayPoint.Target.player));
                        aggroTimer = 0;
                        aggroMode = true;
                    }
                    else if (aggroChanceTimer >= aggroChanceTime)
                    {
                        int percent = rand.Next(0, 101);
                        if (percent <= aggroProbability)
                        {
                            if (amINearestAlly(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position)))
                            {
                                wayPoints.Clear();
                                wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), false, WayPoint.Target.player));
                                aggroTimer = 0;
                                aggroMode = true;
                            }
                        }
                        aggroChanceTimer = 0;
                    }
                }


                if (puckState_AI != puckStateOLD_AI)
                {
                    PhysicsManager.puckList[0].isPuckOffSides();

                    //clear current waypoints
                    wayPoints.Clear();

                    generateNewPosition();
                    aggroTimer = 0;
                    aggroMode = false;

                    if (puckState_AI == PuckState_AI.enemy)
                    {
                        //agro rage!!
                        if (Vector2.Distance(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), ConvertUnits.ToDisplayUnits(body.Position)) < recoveryAggroRadius)
                            if (amINearestAlly(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position)))
                            {
                                wayPoints.Clear();
                                wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), false, WayPoint.Target.player));
                                aggroTimer = 0;
                                aggroMode = true;
                            }

                        if (scanForBreakAway())
                        {
                            wayPoints.Clear();
                            wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), false, WayPoint.Target.player));
                            aggroTimer = 0;
                            aggroMode = true;
                        }                        
                    }

                }


                //if loose and nearest player, check it!
                if (puckState_AI == PuckState_AI.loose)
                {
                    if (amINearestAlly(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position)))
                    {
                        wayPoints.Clear();
                        wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), false, WayPoint.Target.puck));
                        aggroTimer = 0;
                        aggroMode = false;
                    }
                    else
                    {
                        if (puckZone != puckZoneOld)
                        {
                            wayPoints.Clear();
                            generateNewPosition();
                            aggroTimer = 0;
                            aggroMode = false;
                        }

                        //otherwise, just follow puck
                        if (wayPoints.Count == 0)
                        {
                            wayPoints.Add(new WayPoint(ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position), false, WayPoint.Target.puck));
                        }
                    }
                }
                else
                {
                    if (puckZone != puckZoneOld && !aggroMode)
                    {

                        if (zoneChangeCoolDownTimer >= zoneChangeCoolDownTime)
                        {
                            wayPoints.Clear();
                            generateNewPosition();
                            aggroTimer = 0;
                            aggroMode = false;
                        }
                    }

                    

                    if (wayPoints.Count == 0)
                    {
                        generateNewPosition();
                    }
                }


                if (wayPoints.Count > 0)
                {
                    SanitizeWayPoint(wayPoints[0].Destination);
                    moveToWayPoint(wayPoints[0]);
                }
                else
                    isAccelerating = false;

                puckStateOLD_AI = puckState_AI;
            }
            


            if (GameManager.currentGameState == GameManager.gameState.movingIntoPosition)
            {
                if (wayPoints.Count > 0)
                    if (state != CharacterState.injured)
                        moveToWayPoint(wayPoints[0]);
            }
                
            
            puckZoneOld = puckZone;
            

            if (GameManager.currentGameState == GameManager.gameState.playingFaceOff)
            {
                if (!isControlled)
                {
                    if (state != CharacterState.injured)
                    {
                        handleAIFaceOffSwipe(gameTime);
                    }                    
                }
            }

            setFade();

            
        }


        public void resetAIParameters()
        {

        }


        public PuckState_AI determinePuckState()
        {
            if (PhysicsManager.puckList[0].state == Puck.puckState.loose)
            {
                return PuckState_AI.loose;
            }
            else
            {
                if (PhysicsManager.puckList[0].state == Puck.puckState.controlled)
                {
                    int controller = PhysicsManager.puckList[0].indexOfController;
                    if (controller == playerIndex)
                    {
                        return PuckState_AI.me;                        
                    }
                    else
                    {
                        if (team == Team.home)
                        {
                            if (controller >= 0 && controller <= 3)
                            {
                                return PuckState_AI.ally;                                
                            }
                            else if (controller >= 6 && controller <= 9)
                            {
                                return PuckState_AI.enemy;                                
                            }
                        }
                        else
                        {
                            if (controller >= 0 && controller <= 3)
                            {
                                return PuckState_AI.enemy;                              
                            }
                            else if (controller >= 6 && controller <= 9)
                            {
                                return PuckState_AI.ally;                                
                            }
                        }
                    }
                }
            }

            return PuckState_AI.loose;
        }

        public bool amINearestAlly(Vector2 toThisLocation)
        {
            float distToPuck = Vector2.Distance(ConvertUnits.ToDisplayUnits(body.Position), toThisLocation);

            foreach (BloodHockey.HockeyMan h in GameManager.hockeyPlayerList)
                if(h.playerIndex != playerIndex)
                    if (h.team == team && h.playerSize != CharacterSize.Goalie && h.state != CharacterState.injured && h.state != CharacterState.fallen)
                    {
                        float distToPuckP = Vector2.Distance(ConvertUnits.ToDisplayUnits(h.body.Position), toThisLocation);

                        if (distToPuckP < distToPuck)
                            return false;
                        
                    }
            
            return true;
        }

        public bool scanForBreakAway()
        {
            bool flip = false;

            if (team == Team.home)
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    float myTeamReach = 5000;

                    foreach (BloodHockey.HockeyMan h in GameManager.hockeyPlayerList)
                    {
                        HockeyMan ppl = h;
                        if (ppl.team == team && ppl.playerSize != CharacterSize.Goalie && ppl.state != CharacterState.injured)
                        {
                            if (ConvertUnits.ToDisplayUnits(ppl.body.Position.X) < myTeamReach)
                            {
                                myTeamReach = ConvertUnits.ToDisplayUnits(ppl.body.Position.X);
                            }
                        }
                    }

                    if (ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.X) < myTeamReach)
                    {
                        flip = true;                       
                    }
                    

                }
                else
                {
                    float myTeamReach = -5000;

                    foreach (BloodHockey.HockeyMan h in GameManager.hockeyPlayerList)
                    {
                        HockeyMan ppl = h;
                        if (ppl.team == team && ppl.playerSize != CharacterSize.Goalie && ppl.state != CharacterState.injured)
                        {
                            if (ConvertUnits.ToDisplayUnits(ppl.body.Position.X) > myTeamReach)
                            {
                                myTeamReach = ConvertUnits.ToDisplayUnits(ppl.body.Position.X);
                            }
                        }
                    }

                    if (ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.X) > myTeamReach)
                    {
                        flip = true;
                        
                    }
                }
                
            }
            else if (team == Team.away)
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    float myTeamReach = -5000;

                    foreach (BloodHockey.HockeyMan h in GameManager.hockeyPlayerList)
                    {
                        HockeyMan ppl = h;
                        if (ppl.team == team && ppl.playerSize != CharacterSize.Goalie && ppl.state != CharacterState.injured)
                        {
                            if (ConvertUnits.ToDisplayUnits(ppl.body.Position.X) > myTeamReach)
                            {
                                myTeamReach = ConvertUnits.ToDisplayUnits(ppl.body.Position.X);
                            }
                        }
                    }

                    if (ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.X) > myTeamReach)
                    {
                        flip = true;

                    }
                }
                else
                {
                    float myTeamReach = 5000;

                    foreach (BloodHockey.HockeyMan h in GameManager.hockeyPlayerList)
                    {
                        HockeyMan ppl = h;
                        if (ppl.team == team && ppl.playerSize != CharacterSize.Goalie && ppl.state != CharacterState.injured)
                        {
                            if (ConvertUnits.ToDisplayUnits(ppl.body.Position.X) < myTeamReach)
                            {
                                myTeamReach = ConvertUnits.ToDisplayUnits(ppl.body.Position.X);
                            }
                        }
                    }

                    if (ConvertUnits.ToDisplayUnits(PhysicsManager.puckList[0].body.Position.X) < myTeamReach)
                    {
                        flip = true;

                    }
                }

            }

            return flip;
        }
    }

}
