using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;

namespace BloodHockey
{
    static partial class Controller
    {
        // Menu actions of one input: 0 is the keyboard (and mouse), 1 to 4 the gamepads.
        const int UP = 0, DOWN = 1, LEFT = 2, RIGHT = 3, CONFIRM = 4, BACK = 5;

        // A skater's actions. On a pad X shoots, A passes, B checks or punches and Y changes
        // player: the order of the button icons (x 125 to 200) the tutorial's coach shows.
        const int SHOOT = 0, PASS = 1, CHECK = 2, CYCLE = 3;
        static readonly Buttons[] padActions = { Buttons.X, Buttons.A, Buttons.B, Buttons.Y };

        /// <summary>
        /// Reads the keyboard, the mouse and the four pads once a frame, keeping last frame's
        /// states so that a press counts only on the frame it goes down, and drives the menus or
        /// the match. Story scenes, special options and the tournament bracket read their own.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            oldInput = input;
            input = Keyboard.GetState();
            oldMouse = mouse;
            mouse = Mouse.GetState();
            gp1Old = gp1;
            gp1 = GamePad.GetState(PlayerIndex.One);
            gp2Old = gp2;
            gp2 = GamePad.GetState(PlayerIndex.Two);
            gp3Old = gp3;
            gp3 = GamePad.GetState(PlayerIndex.Three);
            gp4Old = gp4;
            gp4 = GamePad.GetState(PlayerIndex.Four);
            handleInput();
        }

        /// <summary>
        /// Acts on the states Update has read.
        /// </summary>
        public static void handleInput()
        {
            if (Game1.controlState == Game1.ControlState.Menu)
                updateMenus();
            else if (Game1.controlState == Game1.ControlState.PlayingGame)
                updateMatch();
        }

        #region menus

