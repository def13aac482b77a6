using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using FarseerPhysics.Dynamics;

namespace BloodHockey
{
    /// <summary>
    /// Runs story mode. Scenes play in this order: Intro, PaperworkFacility, HoldingCell, then the
    /// tutorial on the rink (Tutorial, in a match state), Shower, Office, then the match against
    /// Finland. GameOver is reached by dying in the paperwork facility or in the riot. Game1 calls
    /// UpdateScene and DrawScene every frame while controlState is StoryMode.
    /// </summary>
    static class StoryManager
    {
        public enum Scene { Intro, PaperworkFacility, HoldingCell, Shower, Office, GameOver };

        public static Scene currentScene = Scene.Intro;

        /// <summary>
        /// The scene nextPhase fades into. fader is the black overlay's alpha (clamped to 1 when
        /// drawn): it falls from 2 after each scene change and rises to 2 while fadingOut.
        /// </summary>
        public static Scene nextScene = Scene.Intro;
        public static bool fadingOut = false;
        public static float fader = 2f;

        public static SoundEffectInstance introTrack, fightMusic, hellevator;
        public static float introTrackVolume = 0f;

        public static bool paused = false;
        public static bool usingKeyboard = false;

        // Set by GameManager when the home side wins a match.
        public static bool MatchWon = false;

        public static Color killerRed = new Color(222, 24, 24);

        public static List<Protag> playerSprite = new List<Protag>();
        public static List<NPC> NPCs = new List<NPC>();
        public static List<Goon> Goons = new List<Goon>();

        static GamePadState padState, oldPadState;
        static KeyboardState keyState, oldKeyState;

        static float introTimer = 0f;
        static string[] introLines =
        {
            "you have a long history of violence.",
            "the purpose assignment center has found",
            "a new purpose for you:",
            "the paperwork processing facility."
        };

        /// <summary>
        /// Sets usingKeyboard from whether pad one is plugged in, and returns that.
        /// </summary>
        public static bool isControllerConnected()
        {
            bool connected = GamePad.GetState(PlayerIndex.One).IsConnected;
            usingKeyboard = !connected;
            return connected;
        }

        #region scenes

        public static void ChangeScene(Scene scene)
        {
            if (currentScene == Scene.PaperworkFacility)
                PaperworkFacility.unloadLocation();

            currentScene = scene;
            nextScene = scene;
            fadingOut = false;
            fader = 2f;
            paused = false;
            GameManager.timeScale = 1f;
            // Each scene builds its bodies in a fresh world, so walls of the last room are gone.
            Game1.storyWorld = new World(Vector2.Zero);
            Camera.ResolutionZoom = ViewManager.currentResolution.menuZoom;
            Camera.velocity = Vector2.Zero;
            if (fightMusic == null)
            {
                fightMusic = Game1.fightTrack.CreateInstance();
                fightMusic.IsLooped = true;
                hellevator = Game1.hellevator.CreateInstance();
                hellevator.IsLooped = true;
            }

            switch (scene)
            {
                case Scene.Intro:
                    // The menu's fade into story mode is done.
                    MenuManager.storyModeSelected = false;
                    MenuManager.faderIntoStoryMode = 1f;
                    introTimer = 0f;
                    introTrackVolume = MenuManager.introTrackFader;
                    Camera.Zoom = 1f;
                    Camera.position = Vector2.Zero;
                    break;
                case Scene.PaperworkFacility:
                    loadPaperworkFacility();
                    break;
                case Scene.HoldingCell:
                    // LoadLocation resets the cell's flags, but the charge read at the trial
                    // comes from how the facility's supervisor fared.
                    bool murdered = HoldingCell.supervisorMurdered;
                    HoldingCell.LoadLocation();
                    HoldingCell.supervisorMurdered = murdered;
                    // Phase 1 of the cell zooms out from here to the resolution's zoom.
                    Camera.Zoom = 2f * Camera.ResolutionZoom;
                    Camera.position = new Vector2(684f, 384f) - Camera.ScreenCenter;
                    break;
                case Scene.Shower:
                    // The practice music does not follow the hero into the shower.
                    Tutorial.tutorialMusic.Stop();
                    Shower.LoadLocation();
                    break;
                case Scene.Office:
                    Office.LoadLocation();
                    break;
                case Scene.GameOver:
                    fightMusic.Stop();
                    hellevator.Stop();
                    GameOver.LoadLocation();
                    break;
            }
        }

