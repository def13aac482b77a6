using Xunit;

// The game keeps its state in static classes, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BloodHockey.Tests
{
    /// <summary>
    /// The one running game of the test run, made as Program makes it and stepped a frame at a time
    /// (needs a display: Xvfb in CI).
    /// </summary>
    static class TestGame
    {
        static Game1 game;
        /// <summary>Where the game stood after its first frames, before any test changed it.</summary>
        public static Game1.ControlState startControlState;
        public static MenuManager.MenuState startMenuState;

        public static Game1 Started()
        {
            if (game == null)
            {
                game = new Game1();
                for (int i = 0; i < 30; i++)
                    game.RunOneFrame();
                startControlState = Game1.controlState;
                startMenuState = MenuManager.menuState;
            }
            return game;
        }

        /// <summary>
        /// A new exhibition match as the menus start it, the keyboard and mouse playing for home;
        /// a match still running is quit first, as the pause menu quits it.
        /// </summary>
        public static void Match()
        {
            Started();
            OptionsMenu.quitToMainMenu();
            MenuManager.MouseChoice = MenuManager.TeamChoice.Home;
            MenuManager.startExhibitionGame();
            Frames(2);
        }

        public static void Frames(int count)
        {
            Started();
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }
    }
}
