using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The game keeps its state in static classes, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BloodHockey.Tests
{
    /// <summary>
    /// The one running game of the test run, made as Program makes it and stepped a frame at a time
    /// (needs a display: Xvfb in CI). Input reaches it where a player's does: keys through
    /// MonoGame's keyboard state, pad one through a virtual SDL game controller, so that
    /// Controller.Update and the story's scenes read them with their own code.
    /// </summary>
    static class TestGame
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_Init(uint flags);
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte down);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern void SDL_PumpEvents();

        // SDL's game controller buttons, in its order.
        static readonly Buttons[] padButtons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        static Game1 game;
        static IntPtr pad;
        static List<Keys> keys;
        /// <summary>Where the game stood after its first frames, before any test changed it.</summary>
        public static Game1.ControlState startControlState;
        public static MenuManager.MenuState startMenuState;

        public static Game1 Started()
        {
            if (game == null)
            {
                // Pad one is there before the game is made, as a pad plugged in at the start.
                SDL_Init(0x200 | 0x2000);
                pad = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
                game = new Game1();
                // The list MonoGame's keyboard state is read from; SDL's key events fill it when
                // the game runs on its own loop.
                keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                for (int i = 0; i < 30; i++)
                    game.RunOneFrame();
                startControlState = Game1.controlState;
                startMenuState = MenuManager.menuState;
            }
            return game;
        }

        /// <summary>
        /// Back on the main menu, ready for input, as quitting from the pause menu leaves it.
        /// </summary>
        public static void MainMenu()
        {
            Started();
            Hold();
            HoldPad();
            Stick(0, 0);
            OptionsMenu.quitToMainMenu();
            Frames(20);
        }

        public static void Frames(int count)
        {
            Started();
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }

        /// <summary>Steps frames until done holds, at most the given number.</summary>
        public static bool Until(Func<bool> done, int frames)
        {
            for (int i = 0; i < frames && !done(); i++)
                Frames(1);
            return done();
        }

        /// <summary>Presses the key until done holds, at most tries times.</summary>
        public static bool PressUntil(Keys key, Func<bool> done, int tries)
        {
            for (int i = 0; i < tries && !done(); i++)
                Press(key);
            return done();
        }

        public static bool PressUntil(Buttons button, Func<bool> done, int tries)
        {
            for (int i = 0; i < tries && !done(); i++)
                PressPad(button);
            return done();
        }

        /// <summary>Moves a title menu's marker to the row with the arrow keys, the shorter way round.</summary>
        public static void Select(int slot)
        {
            // The menus take input a quarter of a second after a screen change.
            Until(() => MenuManager.delayInputTimer >= 0.25f, 60);
            int count = MenuManager.getCurrentListCount();
            Keys key = (slot - MenuManager.currentSlot + count) % count <= count / 2 ? Keys.Down : Keys.Up;
            PressUntil(key, () => MenuManager.currentSlot == slot, count);
            Assert.Equal(slot, MenuManager.currentSlot);
        }

        /// <summary>Moves a title menu's marker to the row and confirms it.</summary>
        public static void Choose(int slot)
        {
            Select(slot);
            Press(Keys.Enter);
        }

        /// <summary>
        /// From the main menu (or the exhibition's first screen) into the warm-up of an exhibition
        /// match, by the keyboard and pad one as a player goes: "exhibition mode", the period length (left as it is when minutes is
        /// 0), "continue", the keyboard's icon to home and the pad's to neither side, home readied
        /// on the lineups (the computer's side is ready at once), the countdown and the controls
        /// screen.
        /// </summary>
        public static void StartExhibition(int minutes = 0)
        {
            if (MenuManager.menuState == MenuManager.MenuState.MainMenu)
                Choose(0);
            Assert.Equal(MenuManager.MenuState.ExhibitionMenu1, MenuManager.menuState);
            for (int i = 0; i < 10 && minutes > 0 && MenuManager.periodLength != minutes; i++)
                Press(Keys.Left);
            Choose(3);
            Assert.Equal(MenuManager.MenuState.ExhibitionMenu2, MenuManager.menuState);

            KeyboardAloneAtHome();
            Press(Keys.Enter);
            Assert.Equal(MenuManager.MenuState.ExhibitionMenu3, MenuManager.menuState);

            Press(Keys.Enter);
            Assert.True(Until(() => MenuManager.menuState != MenuManager.MenuState.ExhibitionMenu3 || Game1.controlState != Game1.ControlState.Menu, 200),
                "the lineups' countdown did not run out");
            // The controls shown before a match (an option, on by default) go on a press.
            if (MenuManager.menuState == MenuManager.MenuState.preGameControls && Game1.controlState == Game1.ControlState.Menu)
                Press(Keys.Enter);
            Assert.Equal(Game1.ControlState.PlayingGame, Game1.controlState);
            Assert.Equal(GameManager.gameState.warmUp, GameManager.currentGameState);
        }

        /// <summary>
        /// On an inputs' screen: the keyboard's icon moved to home and pad one's to neither side
        /// (an earlier test may have left them elsewhere), so the away side is the computer's.
        /// </summary>
        public static void KeyboardAloneAtHome()
        {
            Press(Keys.Left);
            Press(Keys.Left);
            PressPad(Buttons.DPadLeft);
            PressPad(Buttons.DPadLeft);
            PressPad(Buttons.DPadRight);
            Assert.Equal(MenuManager.TeamChoice.Home, MenuManager.MouseChoice);
            Assert.Equal(MenuManager.TeamChoice.Neutral, MenuManager.Pad1Choice);
        }

        /// <summary>The warm-up skipped by a press, as the overlay offers, until the puck is dropped.</summary>
        public static void SkipWarmUp()
        {
            Assert.True(PressUntil(Keys.Enter, () => GameManager.currentGameState != GameManager.gameState.warmUp, 200), "the warm-up was not skipped");
            Assert.True(Until(() => GameManager.currentGameState == GameManager.gameState.playingNormal, 1500), "the puck was never dropped");
        }

        /// <summary>
        /// A running match brought to the end of its last period at this score; the game's clock
        /// ends it, and it waits until "press any key to continue" is offered.
        /// </summary>
        public static void EndMatch(int home, int away)
        {
            GameManager.homeGoals = home;
            GameManager.awayGoals = away;
            GameManager.period = 3;
            GameManager.periodTime = 0.01f;
            Assert.True(Until(() => GameManager.currentGameState == GameManager.gameState.endOfGame, 300), "the match did not end");
            Assert.True(Until(() => GameManager.endOfGameTimer > 3, 600));
        }

        /// <summary>From the end of a match, on through its recap until the menus take input again.</summary>
        public static void ThroughRecap()
        {
            Assert.True(PressUntil(Keys.Enter, () => MenuManager.menuState == MenuManager.MenuState.exhibitionRecap && Game1.controlState == Game1.ControlState.Menu, 300));
            Assert.True(PressUntil(Keys.Enter, () => MenuManager.menuState != MenuManager.MenuState.exhibitionRecap, 300));
        }

        /// <summary>These keys are down from the next frame on, and no others.</summary>
        public static void Hold(params Keys[] down)
        {
            Started();
            keys.Clear();
            keys.AddRange(down);
        }

        /// <summary>A player's press: down for a frame, then up for a frame.</summary>
        public static void Press(params Keys[] down)
        {
            Hold(down);
            Frames(1);
            Hold();
            Frames(1);
        }

        /// <summary>These buttons of pad one are down from the next frame on, and no others.</summary>
        public static void HoldPad(params Buttons[] down)
        {
            Started();
            for (int i = 0; i < padButtons.Length; i++)
                SDL_JoystickSetVirtualButton(pad, i, (byte)(down.Contains(padButtons[i]) ? 1 : 0));
            SDL_PumpEvents();
        }

        public static void PressPad(Buttons button)
        {
            HoldPad(button);
            Frames(1);
            HoldPad();
            Frames(1);
        }

        /// <summary>
        /// Holds pad one's stick towards the target, less the body's own speed so it does not
        /// sail past, until the body is within reach of it, for at most the given frames; at
        /// least one frame is played, so that a loop of single steps always moves the game on.
        /// </summary>
        public static bool SteerTo(Body body, Vector2 target, float within, int frames)
        {
            int i = 0;
            do
            {
                Vector2 d = target - ConvertUnits.ToDisplayUnits(body.Position + body.LinearVelocity * 0.4f);
                if (d != Vector2.Zero)
                    d.Normalize();
                Stick(d.X, -d.Y);
                Frames(1);
            }
            while (++i < frames && Vector2.Distance(target, Position(body)) > within);
            Stick(0, 0);
            return Vector2.Distance(target, Position(body)) <= within;
        }

        public static Vector2 Position(Body body) { return ConvertUnits.ToDisplayUnits(body.Position); }

        /// <summary>Pad one's left stick, -1 to 1 each way; +y is up, as XNA reads it.</summary>
        public static void Stick(float x, float y)
        {
            Started();
            SDL_JoystickSetVirtualAxis(pad, 0, (short)(x * 32767));
            SDL_JoystickSetVirtualAxis(pad, 1, (short)(-y * 32767));
            SDL_PumpEvents();
        }
    }
}