        /// <summary>
        /// Starts the fade to the scene after the current one. The holding cell and the office
        /// leave by their own calls (triggerTutorialMode, triggerMatchTwo).
        /// </summary>
        public static void nextPhase()
        {
            switch (currentScene)
            {
                case Scene.Intro: nextScene = Scene.PaperworkFacility; break;
                case Scene.PaperworkFacility: nextScene = Scene.HoldingCell; break;
                case Scene.Shower: nextScene = Scene.Office; break;
                default: return;
            }
            fadingOut = true;
        }

        static void loadPaperworkFacility()
        {
            introTrack.Stop();
            introTrackVolume = 0f;

            playerSprite.Clear();
            NPCs.Clear();
            // A new supervisor, so no murder from an earlier run is carried to the trial.
            HoldingCell.supervisorMurdered = false;
            // loadLocation clears the goons, so they are made after it.
            PaperworkFacility.loadLocation();

            Protag hero = new Protag(new Vector2(520f, 404f), Game1.mainCharacter, new Rectangle(0, 0, 25, 25), Vector2.Zero, Protag.AnimationState.idle);
            // The supervisor's welcome plays first.
            hero.activeMovement = false;
            playerSprite.Add(hero);

            NPCs.Add(new NPC(new Vector2(640f, 408f), Game1.miscCharacters, new Rectangle(175, 0, 25, 25), Vector2.Zero, NPC.AnimationState.idle));

            // The guards wait behind the exit on the left, under the black cover.
            for (int i = 0; i < 3; i++)
                Goons.Add(new Goon(new Vector2(-100f - 60f * i, 380f + 24f * i), Game1.GoonTexture, new Rectangle(25, 0, 25, 25), Vector2.Zero, Goon.AnimationState.idle));

            hellevator.Volume = MathHelper.Clamp(MusicManager.optionsMusicVolume * MusicManager.globalVolume, 0f, 1f);
            hellevator.Play();
        }

        public static void UpdateScene(GameTime gameTime)
        {
            // Fades run on real time, so the slow motion of a knock-out does not stretch them.
            float realElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            oldPadState = padState;
            padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.Circular);
            oldKeyState = keyState;
            keyState = Keyboard.GetState();

            if (paused)
            {
                updatePauseMenu();
                return;
            }
            if (currentScene != Scene.GameOver && pressed(Buttons.Start, Keys.Escape))
            {
                pauseGame();
                return;
            }

            switch (currentScene)
            {
                case Scene.Intro:
                    updateIntro(gameTime);
                    break;
                case Scene.PaperworkFacility:
                    updatePaperworkFacility(gameTime);
                    break;
                case Scene.HoldingCell:
                    HoldingCell.Update(gameTime);
                    break;
                case Scene.Shower:
                    Shower.Update(gameTime);
                    ParticleManager.Update(gameTime);
                    break;
                case Scene.Office:
                    Office.Update(gameTime);
                    break;
                case Scene.GameOver:
                    GameOver.Update(gameTime);
                    break;
            }

            // After the scene, so a shake adds to the position the scene set.
            Camera.update(gameTime);

            if (fadingOut)
            {
                fader += realElapsed;
                if (fader >= 2f)
                    ChangeScene(nextScene);
            }
            else
                fader = MathHelper.Clamp(fader - realElapsed, 0f, 2f);
        }

        static void updateIntro(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            introTimer += elapsed;

            // A line appears every 2 s; 4 s after the last one, or on a press, the intro ends.
            if (pressed(Buttons.A, Keys.Enter) || introTimer >= introLines.Length * 2f + 4f)
                nextPhase();

            if (fadingOut)
                introTrackVolume = MathHelper.Clamp(introTrackVolume - elapsed * 0.4f, 0f, 1f);
            introTrack.Volume = MathHelper.Clamp(introTrackVolume * MusicManager.globalVolume * MusicManager.optionsMusicVolume, 0f, 1f);
        }

