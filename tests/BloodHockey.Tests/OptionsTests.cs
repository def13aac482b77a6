using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BloodHockey.Tests
{
    // The options menu in the shared running game (needs a display: Xvfb in CI). Its file is
    // written to the working folder.
    public class OptionsTests
    {
        /// <summary>Moves the options menu's marker down to the row (of the whole keyboard list) and confirms it.</summary>
        static void Choose(int row)
        {
            for (int i = 0; i < 12 && OptionsMenu.currentSlot + OptionsMenu.kbListOffset != row; i++)
                TestGame.Press(Keys.Down);
            Assert.Equal(row, OptionsMenu.currentSlot + OptionsMenu.kbListOffset);
            TestGame.Press(Keys.Enter);
        }

        [Fact]
        public void ChangedOptionsAreSavedOnLeavingAndLoadedAtTheStartAndABoundKeyIsRefused()
        {
            TestGame.MainMenu();
            string file = OptionsMenu.optionFileName;
            byte[] oldFile = File.Exists(file) ? File.ReadAllBytes(file) : null;
            float music = MusicManager.optionsMusicVolume, sfx = MenuManager.sfxVolume;
            bool vSync = ViewManager.vSync, fullScreen = ViewManager.isFullScreen;
            Keys special = Controller.SPECIAL_kb;
            Resolution resolution = ViewManager.currentResolution;
            try
            {
                TestGame.Choose(5);                         // "options"
                Assert.Equal(MenuManager.MenuState.Options, MenuManager.menuState);
                TestGame.Press(Keys.Right);                 // music volume, one step up
                Choose(2);                                  // "video options"
                TestGame.Press(Keys.Down);
                TestGame.Press(Keys.Down);
                TestGame.Press(Keys.Right);                 // v-sync
                Choose(3);                                  // "apply changes"
                Assert.Equal(!vSync, Game1.graphics.SynchronizeWithVerticalRetrace);
                Choose(4);                                  // "back"
                Choose(3);                                  // "control options"
                Choose(1);                                  // "Keyboard controls"
                Choose(8);                                  // "special"
                TestGame.Press(Keys.W);                     // skates up already: refused
                Assert.Equal(special, Controller.SPECIAL_kb);
                Assert.True(OptionsMenu.pollingForInput, "the menu stopped waiting for a key");
                TestGame.Press(Keys.K);
                Assert.Equal(Keys.K, Controller.SPECIAL_kb);
                TestGame.Press(Keys.Escape);
                TestGame.Press(Keys.Escape);
                TestGame.Press(Keys.Escape);
                TestGame.Frames(20);
                Assert.Equal(MenuManager.MenuState.MainMenu, MenuManager.menuState);

                // What the game loads at its start (Game1.Initialize) brings them back.
                MusicManager.optionsMusicVolume = music;
                ViewManager.vSync = vSync;
                Controller.SPECIAL_kb = special;
                OptionsMenu.loadOptionData();
                Assert.Equal(music + 0.05f, MusicManager.optionsMusicVolume, 3);
                Assert.Equal(!vSync, ViewManager.vSync);
                Assert.Equal(Keys.K, Controller.SPECIAL_kb);
            }
            finally
            {
                // The file as it was, and the settings as they were (without a file the load
                // leaves the keys as they are).
                if (oldFile == null)
                    File.Delete(file);
                else
                    File.WriteAllBytes(file, oldFile);
                OptionsMenu.loadOptionData();
                MusicManager.optionsMusicVolume = music;
                MenuManager.sfxVolume = sfx;
                ViewManager.vSync = vSync;
                ViewManager.isFullScreen = fullScreen;
                Controller.SPECIAL_kb = special;
                if (ViewManager.currentResolution != resolution || Game1.graphics.SynchronizeWithVerticalRetrace != vSync || Game1.graphics.IsFullScreen != fullScreen)
                    Game1.setResolution(resolution);
                OptionsMenu.pollingForInput = false;
            }
        }
    }
}
