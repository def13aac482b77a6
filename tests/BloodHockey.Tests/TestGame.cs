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

        public static Game1 Started()
        {
            if (game == null)
            {
                game = new Game1();
                game.RunOneFrame();
            }
            return game;
        }

        public static void Frames(int count)
        {
            Started();
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }
    }
}