        static void updatePaperworkFacility(GameTime gameTime)
        {
            handlePaperworkInput();

            PaperworkFacility.Update(gameTime);
            PaperworkFacility.redPointer.Update(gameTime);

            foreach (Protag p in playerSprite) p.Update(gameTime);
            foreach (NPC n in NPCs) n.Update(gameTime);
            foreach (Goon g in Goons) g.Update(gameTime);

            TextBubble bubble = paperworkBubble();
            if (bubble != null) bubble.Update(gameTime);

            ParticleManager.Update(gameTime);

            // The room is 1368 wide and one screen tall; the camera follows the hero sideways.
            float x = playerSprite[0].WorldCenter.X - Camera.ScreenCenter.X;
            Camera.position = new Vector2(MathHelper.Clamp(x, 0f, 1368f - 2f * Camera.ScreenCenter.X), 384f - Camera.ScreenCenter.Y);
        }

        /// <summary>
        /// The bubble on show: the supervisor's welcome first, then any other talk, then a
        /// paperwork question.
        /// </summary>
        static TextBubble paperworkBubble()
        {
            if (PaperworkFacility.bobDialogue.Count > 0) return PaperworkFacility.bobDialogue[0];
            if (PaperworkFacility.miscDialogue.Count > 0) return PaperworkFacility.miscDialogue[0];
            if (PaperworkFacility.questionCounter < PaperworkFacility.paperworkDialogue.Count) return PaperworkFacility.paperworkDialogue[PaperworkFacility.questionCounter];
            return null;
        }

        static void handlePaperworkInput()
        {
            Protag hero = playerSprite[0];

            if (PaperworkFacility.bobDialogue.Count > 0 || PaperworkFacility.miscDialogue.Count > 0)
            {
                List<TextBubble> talk = PaperworkFacility.bobDialogue.Count > 0 ? PaperworkFacility.bobDialogue : PaperworkFacility.miscDialogue;

                if (talk[0].isQuestion && pressed(Buttons.DPadDown, Keys.Down)) talk[0].moveSelectionDown();
                if (talk[0].isQuestion && pressed(Buttons.DPadUp, Keys.Up)) talk[0].moveSelectionUp();

                if (pressed(Buttons.A, Keys.Enter) || pressed(Buttons.X, Keys.Space))
                {
                    if (!talk[0].completed)
                        talk[0].speedUp();
                    else
                    {
                        // Saying yes on the phone to killing the supervisor unlocks the rage.
                        if (talk[0].isQuestion && talk[0].selectionSlot == talk[0].correctChoice)
                            PaperworkFacility.triggerRageSequence();
                        talk[0].skip();
                        talk.RemoveAt(0);

                        if (PaperworkFacility.bobDialogue.Count == 0 && PaperworkFacility.miscDialogue.Count == 0
                            && !PaperworkFacility.rageSequence && PaperworkFacility.paperworkInts.Count == 0 && hero.alive)
                            hero.activeMovement = true;
                    }
                }
            }
            else if (PaperworkFacility.paperworkInts.Count > 0)
            {
                // The form is typed with the face buttons in the order shown: 0 A, 1 B, 2 X, 3 Y.
                int typed = -1;
                if (pressed(Buttons.A, Keys.A)) typed = 0;
                else if (pressed(Buttons.B, Keys.B)) typed = 1;
                else if (pressed(Buttons.X, Keys.X)) typed = 2;
                else if (pressed(Buttons.Y, Keys.Y)) typed = 3;

                if (typed == PaperworkFacility.paperworkInts[PaperworkFacility.paperworkProgress])
                {
                    Game1.poke.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                    PaperworkFacility.paperworkProgress++;
                    if (PaperworkFacility.paperworkProgress >= PaperworkFacility.paperworkInts.Count)
                        PaperworkFacility.triggerSuccessSequence();
                }
                else if (typed >= 0)
                {
                    Game1.computerError.Play(0.3f * MenuManager.sfxVolume, 0f, 0f);
                    PaperworkFacility.triggerErrorSequence();
                }
            }
            else if (PaperworkFacility.paperworkDialogue.Count > 0)
            {
                if (pressed(Buttons.DPadDown, Keys.Down)) PaperworkFacility.paperworkDialogue[PaperworkFacility.questionCounter].moveSelectionDown();
                if (pressed(Buttons.DPadUp, Keys.Up)) PaperworkFacility.paperworkDialogue[PaperworkFacility.questionCounter].moveSelectionUp();
                if (pressed(Buttons.A, Keys.Enter)) PaperworkFacility.checkSelection();
            }
            else if (hero.activeMovement && hero.alive && pressed(Buttons.A, Keys.Enter))
                PaperworkFacility.scanActionableLocations();
        }

