using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    // The recap after a match played through the menus (needs a display: Xvfb in CI).
    public class MenuTests
    {
        [Fact]
        public void TheRecapWorksOutShotAndSavePercentagesAndZeroShotsOrSavesGiveZero()
        {
            TestGame.MainMenu();
            TestGame.StartExhibition();
            TestGame.SkipWarmUp();
            TestGame.EndMatch(3, 2);
            // The match's tallies, as the recap reads them.
            StatsManager.homeShots = 12;
            StatsManager.awayShots = 0;
            StatsManager.homeGoalieSaves = 8;
            StatsManager.awayGoalieSaves = 0;

            TestGame.Press(Keys.Enter);
            Assert.True(TestGame.Until(() => MenuManager.scorePhase >= 0, 300));

            Assert.Equal(25, StatsManager.homeShotPerc);    // 3 goals on 12 shots
            Assert.Equal(75, StatsManager.homeGoaliePerc);  // 2 goals against, 8 saves
            Assert.Equal(0, StatsManager.awayShortPerc);
            Assert.Equal(0, StatsManager.awayGoaliePerc);
            TestGame.MainMenu();
        }
    }
}
