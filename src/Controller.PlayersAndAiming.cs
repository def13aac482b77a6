/*
 * Switches which skater a human player controls, picks pass and shot targets from the mouse or
 * from the skater's facing, draws a highlight on the teammate under the cursor, and pauses and
 * resumes play. The methods read the shared GameManager.hockeyPlayerList, the camera position and
 * the first puck, and write their results as flags and vectors onto HockeyMan entries rather than
 * returning them. Mouse positions are screen pixels shifted by Camera.Position into world pixels,
 * and body positions are converted to display units with ConvertUnits before they are compared
 * with them. pauseGame and unPause share savedGameState, so unPause restores whatever the last
 * effective pauseGame stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics;


namespace BloodHockey
{
    static partial class Controller
    {
        /// <summary>
        /// Keyboard bindings are public statics, so other code can rebind a key by assigning a new
        /// Keys value here.
        /// </summary>
        static public Keys UP_kb = Keys.W;
        static public Keys DOWN_kb = Keys.S;
        static public Keys LEFT_kb = Keys.A;
        static public Keys RIGHT_kb = Keys.D;
        static public Keys CHECK_kb = Keys.NumPad3;
        static public Keys PASS_kb = Keys.NumPad2;
        static public Keys SHOOT_kb = Keys.NumPad1;
        static public Keys CYCLEPLAYER_kb = Keys.NumPad0;
        static public Keys SPECIAL_kb = Keys.Space;
        static public Vector2 debugVector = new Vector2(0, 0);
        static public int playerMouseIndex = 0;

        static public float deadZone = 0.05f;

        /// <summary>
        /// Radius in world pixels around a goal centre. In handleMouseTarget a cursor inside it
        /// counts as aiming a shot, and the pass search is then skipped.
        /// </summary>
        static public float mouseGoalTargetRadius = 150f;
        /// <summary>
        /// Radius in world pixels around a teammate within which the cursor selects that teammate.
        /// handleMouseTarget and drawPlayerHighlighter both use it, so the highlight matches the
        /// chosen pass target.
        /// </summary>
        static public float mousePassTargetRadius = 100f;

        //used to resume playing after pause
        static public GameManager.gameState savedGameState = GameManager.gameState.playingNormal;
        static public int slot = 0;

        //keyboard/mouse
        static public bool mkbHome = true;

        //gamepad 1
        static public bool gp1Home = true;

        //gamepad 2
        static public bool gp2Home = true;

        //gamepad 3
        static public bool gp3Home = true;

        //gamepad 4
        static public bool gp4Home = true;
        static public Vector2 debugVector2 = new Vector2(0, 0);

        static public void isHockeyManOffScreen(Vector2 location)
        {
            
          if (location.X < Camera.Position.X)
            {
            }
            else
            {
                if (location.X > Camera.Position.X + Camera.ViewPortWidth)
                {
                }
                else
                {
                    if (location.Y < Camera.Position.Y)
                    {
                    }
                    else
                    {
                        if (location.Y > Camera.Position.Y + Camera.ViewPortHeight)
                        {
                        }
                    }
                }
            }

           
        }

        /// <summary>
        /// Gives the player control of another skater on their own team. It does nothing in
        /// challenge mode 2, with noSwapping set, or in any game state other than the three
        /// handled. In playingNormal and movingIntoPosition it prefers the skater nearest the puck.
        /// In playingFighting it picks at random. If no candidate qualifies, control stays where it
        /// was.
        /// </summary>
        static public void cyclePlayer(Player player)
        {
            List<int> playerIndicies = new List<int>();

            // Maps the player's Player.team onto the HockeyMan.Team enum. It defaults to home, and
            // any team other than away is treated as home.
            HockeyMan.Team teamToCycle = HockeyMan.Team.home;
            // Sentinel larger than any expected puck distance, so the first skater examined always
            // goes to the front of the list.
            float closest = 10000;

           
            

            if(player.playerTeam == Player.team.away)
                teamToCycle = HockeyMan.Team.away;

            if (!GameManager.ChallengeMode2_Enabled)
            {
                if (!SpecialOptions.noSwapping)
                {

                    switch (GameManager.currentGameState)
                    {
                        case GameManager.gameState.playingNormal:

                            // Swapping is only allowed while the currently controlled skater does
                            // not have the puck.
                            if (!GameManager.hockeyPlayerList[player.indexBeingControlled].hasPuck && !SpecialOptions.noSwapping)
                            {
                                foreach (HockeyMan hm in GameManager.hockeyPlayerList)
                                {
                                    if (hm.team == teamToCycle)
                                    {
                                        if (hm.playerSize != HockeyMan.CharacterSize.Goalie)
                                        {
                                            // Skaters already controlled by any human are left out
                                            // of the candidate list here.
                                            if (!hm.isControlled)
                                            {
                                                float thisDistance = Vector2.Distance(hm.body.Position, PhysicsManager.puckList[0].body.Position);

                                                // A skater goes to the front only if it is closer
                                                // than every skater before it; otherwise it is
                                                // appended. The front is therefore the nearest, but
                                                // the rest are not sorted. Example: distances 5, 3,
                                                // 4 give the order [3, 5, 4], so if the skater at 3
                                                // is fallen, the one at 5 is tried before the one at
                                                // 4.
                                                if (thisDistance < closest)
                                                {
                                                    closest = thisDistance;
                                                    playerIndicies.Insert(0, (int)hm.playerIndex);
                                                }
                                                else
                                                {
                                                    playerIndicies.Add((int)hm.playerIndex);
                                                }

                                            }
                                        }
                                    }

                                }

                                // Takes the first candidate in list order that is still
                                // uncontrolled and neither fallen nor injured, then stops.
                                foreach (int index in playerIndicies)
                                {
                                    if (!GameManager.hockeyPlayerList[index].isControlled)
                                    {
                                        if (GameManager.hockeyPlayerList[index].state != HockeyMan.CharacterState.fallen &&
                                            GameManager.hockeyPlayerList[index].state != HockeyMan.CharacterState.injured)
                                        {
                                            // The old skater is released before
                                            // indexBeingControlled changes. After the change,
                                            // these indexes would point at the new skater instead.
                                            GameManager.hockeyPlayerList[player.indexBeingControlled].isAccelerating = false;
                                            GameManager.hockeyPlayerList[player.indexBeingControlled].isControlled = false;
                                            player.indexBeingControlled = index;
                                            GameManager.hockeyPlayerList[index].isControlled = true;
                                            // controllerIndex records which human now drives this
                                            // skater.
                                            GameManager.hockeyPlayerList[index].controllerIndex = player.id;
                                            break;
                                        }
                                    }
                                }
                            }

                            break;

                        case GameManager.gameState.playingFighting:

                            // In a fight, fallen and injured skaters are filtered out while the
                            // list is built, and puck distance plays no part.
                            foreach (HockeyMan hm in GameManager.hockeyPlayerList)
                            {
                                if (hm.team == teamToCycle)
                                {
                                    if (hm.playerSize != HockeyMan.CharacterSize.Goalie)
                                    {
                                        if (hm.state != HockeyMan.CharacterState.fallen)
                                        {
                                            if (!hm.isControlled && hm.state != HockeyMan.CharacterState.injured)
                                            {
                                                playerIndicies.Add((int)hm.playerIndex);

                                            }
                                        }
                                    }
                                }
                            }

                            if (playerIndicies.Count > 0)
                            {
                                // A new Random is built on every call, so calls made very close
                                // together may produce the same sequence.
                                Random rand = new Random();

                                GameManager.hockeyPlayerList[player.indexBeingControlled].isAccelerating = false;
                                GameManager.hockeyPlayerList[player.indexBeingControlled].isControlled = false;

                                // The upper bound of Next is exclusive, so r always indexes the
                                // list; with three candidates r is 0, 1 or 2.
                                int r = rand.Next(0, playerIndicies.Count);

                                player.indexBeingControlled = playerIndicies[r];
                                GameManager.hockeyPlayerList[playerIndicies[r]].isControlled = true;
                                GameManager.hockeyPlayerList[playerIndicies[r]].controllerIndex = player.id;
                                
                            }

                            break;

                        case GameManager.gameState.movingIntoPosition:

                            // Same puck-nearest search as in playingNormal, but the first loop
                            // does not skip controlled skaters. The isControlled check in the
                            // second loop excludes them instead. The team and sentinel are reset
                            // to the values they already hold.
                            if (!GameManager.hockeyPlayerList[player.indexBeingControlled].hasPuck)
                            {
                                teamToCycle = HockeyMan.Team.home;
                                closest = 10000;

                                if (player.playerTeam == Player.team.away)
                                    teamToCycle = HockeyMan.Team.away;

                                foreach (HockeyMan hm in GameManager.hockeyPlayerList)
                                {
                                    if (hm.team == teamToCycle)
                                    {
                                        if (hm.playerSize != HockeyMan.CharacterSize.Goalie)
                                        {

                                            float thisDistance = Vector2.Distance(hm.body.Position, PhysicsManager.puckList[0].body.Position);

                                            if (thisDistance < closest)
                                            {
                                                closest = thisDistance;
                                                playerIndicies.Insert(0, (int)hm.playerIndex);
                                            }
                                            else
                                            {
                                                playerIndicies.Add((int)hm.playerIndex);
                                            }

                                        }
                                    }

                                }

                                foreach (int index in playerIndicies)
                                {
                                    if (!GameManager.hockeyPlayerList[index].isControlled)
                                    {
                                        if (GameManager.hockeyPlayerList[index].state != HockeyMan.CharacterState.fallen &&
                                            GameManager.hockeyPlayerList[index].state != HockeyMan.CharacterState.injured)
                                        {
                                            GameManager.hockeyPlayerList[player.indexBeingControlled].isAccelerating = false;
                                            GameManager.hockeyPlayerList[player.indexBeingControlled].isControlled = false;
                                            player.indexBeingControlled = index;
                                            GameManager.hockeyPlayerList[index].isControlled = true;
                                            GameManager.hockeyPlayerList[index].controllerIndex = player.id;
                                            break;
                                        }
                                    }
                                }
                            }

                            break;
                    }
                }

            }
        }

        
        /// <summary>
        /// Forwards a face-off swipe to the skater at this index of hockeyPlayerList.
        /// </summary>
        static public void triggerFaceOffSwipe(int playerControlIndex)
        {
            
            GameManager.hockeyPlayerList[playerControlIndex].faceOffSwipe();
        }

        /// <summary>
        /// Decides each call whether the mouse aims a shot at the opposing goal or a pass to a
        /// teammate. Both found flags are cleared first, so a result from an earlier frame never
        /// carries over. A shot takes priority: the teammate search only runs when no goal is under
        /// the cursor.
        /// </summary>
        static public void handleMouseTarget(int playerIndex)
        {
            GameManager.hockeyPlayerList[playerIndex].mousePassFound = false;
            GameManager.hockeyPlayerList[playerIndex].mouseShotFound = false;
            float closestDistance = 300;
            // Converts the cursor from screen pixels to world pixels by adding the camera's
            // top-left position.
            Vector2 mouseLocation = Camera.Position + new Vector2(mouse.X, mouse.Y);

            if (GameManager.hockeyPlayerList[playerIndex].team == HockeyMan.Team.home)
            {
                // Home aims at the away goal in periods 1 and 3 and at the home goal in any other
                // period. The home side's goal spots are shifted 25 px along X; the away side uses
                // the spots unshifted.
                if(GameManager.period == 1 || GameManager.period == 3)
                {    
                
                    if (Vector2.Distance(mouseLocation, GameManager.GoalCenterSpotAway+new Vector2(25,0)) <= mouseGoalTargetRadius)
                    {
                        GameManager.hockeyPlayerList[playerIndex].mouseShotFound = true;
                    }
                }
                    else
                    {
                         if (Vector2.Distance(mouseLocation, GameManager.GoalCenterSpotHome-new Vector2(25,0)) <= mouseGoalTargetRadius)
                        {
                            GameManager.hockeyPlayerList[playerIndex].mouseShotFound = true;
                        }
                    }
                
            }
            else
            {
                // The away team's targets mirror the home team's: the home goal in periods 1 and
                // 3, the away goal otherwise.
                if (GameManager.period == 1 || GameManager.period == 3)
                {   
                    if (Vector2.Distance(mouseLocation, GameManager.GoalCenterSpotHome) <= mouseGoalTargetRadius)
                    {
                        GameManager.hockeyPlayerList[playerIndex].mouseShotFound = true;
                    }
                }
                    else
                    {
                         if (Vector2.Distance(mouseLocation, GameManager.GoalCenterSpotAway) <= mouseGoalTargetRadius)
                        {
                            GameManager.hockeyPlayerList[playerIndex].mouseShotFound = true;
                        }
                    }
            }
            
            
                if(!GameManager.hockeyPlayerList[playerIndex].mouseShotFound)
                 {
                    foreach (HockeyMan hm in GameManager.hockeyPlayerList)
                    {
                        // Eligible pass targets are teammates other than this skater who are not
                        // fallen, injured or goalies.
                        if (hm.team == GameManager.hockeyPlayerList[playerIndex].team && 
                            hm.state != HockeyMan.CharacterState.fallen &&
                            hm.state != HockeyMan.CharacterState.injured && 
                            hm.playerSize != HockeyMan.CharacterSize.Goalie && 
                            hm.playerIndex != playerIndex)
                        {

                            float thisDistance = Vector2.Distance(mouseLocation, ConvertUnits.ToDisplayUnits(hm.body.Position));

                            // closestDistance starts at 300, which is above the 100 px pass
                            // radius, so the radius is the real limit. Because the comparison uses
                            // <=, a later skater at an equal distance replaces an earlier one.
                            if (thisDistance <= mousePassTargetRadius)
                            {
                                if (thisDistance <= closestDistance)
                                {
                                    closestDistance = thisDistance;
                                    GameManager.hockeyPlayerList[playerIndex].mousePassFound = true;
                                    Vector2 targetV = ConvertUnits.ToDisplayUnits(hm.body.Position) - ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[playerIndex].body.Position);

                                    if (targetV != Vector2.Zero)
                                    {
                                        targetV.Normalize();
                                    }

                                    float distanceToTarget = Vector2.Distance(ConvertUnits.ToDisplayUnits(hm.body.Position), ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[playerIndex].body.Position));
                                    // Lead time grows with distance. A teammate 300 px away gives
                                    // 300 / 600 * 0.5 = 0.25, so the aim point moves ahead by a
                                    // quarter of the teammate's display-unit velocity.
                                    float time = distanceToTarget / 600f * 0.5f; 

                                    Vector2 newTargetV2 = ConvertUnits.ToDisplayUnits(hm.body.Position) + ConvertUnits.ToDisplayUnits(hm.body.LinearVelocity) * time - ConvertUnits.ToDisplayUnits(GameManager.hockeyPlayerList[playerIndex].body.Position);

                                    if (newTargetV2 != Vector2.Zero)
                                    {
                                        newTargetV2.Normalize();
                                    }

                                    // Three results are stored. passingTargetLocation is the
                                    // teammate's current spot, aimingVector is the led direction,
                                    // and passAssistanceVector is the unled direction.
                                    GameManager.hockeyPlayerList[playerIndex].passingTargetLocation = ConvertUnits.ToDisplayUnits(hm.body.Position);
                                    GameManager.hockeyPlayerList[playerIndex].aimingVector = newTargetV2;
                                    GameManager.hockeyPlayerList[playerIndex].passAssistanceVector = targetV;
                                }
                            }

                        }
                    }
                }
            
            
        }

        /// <summary>
        /// Chooses a shot on goal or a pass target from the skater's facing rather than the mouse.
        /// myPosition is compared with fixed pixel coordinates, so it must already be in display
        /// units. If the aim falls inside the goal cone, the pass search is skipped and no pass
        /// target is reported.
        /// </summary>
        static public void findNearestPassTarget(Vector2 myPosition, float rotation, HockeyMan.Team team, int thisPlayerIndex)
        {
            Vector2 aimingVectorN = GameManager.AngleToVector(rotation);
            float dotResult = 0;
            // The second assignment overrides the first, so the pass cone uses 0.95, about 18.2
            // degrees either side of the facing.
            float maxCosAngle = 0.9848f;
            maxCosAngle = 0.95f;
            Vector2 passTargetLocation = new Vector2(0, 0);
            bool passTargetFound = false;
            Vector2 passAssistV = Vector2.Zero;

            bool goalTargeted = false;
            Vector2 goal = Vector2.Zero;
            Vector2 goalPost1 = Vector2.Zero;
            Vector2 goalPost2 = Vector2.Zero;


            // The away team shoots at x = 212 in periods 1 and 3 and at x = 2032 otherwise; home
            // is the reverse. The posts sit 82 px above and below the centre at y = 458.
            if (team == HockeyMan.Team.away)
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    goalPost1 = new Vector2(212, 376);
                    goalPost2 = new Vector2(212, 540);
                    goal = new Vector2(212, 458);

                }
                else
                {
                    goalPost1 = new Vector2(2032, 376);
                    goalPost2 = new Vector2(2032, 540);
                    goal = new Vector2(2032, 458);

                }
            }
            else
            {
                if (GameManager.period == 1 || GameManager.period == 3)
                {
                    goalPost1 = new Vector2(2032, 376);
                    goalPost2 = new Vector2(2032, 540);
                    goal = new Vector2(2032, 458);

                }
                else
                {
                    goalPost1 = new Vector2(212, 376);
                    goalPost2 = new Vector2(212, 540);
                    goal = new Vector2(212, 458);
                }
            }

            // Goal aiming is only tested within 600 px of the goal centre. Farther out,
            // goalTargeted stays false and GameManager.goalTargeted keeps the value from the last
            // call that reached this block.
            if (Vector2.Distance(myPosition, goal) <= 600)
            {

                Vector2 ALine = goalPost1 - myPosition;
                Vector2 BLine = goalPost2 - myPosition;
                Vector2 myLine = goal - myPosition;
                GameManager.debugV1 = ALine;
                GameManager.debugV2 = BLine;
              
                // This is the unsigned angle between the lines to the two posts, halved to get a
                // half-width around the line to the goal centre. Straight out from the goal at 600
                // px, the posts are 164 px apart, so the half-angle is about 7.8 degrees. The 5
                // degree buffer widens that to about 12.8 degrees.
                float r = (float)Math.Abs(AngleBetween(ALine, BLine));
                r = r * 0.5f;
                float buffer = MathHelper.ToRadians(5);
                // The post half-angle is published without the buffer, while the test below uses
                // the buffered cone.
                GameManager.angleBetweenPosts = r;
                float maxCosAngleGoal = (float)Math.Cos(r + buffer);

                if (aimingVectorN != Vector2.Zero)
                    aimingVectorN.Normalize();

                if (myLine != Vector2.Zero)
                    myLine.Normalize();

                // A dot product of unit vectors at least cos(r + buffer) means the facing lies
                // within r + buffer of the line to the goal centre. With the 12.8-degree cone
                // described above, the threshold is about 0.975.
                if (Vector2.Dot(aimingVectorN, myLine) >= maxCosAngleGoal)
                {
                    goalTargeted = true;
                    GameManager.goalTargeted = true;
                }
                else
                    GameManager.goalTargeted = false;
            }

            // When the goal is targeted, the pass search is skipped, so passTargetFound stays
            // false and the pass target is cleared below.
            if (!goalTargeted)
            { 
            
            

            if (aimingVectorN != Vector2.Zero)
                aimingVectorN.Normalize();

            foreach (HockeyMan hm in GameManager.hockeyPlayerList)
            {
                if (hm.team == team)
                {
                    // Referees are excluded here as well as goalies and this skater. Fallen and
                    // injured teammates are not filtered out on this path.
                    if (hm.playerSize != HockeyMan.CharacterSize.referee)
                    {
                        if (hm.playerSize != HockeyMan.CharacterSize.Goalie)
                        {
                            if (hm.playerIndex != thisPlayerIndex)
                            {
                               
                                
                                float distance = Vector2.Distance(ConvertUnits.ToDisplayUnits(hm.body.Position), myPosition);
                                // Same lead-time formula as the mouse path: half of distance /
                                // 600.
                                float time = distance / 600 * 0.5f;

                                Vector2 targetV = ConvertUnits.ToDisplayUnits(hm.body.Position) - myPosition;

                                // The 600 px range is checked on the current offset, before the
                                // velocity lead is added.
                                if (targetV.Length() <= 600)
                                {
                                    targetV += ConvertUnits.ToDisplayUnits(hm.body.LinearVelocity)*time; //extra bit added for shooting weighin
                                    targetV.Normalize();

                                    float thisDot = Vector2.Dot(aimingVectorN, targetV);

                                    // dotResult starts at 0, so only the 0.95 cone limits the
                                    // first match. The winner is the teammate best aligned with
                                    // the facing, not the nearest; on an exact tie the later one
                                    // wins.
                                    if (thisDot >= maxCosAngle && thisDot >= dotResult)
                                    {
                                        dotResult = thisDot;
                                        passTargetFound = true;
                                        passTargetLocation = ConvertUnits.ToDisplayUnits(hm.body.Position);
                                        passAssistV = targetV;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            }

            // On failure only the found flag and location are reset; passAssistanceVector keeps
            // its previous value.
            if (passTargetFound)
            {
                GameManager.hockeyPlayerList[thisPlayerIndex].passingTargetFound = true;
                GameManager.hockeyPlayerList[thisPlayerIndex].passingTargetLocation = passTargetLocation;
                GameManager.hockeyPlayerList[thisPlayerIndex].passAssistanceVector = passAssistV;
            }
            else
            {
                GameManager.hockeyPlayerList[thisPlayerIndex].passingTargetFound = false;
                GameManager.hockeyPlayerList[thisPlayerIndex].passingTargetLocation = new Vector2(0, 0);
            }

           
        }

        /// <summary>
        /// Finds the teammate under the cursor using the same eligibility, radius and tie rule as
        /// the mouse pass search, and draws a translucent blue marker on them. No goal check is
        /// made, so the marker can appear while handleMouseTarget reports a shot. Like any
        /// SpriteBatch.Draw call, it must run between Begin and End.
        /// </summary>
        static public void drawPlayerHighlighter(SpriteBatch spriteBatch, HockeyMan.Team playerTeam, int playerID)
        {
            
            float closestDistance = 300;
            Vector2 worldMouseLocation = Camera.Position + new Vector2(mouse.X, mouse.Y);
            Vector2 highlightLocation = Vector2.Zero;
            bool playerFound = false;

            foreach(HockeyMan hm in GameManager.hockeyPlayerList)
            {
                if (hm.team == playerTeam)
                {
                    if (hm.playerIndex != playerID)
                    {
                        if (hm.playerSize != HockeyMan.CharacterSize.Goalie)
                        {
                            if (hm.state != HockeyMan.CharacterState.fallen)
                            {
                                if (hm.state != HockeyMan.CharacterState.injured)
                                {

                                    float thisDistance = Vector2.Distance(worldMouseLocation, ConvertUnits.ToDisplayUnits(hm.body.Position));

                                    if (thisDistance <= mousePassTargetRadius)
                                    {
                                        if (thisDistance <= closestDistance)
                                        {
                                            closestDistance = thisDistance;
                                            playerFound = true;
                                            highlightLocation = ConvertUnits.ToDisplayUnits(hm.body.Position);
                                        }

                                    }
                                }
                            }

                        }
                    }
                }
            }

            if (playerFound)
            {
                // The 25x25 source region is drawn with its centre (12, 12) as origin at scale 4,
                // about 100 px across. It is placed at the camera-transformed position nudged by
                // (-4, -10), at 60% opacity and layer depth 1.
                spriteBatch.Draw(Game1.Assets, Camera.Transform(highlightLocation) + new Vector2(-4, -10), new Rectangle(125, 225, 25, 25), Color.Blue*0.6f, 0, new Vector2(12, 12), 4, SpriteEffects.None, 1);
            }
        }


        /// <summary>
        /// Signed angle in radians from vector1 to vector2, in the range -π to π, computed as atan2
        /// of the 2D cross product over the dot product. Example: (1,0) to (0,1) gives sin 1 and
        /// cos 0, so π/2. Swapping the arguments flips the sign, and a zero vector gives atan2(0,
        /// 0), which is 0.
        /// </summary>
        static public double AngleBetween(Vector2 vector1, Vector2 vector2)
        {
            double sin = vector1.X * vector2.Y - vector2.X * vector1.Y;
            double cos = vector1.X * vector2.X + vector1.Y * vector2.Y;

            return Math.Atan2(sin, cos);
        }

       /// <summary>
       /// Enters the menu state and remembers the state it left. Calling it again while already in
       /// the menu does not overwrite the saved state with Menu, though the pause sound still
       /// plays.
       /// </summary>
       static public void pauseGame()
        {
            if (GameManager.currentGameState != GameManager.gameState.Menu)
            {
                savedGameState = GameManager.currentGameState;

                GameManager.currentGameState = GameManager.gameState.Menu;
                MusicManager.pauseAllMusic();
            }

            // SoundEffect.Play takes volume, pitch and pan; this plays at 40% of the menu's
            // effects volume with no pitch shift, centred.
            Game1.pause.Play(0.4f * MenuManager.sfxVolume, 0, 0);
        }

         /// <summary>
         /// Restores the state stored by pauseGame; if pauseGame never saved one, the field's
         /// default playingNormal is used. It also resets the options menu to its main page and
         /// first slot, so the next pause opens at the top.
         /// </summary>
         static public void unPause()
        {
             GameManager.currentGameState = savedGameState;
             MusicManager.unPauseAllMusic();
             OptionsMenu.subMenu = OptionsMenu.SubMenu.main;
             OptionsMenu.currentSlot = 0;
             Game1.pause.Play(0.4f * MenuManager.sfxVolume, 0, 0);
        }
        
    }
}
