/*
 * Starts the two challenge match modes from the menu's current selections, which are held in
 * static fields such as homeTeam, awayTeam, goalieDifficulty, periodLength, the per-slot sizes and
 * the mouse and pad team choices. Each method runs the same sequence. It sets its own challenge
 * flag and resets the camera, intro music, rink wall and period clock. Next it sizes the fixed
 * roster slots in GameManager.hockeyPlayerList, applies goalie mass and difficulty, and builds the
 * human Player list. After that it seeds the puck's last-controller ids, switches to PlayingGame
 * and starts a random music track. Challenge 1 also appends four extra fat away skaters before the
 * difficulty step, so they pick up the chosen difficulty too. Challenge 2 applies difficulty
 * before sizing.
 */
using System;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Dynamics.Joints;
using FarseerPhysics.Factories;
using FarseerPhysics.Common;
using FarseerPhysics.SamplesFramework;
using FarseerPhysics.Collision;
using FarseerPhysics.Controllers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace BloodHockey
{
    static partial class MenuManager
    {

        /// <summary>
        /// Sets up challenge 1, in which the away side gets four extra fat skaters on top of the
        /// normal lineup. The code assumes a fixed layout in hockeyPlayerList: indices 0-3 are home
        /// skaters, 4 is the home goalie, 5 is the away goalie and 6-9 are away skaters. homeTeam
        /// and awayTeam must be valid indices into TeamManager.teamList, because they are used
        /// there many times.
        /// </summary>
        public static void startChallengeGame1()
        {
            //start new game
            GameManager.ChallengeMode1_Enabled = true;

            //set teams
            HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;
            // Goalie sprites come from the selected teams' entries, so the goalies match the
            // chosen teams before any player is resized.
            AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;

            //center camera
            Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
            // Subtracting ScreenCenter from the world point (1122, 457) places that point in the
            // middle of the screen. The resolution factor is kept apart from Zoom, so resetting
            // Zoom to 1 does not undo resolution scaling.
            Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
            Camera.Zoom = 1f; //may be using to recalibrate camera after story mode

            // Stopping the intro track and zeroing its volume keeps it from playing under the
            // match music started at the end of this method.
            StoryManager.introTrack.Stop();
            StoryManager.introTrackVolume = 0f;
            
            // Opens the gate and makes topWall2 collide with every category, so all bodies are
            // blocked by that wall again during the match.
            Rink.gateClosed = false;
            Rink.topWall2.CollidesWith = Category.All;

            // Warm-up comes first. The clock is 60 times periodLength, so a periodLength of 3
            // gives a periodTime of 180.
            GameManager.currentGameState = GameManager.gameState.warmUp;
            GameManager.periodTime = (60 * periodLength);

            // Size code 0 maps to Skinny, 1 to Normal and 2 to Fat, and at most one line of each
            // group can match. Any other value leaves that player's size as it was. Slot names run
            // in reverse of the list indices: HomeFour is index 0 and HomeOne is index 3.
            if (HomeFour.size == 0) GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (HomeFour.size == 1) GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (HomeFour.size == 2) GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            if (HomeThree.size == 0) GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (HomeThree.size == 1) GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (HomeThree.size == 2) GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            if (HomeTwo.size == 0) GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (HomeTwo.size == 1) GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (HomeTwo.size == 2) GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            if (HomeOne.size == 0) GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
            if (HomeOne.size == 1) GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
            if (HomeOne.size == 2) GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

            // The away slots follow the same reversed order: AwayFour is index 6 and AwayOne is
            // index 9. They are sized with awayTeam.
            if (AwayFour.size == 0) GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (AwayFour.size == 1) GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (AwayFour.size == 2) GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            if (AwayThree.size == 0) GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (AwayThree.size == 1) GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (AwayThree.size == 2) GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            if (AwayTwo.size == 0) GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (AwayTwo.size == 1) GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (AwayTwo.size == 2) GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            if (AwayOne.size == 0) GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
            if (AwayOne.size == 1) GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
            if (AwayOne.size == 2) GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);


            // Indices 4 and 5 are always set to the Goalie size, whatever the slot selections are.
            GameManager.hockeyPlayerList[4].setPlayerSize(HockeyMan.CharacterSize.Goalie, homeTeam);
            GameManager.hockeyPlayerList[5].setPlayerSize(HockeyMan.CharacterSize.Goalie, awayTeam);

            //add 4 extra away players
            for (int i = 0; i < 4; i++)
            {
                // Each extra skater gets id 11 + i, which gives ids 11 to 14. All are built as
                // away-team players with the FatRed texture and a 25 by 25 source rectangle. The
                // body is then moved along a row at pixel y 80: i = 0 gives x 1312 and i = 3 gives
                // x 1612. ConvertUnits turns these pixels into Farseer simulation units.
                HockeyMan player = new HockeyMan(new Vector2(1240, 300), Game1.FatRed, new Rectangle(0, 0, 25, 25), Vector2.Zero, BodyType.Dynamic, (11 + i), HockeyMan.Team.away, true);
                GameManager.hockeyPlayerList.Add(player);
                player.body.Position = ConvertUnits.ToSimUnits(new Vector2(1312 + 100*i, 80));
                // worldLocation is parked far off-screen at (-5000, -5000). startingPosition reads
                // FaceOffPositionsRight1[0..3] and shifts each entry 100 pixels right, so that
                // array must hold at least four entries.
                player.worldLocation = new Vector2(-5000, -5000);
                player.startingPosition = GameManager.FaceOffPositionsRight1[i] + new Vector2(100, 0);
                // The Fat size is applied through setPlayerSize and also written to playerSize
                // directly, so the field reads Fat even if setPlayerSize does not set it for these
                // extra players.
                player.setPlayerSize(HockeyMan.CharacterSize.Fat,awayTeam);
                player.playerSize = HockeyMan.CharacterSize.Fat;
            }

            // goalieDifficulty 1, 2 and 3 set both goalie masses to 2.88, 2 and 1.2, so the
            // goalies get lighter as difficulty rises. Any other value leaves masses and
            // difficulty untouched. The loop runs over the whole list after the extras were added,
            // so all four extras get the same difficulty.
            if (goalieDifficulty == 1)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2.88f;
                GameManager.hockeyPlayerList[5].body.Mass = 2.88f;

                foreach (HockeyMan hockeyMan in GameManager.hockeyPlayerList)
                {
                    hockeyMan.changeDifficulty(HockeyMan.Difficulty.easy);
                }
            }

            // Medium: goalie mass 2, and every listed player gets medium difficulty.
            if (goalieDifficulty == 2)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2f;
                GameManager.hockeyPlayerList[5].body.Mass = 2f;

                foreach (HockeyMan hockeyMan in GameManager.hockeyPlayerList)
                {
                    hockeyMan.changeDifficulty(HockeyMan.Difficulty.medium);
                }
            }

            // Hard: the lightest goalie mass of the three settings, and every listed player gets
            // hard difficulty.
            if (goalieDifficulty == 3)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 1.2f;
                GameManager.hockeyPlayerList[5].body.Mass = 1.2f;

                foreach (HockeyMan hockeyMan in GameManager.hockeyPlayerList)
                {
                    hockeyMan.changeDifficulty(HockeyMan.Difficulty.hard);
                }
            }

            

            // The overlay takes its team names and colours from the chosen teams.
            Overlay.homeHandle = TeamManager.teamList[homeTeam].handle;
            Overlay.awayHandle = TeamManager.teamList[awayTeam].handle;

            Overlay.homeColor = TeamManager.teamList[homeTeam].teamColor;
            Overlay.awayColor = TeamManager.teamList[awayTeam].teamColor;

            // The victory colour indicators store the team indices rather than colours.
            GameManager.victoryColorIndicator_HOME = homeTeam;
            GameManager.victoryColorIndicator_AWAY = awayTeam;

            // Home humans get ids counting up from 0 and away humans from 6, matching the skater
            // indices in hockeyPlayerList. The lists are cleared so players from an earlier game
            // do not carry over, and index 0 is released before control is handed out again.
            int playerIndex = 0;
            int enemyPlayerIndex = 0;
            GameManager.playerList.Clear();
            GameManager.AwayPlayerList.Clear();
            GameManager.HomePlayerList.Clear();
            GameManager.hockeyPlayerList[0].isControlled = false;

            // The keyboard and mouse player is handled before the pads, so a chosen side for it
            // always takes the first id on that side. Example: Mouse Home, Pad1 Home, Pad2 Away
            // gives home ids 0 and 1 and away id 6. With Mouse on Neutral, only the cursor is
            // hidden.
            if (MouseChoice == TeamChoice.Neutral)
            {
                Game1.thisGame.IsMouseVisible = false;
            }
            else if (MouseChoice == TeamChoice.Home)
            {
                GameManager.newPlayer(playerIndex, Player.controlMethod.keyboard, Player.team.home);
                playerIndex++;
            }
            else if (MouseChoice == TeamChoice.Away)
            {
                GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.keyboard, Player.team.away);
                enemyPlayerIndex++;
            }

            // Pads are handled in order 1 to 4. Any choice that is neither Neutral nor Home falls
            // to the else branch and joins the away side.
            if (Pad1Choice != TeamChoice.Neutral)
            {
                if (Pad1Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp1, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp1, Player.team.away);
                    enemyPlayerIndex++;
                }
            }

            if (Pad2Choice != TeamChoice.Neutral)
            {
                if (Pad2Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp2, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp2, Player.team.away);
                    enemyPlayerIndex++;
                }
            }

            if (Pad3Choice != TeamChoice.Neutral)
            {
                if (Pad3Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp3, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp3, Player.team.away);
                    enemyPlayerIndex++;
                }
            }

            if (Pad4Choice != TeamChoice.Neutral)
            {
                if (Pad4Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp4, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp4, Player.team.away);
                    enemyPlayerIndex++;
                }
            }
            // Runs only after every newPlayer call, so it sees the complete player list.
            GameManager.setPlayersControlled();

            // The first home human in playerList becomes the puck's last home controller, and the
            // break stops at that first match. If there is no home human, the value is left as it
            // was. puckList must already hold at least one puck.
            foreach (Player player in GameManager.playerList)
            {
                if (player.playerTeam == Player.team.home)
                {
                    PhysicsManager.puckList[0].lastHomeControllerIndex = player.id;
                    break;
                }
            }

            // Same rule for the away side: the first away human found is stored as
            // lastAwayControllerIndex.
            foreach (Player player in GameManager.playerList)
            {
                if (player.playerTeam == Player.team.away)
                {
                    PhysicsManager.puckList[0].lastAwayControllerIndex = player.id;
                    break;
                }
            }

            // Random.Next(0, 5) excludes its upper bound, so the track number is 0 to 4.
            Game1.controlState = Game1.ControlState.PlayingGame;
            Random rnd = new Random();
            MusicManager.playNewTrack(rnd.Next(0, 5));
        }

        /// <summary>
        /// Sets up challenge 2 with the same steps as challenge 1, except that no extra players are
        /// added and ChallengeMode2_Enabled is set. Goalie mass and difficulty are applied before
        /// the sizes here, which is the reverse of challenge 1. Anything setPlayerSize changes on
        /// those players is therefore applied after them.
        /// </summary>
        public static void startChallengeGame2()
        {
            //start new game
            GameManager.ChallengeMode2_Enabled = true;

            //set teams
            HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;
            // Goalie sprites follow the selected teams, as in challenge 1.
            AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;

            //center camera
            Camera.Position = new Vector2(1122, 457) - Camera.ScreenCenter;
            // The camera reset is the same as in challenge 1: world point (1122, 457) goes to the
            // screen centre, with zoom back at 1.
            Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
            Camera.Zoom = 1f; //may be using to recalibrate camera after story mode

            // Silences the intro track before match music starts.
            StoryManager.introTrack.Stop();
            StoryManager.introTrackVolume = 0f;

            // Reopens the gate and restores full collision on topWall2.
            Rink.gateClosed = false;
            Rink.topWall2.CollidesWith = Category.All;

            // Starts in warm-up with a period length of 60 times periodLength.
            GameManager.currentGameState = GameManager.gameState.warmUp;
            GameManager.periodTime = (60 * periodLength);

            // The difficulty mapping matches challenge 1, with masses of 2.88, 2 and 1.2 for
            // settings 1, 2 and 3. The loop covers only what is already in hockeyPlayerList,
            // because this method adds no players of its own.
            if (goalieDifficulty == 1)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2.88f;
                GameManager.hockeyPlayerList[5].body.Mass = 2.88f;
                
                foreach (HockeyMan hockeyMan in GameManager.hockeyPlayerList)
                {
                    hockeyMan.changeDifficulty(HockeyMan.Difficulty.easy);
                }
            }

            if (goalieDifficulty == 2)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 2f;
                GameManager.hockeyPlayerList[5].body.Mass = 2f;

                foreach (HockeyMan hockeyMan in GameManager.hockeyPlayerList)
                {
                    hockeyMan.changeDifficulty(HockeyMan.Difficulty.medium);
                }
            }

            if (goalieDifficulty == 3)
            {
                GameManager.hockeyPlayerList[4].body.Mass = 1.2f;
                GameManager.hockeyPlayerList[5].body.Mass = 1.2f;

                foreach (HockeyMan hockeyMan in GameManager.hockeyPlayerList)
                {
                    hockeyMan.changeDifficulty(HockeyMan.Difficulty.hard);
                }
            }

                // Same slot mapping as challenge 1: codes 0, 1 and 2 give Skinny, Normal and Fat,
                // and HomeFour through HomeOne fill indices 0 to 3.
                if (HomeFour.size == 0) GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
                if (HomeFour.size == 1) GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
                if (HomeFour.size == 2) GameManager.hockeyPlayerList[0].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

                if (HomeThree.size == 0) GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
                if (HomeThree.size == 1) GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
                if (HomeThree.size == 2) GameManager.hockeyPlayerList[1].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

                if (HomeTwo.size == 0) GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
                if (HomeTwo.size == 1) GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
                if (HomeTwo.size == 2) GameManager.hockeyPlayerList[2].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

                if (HomeOne.size == 0) GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Skinny, homeTeam);
                if (HomeOne.size == 1) GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Normal, homeTeam);
                if (HomeOne.size == 2) GameManager.hockeyPlayerList[3].setPlayerSize(HockeyMan.CharacterSize.Fat, homeTeam);

                // Away slots AwayFour through AwayOne fill indices 6 to 9 with awayTeam.
                if (AwayFour.size == 0) GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
                if (AwayFour.size == 1) GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
                if (AwayFour.size == 2) GameManager.hockeyPlayerList[6].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

                if (AwayThree.size == 0) GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
                if (AwayThree.size == 1) GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
                if (AwayThree.size == 2) GameManager.hockeyPlayerList[7].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

                if (AwayTwo.size == 0) GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
                if (AwayTwo.size == 1) GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
                if (AwayTwo.size == 2) GameManager.hockeyPlayerList[8].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

                if (AwayOne.size == 0) GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Skinny, awayTeam);
                if (AwayOne.size == 1) GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Normal, awayTeam);
                if (AwayOne.size == 2) GameManager.hockeyPlayerList[9].setPlayerSize(HockeyMan.CharacterSize.Fat, awayTeam);

            // The goalies at indices 4 and 5 are sized after the mass step in this method.
            GameManager.hockeyPlayerList[4].setPlayerSize(HockeyMan.CharacterSize.Goalie, homeTeam);
            GameManager.hockeyPlayerList[5].setPlayerSize(HockeyMan.CharacterSize.Goalie, awayTeam);

            // The overlay handles and colours come from the selected teams.
            Overlay.homeHandle = TeamManager.teamList[homeTeam].handle;
            Overlay.awayHandle = TeamManager.teamList[awayTeam].handle;

            Overlay.homeColor = TeamManager.teamList[homeTeam].teamColor;
            Overlay.awayColor = TeamManager.teamList[awayTeam].teamColor;
            

            // The victory indicators hold team indices.
            GameManager.victoryColorIndicator_HOME = homeTeam;
            GameManager.victoryColorIndicator_AWAY = awayTeam;

            // Ids are numbered as in challenge 1, with home from 0 and away from 6. The lists are
            // cleared first, so repeated starts do not add duplicate players.
            int playerIndex = 0;
            int enemyPlayerIndex = 0;
            GameManager.playerList.Clear();
            GameManager.AwayPlayerList.Clear();
            GameManager.HomePlayerList.Clear();
            GameManager.hockeyPlayerList[0].isControlled = false;

            // Mouse on Neutral only hides the cursor. On Home or Away it adds the keyboard player
            // with the first id on that side.
            if (MouseChoice == TeamChoice.Neutral)
            {
                Game1.thisGame.IsMouseVisible = false;
            }
            else if (MouseChoice == TeamChoice.Home)
            {
                GameManager.newPlayer(playerIndex, Player.controlMethod.keyboard, Player.team.home);
                playerIndex++;
            }
            else if (MouseChoice == TeamChoice.Away)
            {
                GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.keyboard, Player.team.away);
                enemyPlayerIndex++;
            }

            // Each pad that is not Neutral joins home if it chose Home, and away otherwise.
            if (Pad1Choice != TeamChoice.Neutral)
            {
                if (Pad1Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp1, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp1, Player.team.away);
                    enemyPlayerIndex++;
                }
            }

            if (Pad2Choice != TeamChoice.Neutral)
            {
                if (Pad2Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp2, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp2, Player.team.away);
                    enemyPlayerIndex++;
                }
            }

            if (Pad3Choice != TeamChoice.Neutral)
            {
                if (Pad3Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp3, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp3, Player.team.away);
                    enemyPlayerIndex++;
                }
            }

            if (Pad4Choice != TeamChoice.Neutral)
            {
                if (Pad4Choice == TeamChoice.Home)
                {
                    GameManager.newPlayer(playerIndex, Player.controlMethod.gp4, Player.team.home);
                    playerIndex++;
                }
                else
                {
                    GameManager.newPlayer((6 + enemyPlayerIndex), Player.controlMethod.gp4, Player.team.away);
                    enemyPlayerIndex++;
                }
            }
            // Control is assigned once all human players exist.
            GameManager.setPlayersControlled();

            // Seeds the puck's last home controller with the first home human, if there is one.
            foreach (Player player in GameManager.playerList)
            {
                if (player.playerTeam == Player.team.home)
                {
                    PhysicsManager.puckList[0].lastHomeControllerIndex = player.id;
                    break;
                }
            }

            // Seeds the last away controller with the first away human, leaving it unchanged if
            // there is none.
            foreach (Player player in GameManager.playerList)
            {
                if (player.playerTeam == Player.team.away)
                {
                    PhysicsManager.puckList[0].lastAwayControllerIndex = player.id;
                    break;
                }
            }

            // Hands control to the match and plays a random track numbered 0 to 4.
            Game1.controlState = Game1.ControlState.PlayingGame;
            Random rnd = new Random();
            MusicManager.playNewTrack(rnd.Next(0, 5));
        }
    }
}