        static void updateMenus()
        {
            // The same pause after a screen change as the tournament bracket keeps.
            if (MenuManager.delayInputTimer < 0.25f)
                return;

            MenuManager.MenuState state = MenuManager.menuState;
            Vector2 center = Camera.ScreenCenter;
            switch (state)
            {
                case MenuManager.MenuState.MainMenu:
                case MenuManager.MenuState.ExhibitionMenu1:
                case MenuManager.MenuState.TournamentSetup:
                case MenuManager.MenuState.ChallengeModeMenu:
                case MenuManager.MenuState.Exhib1_Challenge:
                    {
                        // Where MenuManager.Draw puts the rows: the main menu centred on
                        // startingPosition, the others from the left of the screen centre.
                        bool main = state == MenuManager.MenuState.MainMenu;
                        bool values = !main && state != MenuManager.MenuState.ChallengeModeMenu;
                        Vector2 first = main ? MenuManager.startingPosition : center + new Vector2(-250, values ? -150 : -140);
                        bool click = pointAt(ref MenuManager.currentSlot, first, MenuManager.getCurrentListCount(), main ? 320 : 600, main);

                        if (menuHit(UP)) MenuManager.moveUp();
                        if (menuHit(DOWN)) MenuManager.moveDown();
                        if (values && (menuHit(LEFT) || menuHit(RIGHT))) MenuManager.toggleSelectionDirection(menuHit(RIGHT));
                        if (click || menuHit(CONFIRM))
                        {
                            MenuManager.toggleSelection();
                            // The inputs' screen opens with "continue" marked.
                            if (MenuManager.menuState == MenuManager.MenuState.ExhibitionMenu2 || MenuManager.menuState == MenuManager.MenuState.Exhib2_Challenge)
                                MenuManager.currentSlot = 7;
                            // A challenge's setup opens on its first row (toggleSelection keeps the challenge's row).
                            else if (state == MenuManager.MenuState.ChallengeModeMenu)
                                MenuManager.currentSlot = 0;
                        }
                        else if (menuHit(BACK) || clicked(false))
                        {
                            // The last row of the value lists is "back".
                            if (values)
                            {
                                MenuManager.currentSlot = MenuManager.getCurrentListCount() - 1;
                                MenuManager.toggleSelection();
                            }
                            else if (!main)
                                goTo(MenuManager.MenuState.MainMenu, 3);
                        }
                    }
                    break;

                case MenuManager.MenuState.ExhibitionMenu2:
                case MenuManager.MenuState.Exhib2_Challenge:
                    {
                        // Left and right move each input's icon one step: away, none, home.
                        for (int d = 0; d < 5; d++)
                        {
                            MenuManager.TeamChoice c = choice(d);
                            if (menuHit(d, LEFT) && c != MenuManager.TeamChoice.Home)
                                setChoice(d, c == MenuManager.TeamChoice.Away ? MenuManager.TeamChoice.Neutral : MenuManager.TeamChoice.Home);
                            else if (menuHit(d, RIGHT) && c != MenuManager.TeamChoice.Away)
                                setChoice(d, c == MenuManager.TeamChoice.Home ? MenuManager.TeamChoice.Neutral : MenuManager.TeamChoice.Away);
                        }

                        // "back" (slot 6) and "continue" (slot 7) stand 200 px left and right of
                        // the centre, 220 px down.
                        Vector2 m = menuMouse() - center;
                        bool click = false;
                        if (m.Y >= 220 && m.Y < 260 && Math.Abs(Math.Abs(m.X) - 200) < 120)
                        {
                            if (mouseMoved() || clicked(true)) MenuManager.currentSlot = m.X < 0 ? 6 : 7;
                            click = clicked(true);
                        }
                        if (menuHit(UP) || menuHit(DOWN))
                        {
                            bloop();
                            MenuManager.currentSlot = MenuManager.currentSlot == 7 ? 6 : 7;
                        }

                        bool back = menuHit(BACK) || clicked(false) || ((click || menuHit(CONFIRM)) && MenuManager.currentSlot == 6);
                        if (back && state == MenuManager.MenuState.ExhibitionMenu2)
                        {
                            MenuManager.currentSlot = 6;
                            MenuManager.toggleSelection();
                        }
                        else if (back)
                            goTo(MenuManager.MenuState.Exhib1_Challenge, 0);
                        // A match needs a human on one side (the match reads playerList[0]).
                        else if ((click || menuHit(CONFIRM)) && Enumerable.Range(0, 5).All(d => choice(d) == MenuManager.TeamChoice.Neutral))
                            Game1.computerError.Play(0.3f * MenuManager.sfxVolume, 0, 0);
                        else if (click || menuHit(CONFIRM))
                            openLineUp(state == MenuManager.MenuState.ExhibitionMenu2 ? MenuManager.MenuState.ExhibitionMenu3 : MenuManager.MenuState.Exhib3_Challenge);
                    }
                    break;

                case MenuManager.MenuState.ExhibitionMenu3:
                case MenuManager.MenuState.Exhib3_Challenge:
                    // Each input sets up the side it plays for: up and down pick the team (slot
                    // 0) or a skater (1 to 4), left and right change it, confirm readies the
                    // side and back unreadies it or returns to the inputs. MenuManager.Update
                    // starts the match once both sides are ready.
                    for (int d = 0; d < 5; d++)
                    {
                        if (choice(d) == MenuManager.TeamChoice.Neutral)
                            continue;
                        bool home = choice(d) == MenuManager.TeamChoice.Home;
                        if (home ? MenuManager.HomeTeamReady : MenuManager.AwayTeamReady)
                        {
                            if (menuHit(d, BACK)) setReady(home, false);
                            continue;
                        }

                        int slot = home ? MenuManager.HomeLineUpSlot : MenuManager.AwayLineUpSlot;
                        if (menuHit(d, UP) || menuHit(d, DOWN))
                        {
                            bloop();
                            slot = (slot + (menuHit(d, UP) ? 4 : 1)) % 5;
                        }
                        if (menuHit(d, LEFT) || menuHit(d, RIGHT))
                        {
                            if (slot > 0)
                                MenuManager.togglePlayer(home, slot, menuHit(d, RIGHT));
                            // A challenge's teams are set by its first screen.
                            else if (state == MenuManager.MenuState.ExhibitionMenu3)
                                MenuManager.toggleTeam(menuHit(d, RIGHT), home);
                        }
                        if (home) MenuManager.HomeLineUpSlot = slot;
                        else MenuManager.AwayLineUpSlot = slot;

                        if (menuHit(d, CONFIRM))
                            setReady(home, true);
                        else if (menuHit(d, BACK))
                        {
                            MenuManager.HomeTeamReady = false;
                            MenuManager.AwayTeamReady = false;
                            goTo(state == MenuManager.MenuState.ExhibitionMenu3 ? MenuManager.MenuState.ExhibitionMenu2 : MenuManager.MenuState.Exhib2_Challenge, 7);
                            break;
                        }
                    }
                    break;

                case MenuManager.MenuState.preGameControls:
                    if (anyPress())
                        MenuManager.startExhibitionGame();
                    break;

                case MenuManager.MenuState.Tutorial:
                    if (anyPress() || menuHit(BACK))
                        MenuManager.toggleSelection();
                    break;

                case MenuManager.MenuState.leaderboards:
                    if (menuHit(LEFT) || menuHit(RIGHT))
                        MenuManager.toggleSelectionDirection(menuHit(RIGHT));
                    else if (menuHit(CONFIRM) || menuHit(BACK) || clicked(true) || clicked(false))
                        goTo(MenuManager.MenuState.MainMenu, 4);
                    break;

                case MenuManager.MenuState.exhibitionRecap:
                    // A press speeds the tally up; once it is done, a press leaves.
                    if (anyPress())
                    {
                        if (MenuManager.scorePhase < 10)
                            MenuManager.stepScale = 10;
                        else
                            leaveRecap();
                    }
                    break;

                case MenuManager.MenuState.WinLossScreen:
                    if (WinLoss.skippable && anyPress())
                        WinLoss.fadeOut = true;
                    break;

                case MenuManager.MenuState.Options:
                    updateOptions();
                    break;
            }
        }