        public static void DrawScene(SpriteBatch spriteBatch)
        {
            // Left open: Game1 ends it. GameOver.Draw restarts it with its own blend states.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.None, null, null, Camera._transform);

            switch (currentScene)
            {
                case Scene.Intro:
                    for (int i = 0; i < introLines.Length; i++)
                    {
                        float alpha = MathHelper.Clamp(introTimer - i * 2f, 0f, 1f);
                        DrawIntroText(spriteBatch, introLines[i], Camera.ScreenCenter + new Vector2(0, -100 + i * 50), 2, Color.Azure * alpha);
                    }
                    break;
                case Scene.PaperworkFacility:
                    drawPaperworkFacility(spriteBatch);
                    break;
                case Scene.HoldingCell:
                    HoldingCell.Draw(spriteBatch);
                    break;
                case Scene.Shower:
                    Shower.Draw(spriteBatch);
                    break;
                case Scene.Office:
                    Office.Draw(spriteBatch);
                    break;
                case Scene.GameOver:
                    GameOver.Draw(spriteBatch);
                    break;
            }

            // The cell, the office and the game over screen draw their own fades.
            if (currentScene == Scene.Intro || currentScene == Scene.PaperworkFacility || currentScene == Scene.Shower)
                spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * MathHelper.Clamp(fader, 0f, 1f));
        }

        static void drawPaperworkFacility(SpriteBatch spriteBatch)
        {
            PaperworkFacility.Draw(spriteBatch);
            ParticleManager.Draw(spriteBatch);

            bool typing = PaperworkFacility.paperworkInts.Count > 0;

            foreach (NPC n in NPCs) n.DrawShadow(spriteBatch);
            foreach (Goon g in Goons) g.DrawShadow(spriteBatch);
            foreach (Protag p in playerSprite) p.DrawShadow(spriteBatch);

            // Lower on screen is drawn later. While typing, the hero is shown at his desk instead.
            List<Sprite> sorted = PaperworkFacility.sortedSprites;
            sorted.Clear();
            sorted.AddRange(NPCs);
            sorted.AddRange(Goons);
            if (typing)
                sorted.Add(PaperworkFacility.protagTyping);
            else
                sorted.AddRange(playerSprite);
            foreach (Sprite s in sorted.OrderBy(s => s.worldLocation.Y))
                s.Draw(spriteBatch);

            PaperworkFacility.DrawDeskLayer(spriteBatch);

            if (!typing && !PaperworkFacility.alarmTriggered)
                PaperworkFacility.redPointer.Draw(spriteBatch);
            PaperworkFacility.drawPaperWorkSequence(spriteBatch);

            TextBubble bubble = paperworkBubble();
            if (bubble != null) bubble.Draw(spriteBatch);
        }

        #endregion

        #region leaving story mode

        /// <summary>
        /// The holding cell hands over to the coach's practice on the rink. Called every frame of
        /// the cell's last fade, but only the first call finds the story running.
        /// </summary>
        public static void triggerTutorialMode()
        {
            HoldingCell.fearMusic.Stop();

            // Everyone leaves the ice, then the hero and two teammates come back on it.
            GameManager.triggerNewGame();
            GameManager.letThereBeLight();
            Vector2[] spots = { new Vector2(1222, 457), new Vector2(1440, 680), new Vector2(1440, 240) };
            for (int i = 0; i < spots.Length; i++)
            {
                HockeyMan h = GameManager.hockeyPlayerList[i];
                h.body.Position = ConvertUnits.ToSimUnits(spots[i]);
                h.body.LinearVelocity = Vector2.Zero;
                h.body.CollidesWith = Category.All;
                h.TintColor = Color.White;
            }
            // Facing the coach, who stands to the left.
            GameManager.hockeyPlayerList[0].direction = HockeyMan.CharacterDirection.left;
            GameManager.hockeyPlayerList[0].effect = SpriteEffects.None;

            setStoryPlayer();

            Camera.position = new Vector2(1122, 457) - Camera.ScreenCenter;
            Camera.ResolutionZoom = ViewManager.currentResolution.zoomFactor;
            Camera.Zoom = 1f;

            Tutorial.dialogue.Clear();
            Tutorial.loadLocation();
            GameManager.currentGameState = GameManager.gameState.tutorialMode;
            Game1.controlState = Game1.ControlState.PlayingGame;
        }

        /// <summary>
        /// After the office: the match against Finland's D-tier team. It goes through the story
        /// ready screen, where both sides start ready, so the menu's countdown starts the match.
        /// </summary>
        public static void triggerMatchTwo()
        {
            MatchWon = false;
            MenuManager.storyModeMode = true;
            stopStoryMusic();

            MenuManager.awayTeam = 0;
            if (MenuManager.homeTeam == MenuManager.awayTeam)
                MenuManager.homeTeam = 1;
            MenuManager.MouseChoice = usingKeyboard ? MenuManager.TeamChoice.Home : MenuManager.TeamChoice.Neutral;
            MenuManager.Pad1Choice = usingKeyboard ? MenuManager.TeamChoice.Neutral : MenuManager.TeamChoice.Home;
            MenuManager.Pad2Choice = MenuManager.TeamChoice.Neutral;
            MenuManager.Pad3Choice = MenuManager.TeamChoice.Neutral;
            MenuManager.Pad4Choice = MenuManager.TeamChoice.Neutral;
            MenuManager.HomeTeamReady = true;
            MenuManager.AwayTeamReady = true;
            MenuManager.gameCountdownTimer = MenuManager.gameCountDownTime;

            GameManager.triggerNewGame();
            Camera.position = Vector2.Zero;
            Camera.Zoom = 1f;
            MenuManager.menuState = MenuManager.MenuState.ExhibitionMenu3_Story;
            Game1.controlState = Game1.ControlState.Menu;
        }

        /// <summary>
        /// Shows the game over screen, from a story scene or from the riot on the rink.
        /// </summary>
        public static void triggerGameOver()
        {
            if (Game1.controlState != Game1.ControlState.StoryMode)
            {
                GameManager.currentGameState = GameManager.gameState.NotInAGame;
                Game1.controlState = Game1.ControlState.StoryMode;
            }
            ChangeScene(Scene.GameOver);
        }

        /// <summary>
        /// Back to the title menu. Also called on every quit from a match, so it must do no harm
        /// when no story is running.
        /// </summary>
        public static void quitStoryMode()
        {
            stopStoryMusic();
            if (GameOver.gameOverMusic != null) GameOver.gameOverMusic.Stop();

            // After a riot: the rioters go, the opposing team (taken off the list, still drawn)
            // comes back to indices 6..9, and the rink gets its wall and its crowd back.
            if (Rink.standsTopWall.Texture == Game1.standsTopWallRiot)
            {
                Riot.clearRioters();
                GameManager.hockeyPlayerList.InsertRange(6, GameManager.hockeyPlayerDrawList.Where(h => h.team == HockeyMan.Team.away && !(h is Goalie)).OrderBy(h => h.playerIndex));
                Rink.standsTopWall.Texture = Game1.standsTopWall;
                Rink.standsTopWall.worldLocation = new Vector2(0, -656);
                Rink.topWall2.Position = ConvertUnits.ToSimUnits(new Vector2(1124, -25));
                SpectatorManager.populateSpectators(90);
            }

            paused = false;
            fadingOut = false;
            GameManager.timeScale = 1f;
            GameManager.currentGameState = GameManager.gameState.NotInAGame;
            MenuManager.storyModeSelected = false;
            MenuManager.storyModeMode = false;
            MenuManager.faderIntoStoryMode = 1f;
            MenuManager.introTrackFader = 0f;
            MenuManager.menuState = MenuManager.MenuState.MainMenu;
            OptionsMenu.subMenu = OptionsMenu.SubMenu.main;
            OptionsMenu.currentSlot = 0;
            Camera.position = Vector2.Zero;
            Camera.Zoom = 1f;
            Camera.ResolutionZoom = ViewManager.currentResolution.menuZoom;
            Game1.controlState = Game1.ControlState.Menu;
        }

        static void stopStoryMusic()
        {
            foreach (SoundEffectInstance track in storyTracks())
                track.Stop();
        }

        static IEnumerable<SoundEffectInstance> storyTracks()
        {
            SoundEffectInstance[] tracks = { fightMusic, hellevator, HoldingCell.fearMusic, Tutorial.tutorialMusic };
            return tracks.Where(t => t != null);
        }

        /// <summary>
        /// The human plays the home skater at index 0, on the keyboard or on pad one.
        /// </summary>
        static void setStoryPlayer()
        {
            GameManager.playerList.Clear();
            GameManager.HomePlayerList.Clear();
            GameManager.AwayPlayerList.Clear();
            foreach (HockeyMan h in GameManager.hockeyPlayerList) h.isControlled = false;
            GameManager.newPlayer(0, usingKeyboard ? Player.controlMethod.keyboard : Player.controlMethod.gp1, Player.team.home);
            GameManager.setPlayersControlled();
        }

        #endregion

        #region pause, music and input

        static void pauseGame()
        {
            paused = true;
            OptionsMenu.subMenu = OptionsMenu.SubMenu.main;
            OptionsMenu.currentSlot = 0;
            foreach (SoundEffectInstance track in storyTracks().Concat(new[] { introTrack }))
                if (track != null && track.State == SoundState.Playing) track.Pause();
            Game1.pause.Play(0.4f * MenuManager.sfxVolume, 0, 0);
        }

        public static void unPauseGame()
        {
            paused = false;
            OptionsMenu.subMenu = OptionsMenu.SubMenu.main;
            OptionsMenu.currentSlot = 0;
            OptionsMenu.saveOptionData();
            // The cell and the office read pad one themselves: the press that resumed must not
            // also close their bubble.
            HoldingCell.padState = padState;
            Office.padState = padState;
            foreach (SoundEffectInstance track in storyTracks().Concat(new[] { introTrack }))
                if (track != null && track.State == SoundState.Paused) track.Resume();
            Game1.pause.Play(0.4f * MenuManager.sfxVolume, 0, 0);
        }

        static void updatePauseMenu()
        {
            if (pressed(Buttons.Start, Keys.Escape) || (OptionsMenu.subMenu == OptionsMenu.SubMenu.main && pressed(Buttons.B, Keys.Back)))
                unPauseGame();
            else if (pressed(Buttons.B, Keys.Back))
                OptionsMenu.goBack();
            else if (pressed(Buttons.DPadUp, Keys.Up))
                OptionsMenu.moveUp();
            else if (pressed(Buttons.DPadDown, Keys.Down))
                OptionsMenu.moveDown();
            else if (pressed(Buttons.DPadLeft, Keys.Left))
                OptionsMenu.incrementSelection(false);
            else if (pressed(Buttons.DPadRight, Keys.Right))
                OptionsMenu.incrementSelection(true);
            else if (pressed(Buttons.A, Keys.Enter))
                OptionsMenu.toggleSelection();
        }

        public static void drawOptionsMenu(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Assets, new Rectangle(0, 0, Camera.ViewPortWidth, Camera.ViewPortHeight), new Rectangle(37, 12, 1, 1), Color.Black * 0.6f);
            OptionsMenu.Draw(spriteBatch);
        }

        /// <summary>
        /// Called when the music volume option changes during story mode.
        /// </summary>
        public static void adjustStoryModeMusicVolume()
        {
            float volume = MusicManager.optionsMusicVolume * MusicManager.globalVolume;
            if (introTrack != null) introTrack.Volume = MathHelper.Clamp(introTrackVolume * volume, 0f, 1f);
            if (fightMusic != null) fightMusic.Volume = MathHelper.Clamp(volume, 0f, 1f);
            if (hellevator != null) hellevator.Volume = MathHelper.Clamp(volume, 0f, 1f);
            if (currentScene == Scene.HoldingCell && HoldingCell.fearMusic != null)
                HoldingCell.fearMusic.Volume = MathHelper.Clamp(1.4f * volume, 0f, 1f);
        }

        /// <summary>
        /// True on the frame the pad button or the key goes down.
        /// </summary>
        internal static bool pressed(Buttons button, Keys key)
        {
            return (padState.IsButtonDown(button) && oldPadState.IsButtonUp(button))
                || (keyState.IsKeyDown(key) && oldKeyState.IsKeyUp(key));
        }

        #endregion

        #region text

        /// <summary>
        /// Centred text over a black drop shadow that fades with the colour's alpha.
        /// </summary>
        public static void DrawIntroText(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color)
        {
            Vector2 topLeft = position - new Vector2(Game1.font2.MeasureString(text).X / 2 * scale, 0);
            spriteBatch.DrawString(Game1.font2, text, topLeft + new Vector2(2, 2), Color.Black * (color.A / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Game1.font2, text, topLeft, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
        }

        public static void DrawText_Outlined(SpriteBatch spriteBatch, string text, Vector2 position, float scale, Color color, int thickness)
        {
            MenuManager.DrawText_Outlined(spriteBatch, text, position, scale, color, thickness);
        }

        #endregion
    }
}
