using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace BloodHockey.Tests
{
    // On the tracks the running game loaded (needs OpenAL, not a sound card: CI runs it with
    // ALSOFT_DRIVERS=null), through the calls the match makes at a goal, a face-off and a fight.
    public class MusicManagerTests
    {
        static void Update(double seconds)
        {
            MusicManager.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
        }

        static float Volume()
        {
            return MathHelper.Clamp(MusicManager.globalVolume * MusicManager.optionsMusicVolume, 0, 1);
        }

        [Fact]
        public void AtTheFaceOffAfterTheLastTrackHasEndedTheTitleTrackStarts()
        {
            TestGame.MainMenu();
            MusicManager.playNewTrack(4);
            // The loaded tracks are short: wait for this one to end by itself.
            for (int i = 0; i < 200 && MusicManager.Track4.State != SoundState.Stopped; i++)
                Thread.Sleep(10);
            Assert.Equal(SoundState.Stopped, MusicManager.Track4.State);

            MusicManager.checkForNextTrack();

            Assert.Equal(SoundState.Playing, MusicManager.TitleTrack.State);
        }

        [Fact]
        public void GoalMusicPausesTheMatchTrackAndTheFaceOffResumesIt()
        {
            TestGame.MainMenu();
            MusicManager.playNewTrack(1);
            MusicManager.triggerGoalMusic();
            Assert.Equal(SoundState.Paused, MusicManager.Track1.State);

            // A pause of the match during the goal music does not bring the match track back.
            MusicManager.pauseAllMusic();
            MusicManager.unPauseAllMusic();
            Assert.Equal(SoundState.Paused, MusicManager.Track1.State);

            MusicManager.checkForNextTrack();
            Assert.Equal(SoundState.Playing, MusicManager.Track1.State);
            Assert.Equal(SoundState.Stopped, MusicManager.Track2.State);
        }

        [Fact]
        public void FightMusicComesInAtFullVolumeFadesOutAndTheMatchTrackFadesBackIn()
        {
            TestGame.MainMenu();
            MusicManager.playNewTrack(2);
            Update(1);
            // A new track fades in at half a volume a second.
            Assert.Equal(0.5f * Volume(), MusicManager.Track2.Volume, 3);

            MusicManager.triggerFightMusic();
            Assert.Equal(SoundState.Paused, MusicManager.Track2.State);
            Assert.Equal(SoundState.Playing, MusicManager.fighting.State);
            Update(0);
            Assert.Equal(Volume(), MusicManager.fighting.Volume, 3);

            // The fight's end, as GameManager fades it out and then stops it.
            MusicManager.fadeVolume = true;
            MusicManager.fadingIn = false;
            Update(2);
            Assert.Equal(0f, MusicManager.fighting.Volume, 3);
            MusicManager.stopFightMusic();
            MusicManager.fadingIn = true;
            Update(1);

            Assert.Equal(SoundState.Stopped, MusicManager.fighting.State);
            Assert.Equal(SoundState.Playing, MusicManager.Track2.State);
            Assert.Equal(0.5f * Volume(), MusicManager.Track2.Volume, 3);
        }
    }
}