        /// <summary>
        /// The options menu, in the title menus and as the pause menu of a match. While a key is
        /// being rebound, the next key pressed is bound (Escape gives up).
        /// </summary>
        static void updateOptions()
        {
            if (OptionsMenu.pollingForInput)
            {
                foreach (Keys k in input.GetPressedKeys())
                {
                    if (oldInput.IsKeyDown(k))
                        continue;
                    if (k == Keys.Escape)
                        OptionsMenu.pollingForInput = false;
                    else
                        OptionsMenu.rebindKey(k, OptionsMenu.currentSlot + OptionsMenu.kbListOffset);
                    break;
                }
                return;
            }

            // The keyboard list shows six rows at a time.
            int rows = OptionsMenu.subMenu == OptionsMenu.SubMenu.keyboard ? 6 : OptionsMenu.getCurrentListCount();
            bool click = pointAt(ref OptionsMenu.currentSlot, Camera.ScreenCenter + new Vector2(-250, -150), rows, 600, false);

            if (menuHit(UP)) OptionsMenu.moveUp();
            if (menuHit(DOWN)) OptionsMenu.moveDown();
            if (menuHit(LEFT) || menuHit(RIGHT)) OptionsMenu.incrementSelection(menuHit(RIGHT));
            if (click || menuHit(CONFIRM))
                OptionsMenu.toggleSelection();
            else if (menuHit(BACK) || clicked(false) || anyPadHit(Buttons.Start))
                OptionsMenu.goBack();
        }

        /// <summary>
        /// From the inputs' screen to the lineups: sides no input plays for get a random lineup
        /// and are ready at once, and the countdown starts afresh.
        /// </summary>
        static void openLineUp(MenuManager.MenuState lineUp)
        {
            MenuManager.scanForLineUpRandomization();
            MenuManager.setPlayerSpriteIconSizes();
            MenuManager.HomeLineUpSlot = 0;
            MenuManager.AwayLineUpSlot = 0;
            MenuManager.HomeTeamReady = false;
            MenuManager.AwayTeamReady = false;
            MenuManager.ReadyHomeSprite.currentFrame = 0;
            MenuManager.ReadyAwaySprite.currentFrame = 0;
            MenuManager.gameCountdownTimer = MenuManager.gameCountDownTime;
            MenuManager.isVsCPU(true);
            MenuManager.isVsCPU(false);
            goTo(lineUp, 0);
        }

