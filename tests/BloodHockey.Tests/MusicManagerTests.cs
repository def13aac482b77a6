using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace BloodHockey.Tests
{
    // Needs OpenAL, not a sound card: CI runs it with ALSOFT_DRIVERS=null.
    public class MusicManagerTests
    {
        static SoundEffect Silence()
        {
            // Five seconds, so none ends by itself during a test.
            return new SoundEffect(new byte[80000], 8000, AudioChannels.Mono);
        }

        static void Initialize()
        {
            Game1.TitleTrack = Silence();
            Game1.Track1 = Silence();
            Game1.Track2 = Silence();
            Game1.Track3 = Silence();
            Game1.Track4 = Silence();
            Game1.goalTrack = Silence();
            Game1.fightTrack = Silence();
            Game1.intermissionTrack = Silence();
            Game1.victoryTrack = Silence();
            Game1.gameOverMusic = Silence();
            MusicManager.initialize();
            MusicManager.optionsMusicVolume = 1f;
        }

        static void Update(double seconds)
        {
            MusicManager.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
        }

        [Fact]
        public void AfterTheLastTrackEndsTheFaceOffStartsTheTitleTrack()
        {
            Initialize();
            MusicManager.playNewTrack(4);
            MusicManager.Track4.Stop();

            MusicManager.checkForNextTrack();

            Assert.Equal(SoundState.Playing, MusicManager.TitleTrack.State);
        }

        [Fact]
        public void GoalMusicPausesTheTrackAndTheFaceOffResumesIt()
        {
            Initialize();
            MusicManager.playNewTrack(1);
            MusicManager.triggerGoalMusic();
            Assert.Equal(SoundState.Paused, MusicManager.Track1.State);

            // A pause during the goal music does not bring the match track back.
            MusicManager.pauseAllMusic();
            MusicManager.unPauseAllMusic();
            Assert.Equal(SoundState.Paused, MusicManager.Track1.State);

            MusicManager.checkForNextTrack();
            Assert.Equal(SoundState.Playing, MusicManager.Track1.State);
            Assert.Equal(SoundState.Stopped, MusicManager.Track2.State);
        }

        [Fact]
        public void FightMusicFadesOutAndTheMatchTrackFadesBackIn()
        {
            Initialize();
            MusicManager.playNewTrack(2);
            Update(1);
            Assert.Equal(0.5f * 0.5f, MusicManager.Track2.Volume, 3);
            Update(1);

            MusicManager.triggerFightMusic();
            Assert.Equal(SoundState.Paused, MusicManager.Track2.State);
            MusicManager.fadeVolume = true;
            MusicManager.fadingIn = false;
            Update(2);
            Assert.Equal(0f, MusicManager.fighting.Volume, 3);

            MusicManager.stopFightMusic();
            MusicManager.fadingIn = true;
            MusicManager.optionsMusicVolume = 2f;
            Update(1);
            Assert.Equal(SoundState.Stopped, MusicManager.fighting.State);
            Assert.Equal(SoundState.Playing, MusicManager.Track2.State);
            Assert.Equal(0.5f, MusicManager.Track2.Volume, 3);
        }
    }
}
