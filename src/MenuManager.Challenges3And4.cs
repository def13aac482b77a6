/*
 * Two static entry points set up and start the third and fourth challenge games from the menu's
 * current selections. Both follow the same path: flag the challenge mode, give the goalies their
 * team textures, reset the camera, silence the intro track, open the top wall's collisions, enter
 * warm-up with a fresh period timer, size and tune the skaters, copy team handles and colors to
 * the overlay, rebuild the human player lists from the mouse and pad choices, seed the puck's last
 * controllers and switch to playing. They differ in the roster step. Challenge 3 adds sixteen
 * randomly sized skaters before its difficulty pass, while challenge 4 keeps the roster and halves
 * the mass of every body that is not a goalie or referee after sizing. Both rely on shared static
 * state in which hockeyPlayerList slots 0 to 3 are sized as home skaters, 4 and 5 as goalies, and
 * 6 to 9 as away skaters.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using FarseerPhysics.Dynamics;
using FarseerPhysics;
using FarseerPhysics.Collision;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Common;
using FarseerPhysics.Factories;
using FarseerPhysics.SamplesFramework;
using FarseerPhysics.Controllers;
using FarseerPhysics.Dynamics.Joints;


namespace BloodHockey
{
    static partial class MenuManager
    {
        /// <summary>
        /// Starts challenge mode 3 by running the shared setup and adding eight extra skaters per
        /// side, each with a random size. The difficulty pass runs after they are added, so it
        /// reaches them too.
        /// </summary>
        public static void startChallengeGame3()	//called when "PLAY GAME" on Hockey Sticks menu is selected
        {       GameManager.ChallengeMode3_Enabled = true;
                //PUT TEAM TEXTURES IN GAME FOR GOALIE
                HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;
                // Both goalie textures are read from TeamManager.teamList at the menu's homeTeam
                // and awayTeam indices, so those indices must be valid entries in that list.
                AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;



                //reset camera position and zoom in case you were duking
                Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
                // The camera position is the point (1122, 457) minus ScreenCenter. With a
                // ScreenCenter of (640, 360), for example, that gives (482, 97). Both zoom values
                // are then reset so that a zoom left over from the previous state does not carry
                // into the match.
                Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
                Camera.Zoom = 1.0f;
                //stop intro music if still playing
                StoryManager.introTrack.Stop();
                // The volume is zeroed as well as the track being stopped, so anything that later
                // reads introTrackVolume sees it as silent.
                StoryManager.introTrackVolume = 0.0f;
                //turn on collisions on home gate cuz CHALLENGE MODE 3 IS ON!
                Rink.gateClosed = false;
                // Category.All makes this wall fixture collide with every Farseer collision
                // category, so all bodies hit it for this mode.
                Rink.topWall2.CollidesWith = Category.All;

                GameManager.currentGameState = GameManager.gameState.warmUp;
                // The period timer is sixty times the menu's periodLength, so a periodLength of 3
                // gives 180. The game always starts in warm-up rather than in live play.
                GameManager.periodTime = 60 * periodLength;


                //CHARACTER SIZE!!!!!
                    if (HomeFour.size == 0) { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
                    // Each menu slot's size value of 0, 1 or 2 picks Skinny, Normal or Fat for a
                    // fixed list index: HomeFour maps to 0, HomeThree to 1, HomeTwo to 2 and
                    // HomeOne to 3. Any other value leaves that skater's size as it was.
                    if (HomeFour.size == 1) { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
                    if (HomeFour.size == 2) { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

                    if (HomeThree.size == 0) { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
                    if (HomeThree.size == 1) { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
                    if (HomeThree.size == 2) { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

                    if (HomeTwo.size == 0) { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
                    if (HomeTwo.size == 1) { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
                    if (HomeTwo.size == 2) { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

                    if (HomeOne.size == 0) { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
                    if (HomeOne.size == 1) { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
                    if (HomeOne.size == 2) { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

                    // The away slots follow the same pattern with awayTeam: AwayFour maps to index
                    // 6, AwayThree to 7, AwayTwo to 8 and AwayOne to 9.
                    if (AwayFour.size == 0) { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
                    if (AwayFour.size == 1) { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
                    if (AwayFour.size == 2) { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

                    if (AwayThree.size == 0) { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
                    if (AwayThree.size == 1) { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
                    if (AwayThree.size == 2) { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

                    if (AwayTwo.size == 0) { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
                    if (AwayTwo.size == 1) { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
                    if (AwayTwo.size == 2) { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

                    if (AwayOne.size == 0) { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
                    if (AwayOne.size == 1) { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
                    if (AwayOne.size == 2) { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

                    // Slots 4 and 5 are always given the Goalie size, whatever the menu holds, and
                    // the difficulty block below relies on these two indices when it sets goalie
                    // mass.
                    GameManager.hockeyPlayerList[4].setPlayerSize(HockeyMan.CharacterSize.Goalie, homeTeam);    //goalie
                    GameManager.hockeyPlayerList[5].setPlayerSize(HockeyMan.CharacterSize.Goalie, awayTeam);    //goalie

                    // One Random instance serves both loops. Next(0, 3) returns 0, 1 or 2, so each
                    // skater lands in exactly one of the three size cases.
                    System.Random rand = new System.Random();
                    for (int i = 0; i < 8; i++)                       //home Skaters
                    {
                        // The eight home skaters get ids 11 through 18 (11 + i) and are appended
                        // after the existing roster, so they sit at list index 10 and above.
                        HockeyMan skater = new HockeyMan(new Vector2(1240, 100), Game1.Normal, new Microsoft.Xna.Framework.Rectangle(0, 0, 25, 25),
                                               Vector2.Zero, FarseerPhysics.Dynamics.BodyType.Dynamic, 11 + i, HockeyMan.Team.home, true);
                        GameManager.hockeyPlayerList.Add(skater);
                        // The pixel position is converted to simulation units before being given
                        // to the body. Its x coordinate steps left by 60 pixels per skater: i = 0
                        // gives 980 and i = 7 gives 560, all at y = 80.
                        skater.body.Position = ConvertUnits.ToSimUnits(new Vector2(980 - (60 * i), 80));
                        skater.worldLocation = new Vector2(-5000, -5000);
                        skater.direction = HockeyMan.CharacterDirection.right;
                        skater.effect = Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally;
                        skater.playerSize = HockeyMan.CharacterSize.Normal;
                        // The first four skaters take face-off spots 0 to 3 shifted 100 pixels
                        // left. Skaters 4 to 6 reuse spots 1 to 3 shifted 200 left; for example, i
                        // = 5 gives FaceOffPositionsLeft1[2] + (-200, 0). The last skater takes
                        // spot 0 shifted 500 left.
                        if (i < 4) skater.startingPosition = GameManager.FaceOffPositionsLeft1[i] + new Vector2((-100), 0);
                        else if (i < 7) skater.startingPosition = GameManager.FaceOffPositionsLeft1[i - 3] + new Vector2((-200), 0);
                        else skater.startingPosition = GameManager.FaceOffPositionsLeft1[0] + new Vector2((-500), 0);

                        // The size is drawn after playerSize has been set to Normal above, so each
                        // skater ends with the random Skinny, Normal or Fat size applied through
                        // setPlayerSize.
                        switch (rand.Next(0, 3))
                        {
                            case 0:
                                skater.setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
                                break;
                            case 1:
                                skater.setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
                                break;
                            case 2:
                                skater.setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);
                                break;
                        }



                        
                    }
                    // The away loop mirrors the home loop. These skaters get ids 19 through 26 and
                    // the FatRed texture, and they keep whatever direction and sprite effect the
                    // constructor gives them.
                    for (int i = 0; i < 8; i++) //away skaters
                    {
                        HockeyMan skater = new HockeyMan(new Vector2(1240, 300), Game1.FatRed, new Microsoft.Xna.Framework.Rectangle(0, 0, 25, 25),
                                               Vector2.Zero, FarseerPhysics.Dynamics.BodyType.Dynamic, 19 + i, HockeyMan.Team.away, true);
                        GameManager.hockeyPlayerList.Add(skater);
                        // The x coordinate steps right by 60 pixels per skater from 1280: i = 0
                        // gives 1280 and i = 7 gives 1700. This mirrors the home line around the
                        // space between 980 and 1280.
                        skater.body.Position = ConvertUnits.ToSimUnits(new Vector2(1280 + (60 * i), 80));
                        skater.worldLocation = new Vector2(-5000, -5000);
                        // Away starting spots come from FaceOffPositionsRight1 with the offsets
                        // pushed right instead: +100 for i below 4, +200 for spots 1 to 3 when i
                        // is 4 to 6, and +500 on spot 0 for the last skater.
                        if (i < 4) skater.startingPosition = GameManager.FaceOffPositionsRight1[i] + new Vector2((100), 0);
                        else if (i < 7) skater.startingPosition = GameManager.FaceOffPositionsRight1[i - 3] + new Vector2((200), 0);
                        else skater.startingPosition = GameManager.FaceOffPositionsRight1[0] + new Vector2((500), 0);

                        switch (rand.Next(0, 3))
                        {
                            case 0:
                                skater.setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
                                break;
                            case 1:
                                skater.setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
                                break;
                            case 2:
                                skater.setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);
                                break;
                        }


                       
                    }


                // goalieDifficulty sets both goalie masses: 2.88 at 1, 2 at 2 and 1.2 at 3. It
                // also sets the difficulty of every HockeyMan in the list, including the sixteen
                // just added. A value outside 1 to 3 skips all of this and leaves masses and
                // difficulty as they were.
                if (goalieDifficulty == 1) //easy
                {
                    GameManager.hockeyPlayerList[4].body.Mass = 2.88f;
                    GameManager.hockeyPlayerList[5].body.Mass = 2.88f;
                    foreach (HockeyMan g in GameManager.hockeyPlayerList)
                    {
                        //ALL SKATERS
                        g.changeDifficulty(HockeyMan.Difficulty.easy);
                        // Every tier sets the same counter threshold of 12 on every player; only
                        // the mass and the difficulty value change between tiers.
                        g.checkCounterTriggerThreshold = 12;
                    }
                }
                if (goalieDifficulty == 2) //medium
                {
                    GameManager.hockeyPlayerList[4].body.Mass = 2f;
                    GameManager.hockeyPlayerList[5].body.Mass = 2f;
                    foreach (HockeyMan g in GameManager.hockeyPlayerList)
                    {
                        //ALL SKATERS
                        g.changeDifficulty(HockeyMan.Difficulty.medium);
                        g.checkCounterTriggerThreshold = 12;
                    }
                }
                if (goalieDifficulty == 3) //hard
                {
                    GameManager.hockeyPlayerList[4].body.Mass = 1.2f;
                    GameManager.hockeyPlayerList[5].body.Mass = 1.2f;
                    foreach (HockeyMan g in GameManager.hockeyPlayerList)
                    {
                        //ALL SKATERS
                        g.changeDifficulty(HockeyMan.Difficulty.hard);
                        g.checkCounterTriggerThreshold = 12;
                    }
                }


                // The overlay takes its handles and colors straight from the selected team
                // entries, using the same indices as the goalie textures.
                Overlay.homeHandle = TeamManager.teamList[homeTeam].handle;
                Overlay.awayHandle = TeamManager.teamList[awayTeam].handle;
                Overlay.homeColor = TeamManager.teamList[homeTeam].teamColor;
                Overlay.awayColor = TeamManager.teamList[awayTeam].teamColor;


                //vicotry court indicators
                GameManager.victoryColorIndicator_HOME = homeTeam;
                // The indicators store the team indices themselves, not colors, so whatever reads
                // them must resolve them through the team list.
                GameManager.victoryColorIndicator_AWAY = awayTeam;


                //NEW PLAYER ASIGNMENT-------------------------------------------------NEW PLAYER ASIGNMENT----------------------------------
                int homePlayers = 0; int awayPlayers = 0;
                //re-initialize lists
                GameManager.playerList.Clear();
                // All three player lists are emptied before any newPlayer call, so players from an
                // earlier start do not remain alongside the new ones.
                GameManager.AwayPlayerList.Clear();
                GameManager.HomePlayerList.Clear();
                //mouse

                GameManager.hockeyPlayerList[0].isControlled = false;
                // The mouse choice is handled first and uses the keyboard control method. A
                // Neutral choice only hides the cursor and adds no player.
                if (MouseChoice == TeamChoice.Neutral)
                {
                    Game1.thisGame.IsMouseVisible = false;
                }
                else if (MouseChoice == TeamChoice.Home)
                {
                    // Home human players fill hockeyPlayerList indices from 0 upward, one per
                    // input device assigned to home, in the order mouse, then pads 1 to 4.
                    GameManager.newPlayer(homePlayers, Player.controlMethod.keyboard, Player.team.home);
                    homePlayers++;
                }
                else if (MouseChoice == TeamChoice.Away)
                {
                    // Away human players start at index 6, the first away skater slot, and count
                    // upward from there.
                    GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.keyboard, Player.team.away);
                    awayPlayers++;
                }

                //pad 1
                if (Pad1Choice != TeamChoice.Neutral)
                {
                    // Each pad that is not Neutral joins home or away at the next free index for
                    // that side. For example, mouse Home, pad 1 Away and pad 2 Home give newPlayer
                    // calls at indices 0, 6 and 1.
                    if (Pad1Choice == TeamChoice.Home)
                    {
                        GameManager.newPlayer(homePlayers, Player.controlMethod.gp1, Player.team.home);
                        homePlayers++;
                    }
                    else
                    {
                        GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp1, Player.team.away);
                        awayPlayers++;
                    }
                }
                //pad 2
                if (Pad2Choice != TeamChoice.Neutral)
                {
                    if (Pad2Choice == TeamChoice.Home)
                    {
                        GameManager.newPlayer(homePlayers, Player.controlMethod.gp2, Player.team.home);
                        homePlayers++;
                    }
                    else
                    {
                        GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp2, Player.team.away);
                        awayPlayers++;
                    }
                }
                //pad 3
                if (Pad3Choice != TeamChoice.Neutral)
                {
                    if (Pad3Choice == TeamChoice.Home)
                    {
                        GameManager.newPlayer(homePlayers, Player.controlMethod.gp3, Player.team.home);
                        homePlayers++;
                    }
                    else
                    {
                        GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp3, Player.team.away);
                        awayPlayers++;
                    }
                }
                //pad 4
                if (Pad4Choice != TeamChoice.Neutral)
                {
                    if (Pad4Choice == TeamChoice.Home)
                    {
                        GameManager.newPlayer(homePlayers, Player.controlMethod.gp4, Player.team.home);
                        homePlayers++;
                    }
                    else
                    {
                        GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp4, Player.team.away);
                        awayPlayers++;
                    }
                }
                //-------------------------------------------------------------------------------------------------------------
                GameManager.setPlayersControlled();
                // This runs after setPlayersControlled. The first home entry in playerList gives
                // its id to the puck, and the loop then stops; if no human is on home,
                // lastHomeControllerIndex keeps its earlier value.
                foreach (Player g in GameManager.playerList)
                {
                    if (g.playerTeam == Player.team.home)
                    {
                        //cheat - sets initial puck controller.  without it the game doesn't know which player scored if home's first goal is an own-goal
                        //works in conjunction with resetting lastHomeControllerIndex variable to 0 at the begining of every period.
                        PhysicsManager.puckList[0].lastHomeControllerIndex = g.id;
                        break;
                    }
                }
                foreach (Player g in GameManager.playerList)
                {
                    if (g.playerTeam == Player.team.away)
                    {
                        // This is the away counterpart: the first away entry in playerList gives
                        // its id to lastAwayControllerIndex. If there is no away human, the value
                        // is unchanged.
                        PhysicsManager.puckList[0].lastAwayControllerIndex = g.id;
                        //cheat - sets initial puck controller.  without it the game doesn't know which player scored if away's first goal is an own-goal
                        //works in conjunction with resetting lastAwayControllerIndex variable to 0 at the begining of every period.
                        break;
                    }
                }
                // The control state is switched only after all setup above has finished, so play
                // begins with the roster, lists and puck state in place.
                Game1.controlState = Game1.ControlState.PlayingGame;

                //play a random track
                System.Random rand3 = new System.Random();
                // A fresh Random picks a track number from 0 to 4, since the upper bound of Next
                // is exclusive.
                MusicManager.playNewTrack(rand3.Next(0, 5));
        }









        /// <summary>
        /// Starts challenge mode 4 with the same shared setup as challenge 3 but no extra skaters
        /// and no counter threshold. After sizing, it halves the mass of every non-goalie,
        /// non-referee body.
        /// </summary>
        public static void startChallengeGame4()	//called when "PLAY GAME" on Hockey Sticks menu is selected
        {
            GameManager.ChallengeMode4_Enabled = true;
            //PUT TEAM TEXTURES IN GAME FOR GOALIE
            HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;
            // As in challenge 3, the goalie textures come from the team list entries at homeTeam
            // and awayTeam.
            AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;


            //reset camera position and zoom in case you were duking
            Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
            Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
            // The camera gets the same reset as challenge 3: the point (1122, 457) offset by
            // ScreenCenter, with both zoom factors restored.
            Camera.Zoom = 1.0f;
            //stop intro music if still playing
            StoryManager.introTrack.Stop();
            StoryManager.introTrackVolume = 0.0f;
            //turn on collisions on home gate cuz CHALLENGE MODE 4 IS ON!
            Rink.gateClosed = false;
            // As in challenge 3, the top wall's fixture is set to collide with every category for
            // this mode.
            Rink.topWall2.CollidesWith = Category.All;

            GameManager.currentGameState = GameManager.gameState.warmUp;
            // As in challenge 3, the game enters warm-up with sixty times periodLength on the
            // timer.
            GameManager.periodTime = 60 * periodLength;

            
            // Here the difficulty pass runs before the sizing calls and before the mass halving,
            // and only over the existing roster. The goalie masses are the same per tier as in
            // challenge 3: 2.88, 2 or 1.2. A goalieDifficulty outside 1 to 3 changes nothing.
            if (goalieDifficulty == 1) //easy
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2.88f;
                GameManager.hockeyPlayerList[5].body.Mass = 2.88f;
                foreach (HockeyMan g in GameManager.hockeyPlayerList)
                {
                    //ALL SKATERS
                    g.changeDifficulty(HockeyMan.Difficulty.easy);
                }
            }
            if (goalieDifficulty == 2) //medium
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2f;
                GameManager.hockeyPlayerList[5].body.Mass = 2f;
                foreach (HockeyMan g in GameManager.hockeyPlayerList)
                {
                    //ALL SKATERS
                    g.changeDifficulty(HockeyMan.Difficulty.medium);
                }
            }
            if (goalieDifficulty == 3) //hard
            {
                GameManager.hockeyPlayerList[4].body.Mass = 1.2f;
                GameManager.hockeyPlayerList[5].body.Mass = 1.2f;
                foreach (HockeyMan g in GameManager.hockeyPlayerList)
                {
                    //ALL SKATERS
                    g.changeDifficulty(HockeyMan.Difficulty.hard);
                }
            }


            //CHARACTER SIZE!!!!!
            if (HomeFour.size == 0) { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
            // The size mapping is the same as in challenge 3: slots HomeFour to HomeOne map to
            // indices 0 to 3 and AwayFour to AwayOne to 6 to 9. Each value of 0, 1 or 2 gives
            // Skinny, Normal or Fat, and any other value leaves the size unchanged.
            if (HomeFour.size == 1) { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
            if (HomeFour.size == 2) { GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

            if (HomeThree.size == 0) { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
            if (HomeThree.size == 1) { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
            if (HomeThree.size == 2) { GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

            if (HomeTwo.size == 0) { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
            if (HomeTwo.size == 1) { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
            if (HomeTwo.size == 2) { GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

            if (HomeOne.size == 0) { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam); }
            if (HomeOne.size == 1) { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam); }
            if (HomeOne.size == 2) { GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam); }

            if (AwayFour.size == 0) { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
            if (AwayFour.size == 1) { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
            if (AwayFour.size == 2) { GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

            if (AwayThree.size == 0) { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
            if (AwayThree.size == 1) { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
            if (AwayThree.size == 2) { GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

            if (AwayTwo.size == 0) { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
            if (AwayTwo.size == 1) { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
            if (AwayTwo.size == 2) { GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }

            if (AwayOne.size == 0) { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam); }
            if (AwayOne.size == 1) { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam); }
            if (AwayOne.size == 2) { GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam); }


            // The goalies are sized last among the fixed slots, so the mass loop below can
            // recognise them by their Goalie size.
            GameManager.hockeyPlayerList[4].setPlayerSize(HockeyMan.CharacterSize.Goalie, homeTeam);    //goalie
            GameManager.hockeyPlayerList[5].setPlayerSize(HockeyMan.CharacterSize.Goalie, awayTeam);    //goalie


            // This halving runs after every size and difficulty call above, so it acts on the
            // masses those calls leave behind. A skater body with mass 4 at this point ends with
            // mass 2. Running the loop a second time would halve it again.
            foreach (HockeyMan g in GameManager.hockeyPlayerList) {
                // Bodies whose size is Goalie or referee keep their mass. For the goalies, this
                // means the 2.88, 2 or 1.2 set by the difficulty block survives unchanged.
                if (g.playerSize != HockeyMan.CharacterSize.Goalie && g.playerSize != HockeyMan.CharacterSize.referee) g.body.Mass *= 0.5f;
            }

            Overlay.homeHandle = TeamManager.teamList[homeTeam].handle;
            Overlay.awayHandle = TeamManager.teamList[awayTeam].handle;
            Overlay.homeColor = TeamManager.teamList[homeTeam].teamColor;
            // Overlay handles and colors are copied from the same team entries used for the goalie
            // textures.
            Overlay.awayColor = TeamManager.teamList[awayTeam].teamColor;


            //vicotry court indicators
            GameManager.victoryColorIndicator_HOME = homeTeam;
            // The victory indicators again hold team indices rather than colors.
            GameManager.victoryColorIndicator_AWAY = awayTeam;


            //NEW PLAYER ASIGNMENT-------------------------------------------------NEW PLAYER ASIGNMENT----------------------------------
            int homePlayers = 0; int awayPlayers = 0;
            //re-initialize lists
            GameManager.playerList.Clear();
            GameManager.AwayPlayerList.Clear();
            // All three player lists are cleared before reassignment, so only the devices chosen
            // now are entered.
            GameManager.HomePlayerList.Clear();
            //mouse

            GameManager.hockeyPlayerList[0].isControlled = false;
            // A Neutral mouse choice hides the cursor and adds no player; Home or Away adds a
            // keyboard-controlled player.
            if (MouseChoice == TeamChoice.Neutral)
            {
                Game1.thisGame.IsMouseVisible = false;
            }
            else if (MouseChoice == TeamChoice.Home)
            {
                GameManager.newPlayer(homePlayers, Player.controlMethod.keyboard, Player.team.home);
                homePlayers++;
            }
            else if (MouseChoice == TeamChoice.Away)
            {
                // The away index starts at 6, matching the first away skater slot sized above.
                GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.keyboard, Player.team.away);
                awayPlayers++;
            }

            //pad 1
            if (Pad1Choice != TeamChoice.Neutral)
            {
                // Pads are processed in order 1 to 4, and each takes the next free index on its
                // chosen side. For example, pads 1 and 3 both set to Away, with no earlier away
                // player, get indices 6 and 7.
                if (Pad1Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(homePlayers, Player.controlMethod.gp1, Player.team.home);
                    homePlayers++;
                }
                else
                {
                    GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp1, Player.team.away);
                    awayPlayers++;
                }
            }
            //pad 2
            if (Pad2Choice != TeamChoice.Neutral)
            {
                if (Pad2Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(homePlayers, Player.controlMethod.gp2, Player.team.home);
                    homePlayers++;
                }
                else
                {
                    GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp2, Player.team.away);
                    awayPlayers++;
                }
            }
            //pad 3
            if (Pad3Choice != TeamChoice.Neutral)
            {
                if (Pad3Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(homePlayers, Player.controlMethod.gp3, Player.team.home);
                    homePlayers++;
                }
                else
                {
                    GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp3, Player.team.away);
                    awayPlayers++;
                }
            }
            //pad 4
            if (Pad4Choice != TeamChoice.Neutral)
            {
                if (Pad4Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(homePlayers, Player.controlMethod.gp4, Player.team.home);
                    homePlayers++;
                }
                else
                {
                    GameManager.newPlayer(6 + awayPlayers, Player.controlMethod.gp4, Player.team.away);
                    awayPlayers++;
                }
            }
            //-------------------------------------------------------------------------------------------------------------
            GameManager.setPlayersControlled();
            // The first home human in playerList seeds the puck's home controller; with no home
            // human the index keeps its earlier value.
            foreach (Player g in GameManager.playerList)
            {
                if (g.playerTeam == Player.team.home)
                {
                    //cheat - sets initial puck controller.  without it the game doesn't know which player scored if home's first goal is an own-goal
                    //works in conjunction with resetting lastHomeControllerIndex variable to 0 at the begining of every period.
                    PhysicsManager.puckList[0].lastHomeControllerIndex = g.id;
                    break;
                }
            }
            foreach (Player g in GameManager.playerList)
            {
                if (g.playerTeam == Player.team.away)
                {
                    // The first away human seeds the away controller in the same way.
                    PhysicsManager.puckList[0].lastAwayControllerIndex = g.id;
                    //cheat - sets initial puck controller.  without it the game doesn't know which player scored if away's first goal is an own-goal
                    //works in conjunction with resetting lastAwayControllerIndex variable to 0 at the begining of every period.
                    break;
                }
            }
            // The switch to playing happens last, after the lists and puck state are filled.
            Game1.controlState = Game1.ControlState.PlayingGame;

            //play a random track
            System.Random rand3 = new System.Random();
            // Next(0, 5) yields a track number from 0 to 4, so one of five tracks starts.
            MusicManager.playNewTrack(rand3.Next(0, 5));
        }
    }
}