        static void setReady(bool home, bool ready)
        {
            Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
            if (home) MenuManager.HomeTeamReady = ready;
            else MenuManager.AwayTeamReady = ready;
            // The banner plays again from its first frame and the countdown starts afresh.
            (home ? MenuManager.ReadyHomeSprite : MenuManager.ReadyAwaySprite).currentFrame = 0;
            MenuManager.gameCountdownTimer = MenuManager.gameCountDownTime;
        }

        static void goTo(MenuManager.MenuState state, int slot)
        {
            Game1.MenuSelect.Play(0.3f * MenuManager.sfxVolume, 0, 0);
            MenuManager.menuState = state;
            MenuManager.currentSlot = slot;
        }

        static void bloop()
        {
            Game1.MenuBloop.Play(0.3f * MenuManager.sfxVolume, 0, 0);
        }

        /// <summary>
        /// After the recap: everything is reset for the title menu, or, in a tournament, the
        /// player's result goes into the bracket, which is shown again.
        /// </summary>
        static void leaveRecap()
        {
            int homeGoals = GameManager.homeGoals;
            int awayGoals = GameManager.awayGoals;
            bool tournament = TournamentManager.TournamentRunning;
            OptionsMenu.quitToMainMenu();
            if (tournament)
            {
                TournamentManager.TournamentRunning = true;
                TournamentManager.playRound(new TournamentResult(MenuManager.homeTeam, MenuManager.awayTeam, homeGoals, awayGoals));
                MenuManager.menuState = MenuManager.MenuState.TournamentBracket;
            }
        }

        static MenuManager.TeamChoice choice(int d)
        {
            switch (d)
            {
                case 0: return MenuManager.MouseChoice;
                case 1: return MenuManager.Pad1Choice;
                case 2: return MenuManager.Pad2Choice;
                case 3: return MenuManager.Pad3Choice;
                default: return MenuManager.Pad4Choice;
            }
        }

        static void setChoice(int d, MenuManager.TeamChoice c)
        {
            bloop();
            switch (d)
            {
                case 0: MenuManager.MouseChoice = c; break;
                case 1: MenuManager.Pad1Choice = c; break;
                case 2: MenuManager.Pad2Choice = c; break;
                case 3: MenuManager.Pad3Choice = c; break;
                default: MenuManager.Pad4Choice = c; break;
            }
        }

        #endregion

        #region match

        static void updateMatch()
        {
            GameManager.gameState state = GameManager.currentGameState;
            if (state == GameManager.gameState.Menu)
            {
                updateOptions();
                return;
            }
            if (state != GameManager.gameState.endOfGame && (keyHit(Keys.Escape) || anyPadHit(Buttons.Start)))
            {
                pauseGame();
                return;
            }

            // The skips the overlay offers with "press any key".
            if (state == GameManager.gameState.warmUp && anyPress())
                GameManager.skipIntro();
            else if (state == GameManager.gameState.intermission && anyPress())
                GameManager.skipIntermission();
            else if (state == GameManager.gameState.endOfGame)
            {
                if (GameManager.endOfGameTimer > 3 && anyPress())
                    endMatch();
                return;
            }
            else if (state == GameManager.gameState.tutorialMode && Tutorial.dialogue.Count > 0)
            {
                tutorialDialogue();
                return;
            }

            foreach (Player p in GameManager.playerList)
                playerInput(p, state);
        }

        /// <summary>
        /// One human's skater: skating with the stick or the movement keys, shooting and passing
        /// (held to charge, let go to release), checking or, in a fight, punching, changing player
        /// and the face-off swipe.
        /// </summary>
        static void playerInput(Player p, GameManager.gameState state)
        {
            if (state == GameManager.gameState.playingFaceOff)
            {
                if (actionHit(p, SHOOT) || actionHit(p, PASS))
                    triggerFaceOffSwipe(p.indexBeingControlled);
                return;
            }
            // cyclePlayer itself allows it only in normal play, fights and the skate to a face-off.
            if (actionHit(p, CYCLE))
                cyclePlayer(p);

            HockeyMan h = GameManager.hockeyPlayerList[p.indexBeingControlled];
            Vector2 dir = direction(p);
            // A charge is let go when its button comes up, even once movement is off (the
            // tutorial turns it off at its marks), so the shot's animation runs out.
            if (h.isCharging && h.state == HockeyMan.CharacterState.shooting && !actionDown(p, h.isShot ? SHOOT : PASS, false))
            {
                // Up or down at the release aims the shot off the goal's centre, in steps of 10
                // px up to half the goal's height; 0 lets shootPuck pick at random.
                h.aimDisplacement = (int)(dir.Y * GameManager.HalfTheGoalsHeight / 10) * 10;
                h.isCharging = false;
            }

            bool fighting = state == GameManager.gameState.playingFighting || state == GameManager.gameState.Riot;
            bool playing = state == GameManager.gameState.playingNormal || (state == GameManager.gameState.tutorialMode && Tutorial.movementEnabled);
            if (!fighting && !playing)
                return;

            // passPuck picks the teammate this points at.
            h.thumbStick = dir;
            skate(h, dir);

            if (actionHit(p, CHECK) && h.state == HockeyMan.CharacterState.skating && !h.hasPuck)
            {
                if (fighting) h.performPunch();
                else h.performCheck();
            }
            if (!playing)
                return;

            // Charging: HockeyMan.AdvanceAnimation builds the charge and, once isCharging is
            // cleared, shoots or passes through shootPuck with the Player's control method.
            if (h.hasPuck && h.state == HockeyMan.CharacterState.skating && (actionHit(p, SHOOT) || actionHit(p, PASS)))
            {
                h.isShot = actionHit(p, SHOOT);
                h.isPass = !h.isShot;
                // A click aims at the cursor (shootPuck's mouse case); the keys aim at the goal
                // or at a teammate.
                if (device(p) == 0)
                    p.controlBeingUsed = h.isShot && clicked(true) ? Player.controlMethod.mouse : Player.controlMethod.keyboard;
                h.state = HockeyMan.CharacterState.shooting;
                h.isCharging = true;
            }

            // The aim the particle manager draws: the cursor's target, or the stick's direction
            // with the teammate it points at.
            if (h.hasPuck && p.controlBeingUsed == Player.controlMethod.mouse)
            {
                h.aimingVector = Vector2.Zero;
                handleMouseTarget(h.playerIndex);
            }
            else if (h.hasPuck && dir != Vector2.Zero)
            {
                h.aimingVector = dir;
                findNearestPassTarget(ConvertUnits.ToDisplayUnits(h.body.Position), GameManager.VectorToAngle(dir), h.team, h.playerIndex);
            }
            else
            {
                h.aimingVector = Vector2.Zero;
                h.passingTargetFound = false;
            }
        }

        /// <summary>
        /// Pushes a controlled skater the way of dir, facing it as moveToWayPoint faces the
        /// computer's skaters. A skater charging a shot keeps his facing.
        /// </summary>
        static void skate(HockeyMan h, Vector2 dir)
        {
            h.isAccelerating = dir != Vector2.Zero && (h.state == HockeyMan.CharacterState.skating || h.state == HockeyMan.CharacterState.shooting);
            if (!h.isAccelerating)
                return;

            if (h.state == HockeyMan.CharacterState.skating)
            {
                float angle = MathHelper.ToDegrees(GameManager.VectorToAngle(dir));
                if (angle <= -70 && angle >= -110)
                    h.direction = HockeyMan.CharacterDirection.up;
                else if (angle >= 70 && angle <= 110)
                    h.direction = HockeyMan.CharacterDirection.down;
                else
                {
                    bool right = angle < 70 && angle > -70;
                    h.direction = right ? HockeyMan.CharacterDirection.right : HockeyMan.CharacterDirection.left;
                    h.effect = right ? Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally : Microsoft.Xna.Framework.Graphics.SpriteEffects.None;
                }
            }

            // Turning 85 degrees or more against the glide skids, as in moveToWayPoint.
            Vector2 velocity = h.body.LinearVelocity;
            h.isSkidding = velocity != Vector2.Zero && Vector2.Dot(Vector2.Normalize(velocity), Vector2.Normalize(dir)) <= (float)Math.Cos(MathHelper.ToRadians(85));
            if (h.isSkidding)
                h.spawnIceSkids(-Vector2.Normalize(dir));

            h.body.ApplyForce(dir * h.accel);
        }

        /// <summary>
        /// The coach's bubbles in the tutorial: confirm (or shoot) finishes the text and then
        /// closes the bubble, up and down answer a question. Closing a special bubble starts what
        /// follows it.
        /// </summary>
        static void tutorialDialogue()
        {
            TextBubble bubble = Tutorial.dialogue[0];
            if (bubble.isQuestion && menuHit(UP)) bubble.moveSelectionUp();
            if (bubble.isQuestion && menuHit(DOWN)) bubble.moveSelectionDown();
            if (!(menuHit(CONFIRM) || keyHit(SHOOT_kb) || anyPadHit(Buttons.X) || clicked(true)))
                return;
            if (!bubble.completed)
            {
                bubble.speedUp();
                return;
            }

            bubble.skip();
            Tutorial.dialogue.RemoveAt(0);
            if (bubble.specialID == 1337)
            {
                // "take the tutorial?": yes is the first answer.
                Tutorial.takeTutorial = bubble.selectionSlot == 0;
                Tutorial.populateDialogue2();
            }
            else if (bubble.specialID == 911)
                Tutorial.triggerPassingSequence();
            else if (bubble.specialID == 911911)
                Tutorial.triggerShootingSequence();
            else if (bubble.specialID == 810)
                Tutorial.triggerEndSequence();
        }

        /// <summary>
        /// "press any key to continue" at the end of a match: the result is sent off (for a match
        /// with a human) and the recap is shown in the menus.
        /// </summary>
        static void endMatch()
        {
            // The story's match: won, the Finnish crowd riots; lost, the story is over.
            if (MenuManager.storyModeMode)
            {
                MenuManager.storyModeMode = false;
                if (StoryManager.MatchWon) Riot.loadEvent();
                else StoryManager.triggerGameOver();
                return;
            }
            if (GameManager.playerList.Count > 0)
                GameManager.CleanUpGame();
            Camera.ResolutionZoom = ViewManager.currentResolution.menuZoom;
            Camera.position = Vector2.Zero;
            MenuManager.resetScoreShit();
            MenuManager.switchToCelebrationAnimations();
            MenuManager.menuState = MenuManager.MenuState.exhibitionRecap;
            Game1.controlState = Game1.ControlState.Menu;
        }

        #endregion

        #region input helpers

        static bool keyHit(Keys key)
        {
            return input.IsKeyDown(key) && oldInput.IsKeyUp(key);
        }

        static bool clicked(bool left)
        {
            if (left)
                return mouse.LeftButton == ButtonState.Pressed && oldMouse.LeftButton == ButtonState.Released;
            return mouse.RightButton == ButtonState.Pressed && oldMouse.RightButton == ButtonState.Released;
        }

        static GamePadState pad(int d, bool old)
        {
            switch (d)
            {
                case 1: return old ? gp1Old : gp1;
                case 2: return old ? gp2Old : gp2;
                case 3: return old ? gp3Old : gp3;
                default: return old ? gp4Old : gp4;
            }
        }

        static bool anyPadHit(Buttons button)
        {
            for (int d = 1; d < 5; d++)
                if (pad(d, false).IsButtonDown(button) && pad(d, true).IsButtonUp(button))
                    return true;
            return false;
        }

        /// <summary>
        /// A new press of any key but Escape (which pauses), of a pad's face button, or a left
        /// click.
        /// </summary>
        static bool anyPress()
        {
            foreach (Keys k in input.GetPressedKeys())
                if (k != Keys.Escape && oldInput.IsKeyUp(k))
                    return true;
            foreach (Buttons b in padActions)
                if (anyPadHit(b))
                    return true;
            return clicked(true);
        }

        /// <summary>
        /// Menus: the arrow keys or the movement keys, Enter and Escape; on a pad the d-pad or
        /// the left stick, A and B.
        /// </summary>
        static bool menuDown(int d, int action, bool old)
        {
            if (d == 0)
            {
                KeyboardState k = old ? oldInput : input;
                Keys[] keys = { Keys.Up, UP_kb, Keys.Down, DOWN_kb, Keys.Left, LEFT_kb, Keys.Right, RIGHT_kb, Keys.Enter, Keys.Enter, Keys.Escape, Keys.Escape };
                return k.IsKeyDown(keys[2 * action]) || k.IsKeyDown(keys[2 * action + 1]);
            }
            GamePadState g = pad(d, old);
            Vector2 s = g.ThumbSticks.Left;
            Buttons[] buttons = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.A, Buttons.B };
            bool stick = action == UP ? s.Y > 0.5f : action == DOWN ? s.Y < -0.5f : action == LEFT ? s.X < -0.5f : action == RIGHT && s.X > 0.5f;
            return stick || g.IsButtonDown(buttons[action]);
        }

        static bool menuHit(int d, int action)
        {
            return menuDown(d, action, false) && !menuDown(d, action, true);
        }

        static bool menuHit(int action)
        {
            for (int d = 0; d < 5; d++)
                if (menuHit(d, action))
                    return true;
            return false;
        }

        /// <summary>
        /// The cursor in the coordinates the menus are drawn in (the pause menu is drawn with the
        /// match's transform).
        /// </summary>
        static Vector2 menuMouse()
        {
            Matrix transform = Game1.controlState == Game1.ControlState.Menu ? Camera._menuTransform : Camera._transform;
            return Vector2.Transform(new Vector2(mouse.X, mouse.Y), Matrix.Invert(transform));
        }

        static bool mouseMoved()
        {
            return mouse.X != oldMouse.X || mouse.Y != oldMouse.Y;
        }

        /// <summary>
        /// Rows drawn downward from first (their top left, or top centre when centred),
        /// verticalSpacing apart: the row under a moving or clicking cursor becomes the slot.
        /// True when that row is clicked.
        /// </summary>
        static bool pointAt(ref int slot, Vector2 first, int count, float width, bool centred)
        {
            Vector2 m = menuMouse() - first;
            if (centred)
                m.X += width / 2;
            int row = (int)Math.Floor(m.Y / MenuManager.verticalSpacing.Y);
            if (m.X < 0 || m.X > width || row < 0 || row >= count)
                return false;
            if (mouseMoved() || clicked(true))
                slot = row;
            return clicked(true);
        }

        /// <summary>
        /// The keyboard and the mouse are input 0, pads 1 to 4.
        /// </summary>
        static int device(Player p)
        {
            switch (p.controlBeingUsed)
            {
                case Player.controlMethod.gp1: return 1;
                case Player.controlMethod.gp2: return 2;
                case Player.controlMethod.gp3: return 3;
                case Player.controlMethod.gp4: return 4;
                default: return 0;
            }
        }

        /// <summary>
        /// A skater's buttons: the bound keys, with the left mouse button shooting and the right
        /// one checking, or the pad's X, A, B and Y.
        /// </summary>
        static bool actionDown(Player p, int action, bool old)
        {
            int d = device(p);
            if (d > 0)
                return pad(d, old).IsButtonDown(padActions[action]);
            KeyboardState k = old ? oldInput : input;
            MouseState m = old ? oldMouse : mouse;
            Keys[] keys = { SHOOT_kb, PASS_kb, CHECK_kb, CYCLEPLAYER_kb };
            return k.IsKeyDown(keys[action])
                || (action == SHOOT && m.LeftButton == ButtonState.Pressed)
                || (action == CHECK && m.RightButton == ButtonState.Pressed);
        }

        static bool actionHit(Player p, int action)
        {
            return actionDown(p, action, false) && !actionDown(p, action, true);
        }

        /// <summary>
        /// Where a human skates, in screen directions (y down), no longer than 1: the movement
        /// keys, or the left stick outside deadZone.
        /// </summary>
        static Vector2 direction(Player p)
        {
            int d = device(p);
            Vector2 v;
            if (d == 0)
                v = new Vector2((input.IsKeyDown(RIGHT_kb) ? 1 : 0) - (input.IsKeyDown(LEFT_kb) ? 1 : 0), (input.IsKeyDown(DOWN_kb) ? 1 : 0) - (input.IsKeyDown(UP_kb) ? 1 : 0));
            else
                v = new Vector2(pad(d, false).ThumbSticks.Left.X, -pad(d, false).ThumbSticks.Left.Y);
            if (v.Length() <= deadZone)
                return Vector2.Zero;
            return v.Length() > 1 ? Vector2.Normalize(v) : v;
        }

        #endregion
    }
}
