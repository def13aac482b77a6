using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace BloodHockey
{
    /// <summary>
    /// The match music. Five match tracks (the title track and tracks 1-4) play in turn; the goal,
    /// fight and intermission music pause the match track and it picks up where it left off, and
    /// the victory music ends the match. Every volume is globalVolume * optionsMusicVolume, and the
    /// match and fight tracks are also scaled by faderVolume.
    /// </summary>
    static class MusicManager
    {
        public static SoundEffectInstance TitleTrack, Track1, Track2, Track3, Track4;
        public static SoundEffectInstance fighting, intermission, victory, doom;
        static SoundEffectInstance goal;

        // The match tracks in play order; currentTrack indexes it.
        static SoundEffectInstance[] tracks;
        static int currentTrack = 0;
        // True from playNewTrack until the victory music: a match track that ends is followed by the next.
        static bool matchMusic = false;
        // What pauseAllMusic paused, so unPauseAllMusic resumes only those.
        static List<SoundEffectInstance> pausedMusic = new List<SoundEffectInstance>();

        // 0.5 leaves the options' 200% at full volume.
        public static float globalVolume = 0.5f;
        // Set in the options menu (0 to 2 in steps of 0.05) and saved with the options.
        public static float optionsMusicVolume = 1f;

        // faderVolume moves towards 1 (fadingIn) or 0 while fadeVolume is set, at 0.5 per second.
        public static float faderVolume = 1f;
        public static bool fadeVolume = false;
        public static bool fadingIn = true;

        public static void initialize()
        {
            TitleTrack = Game1.TitleTrack.CreateInstance();
            Track1 = Game1.Track1.CreateInstance();
            Track2 = Game1.Track2.CreateInstance();
            Track3 = Game1.Track3.CreateInstance();
            Track4 = Game1.Track4.CreateInstance();
            goal = Game1.goalTrack.CreateInstance();
            fighting = Game1.fightTrack.CreateInstance();
            fighting.IsLooped = true;
            intermission = Game1.intermissionTrack.CreateInstance();
            victory = Game1.victoryTrack.CreateInstance();
            doom = Game1.gameOverMusic.CreateInstance();

            tracks = new SoundEffectInstance[] { TitleTrack, Track1, Track2, Track3, Track4 };
        }

        public static void Update(GameTime gameTime)
        {
            if (fadeVolume)
            {
                float step = (float)gameTime.ElapsedGameTime.TotalSeconds * 0.5f;
                faderVolume = MathHelper.Clamp(faderVolume + (fadingIn ? step : -step), 0f, 1f);
                if ((fadingIn && faderVolume == 1f) || (!fadingIn && faderVolume == 0f))
                    fadeVolume = false;
            }

            // Recomputed every frame, so a change in the options is heard at once.
            float volume = MathHelper.Clamp(globalVolume * optionsMusicVolume, 0f, 1f);
            foreach (SoundEffectInstance track in tracks)
                track.Volume = faderVolume * volume;
            fighting.Volume = faderVolume * volume;
            goal.Volume = volume;
            intermission.Volume = volume;
            victory.Volume = volume;

            // A match track that ends during play gives way to the next one. Under the goal, fight
            // and intermission music it is paused, not ended.
            if (matchMusic && tracks[currentTrack].State == SoundState.Stopped)
                checkForNextTrack();
        }

        /// <summary>
        /// Starts match track i (0 is the title track, 1-4 tracks 1-4) from silence, with every
        /// other piece of music stopped.
        /// </summary>
        public static void playNewTrack(int i)
        {
            foreach (SoundEffectInstance track in tracks)
                track.Stop();
            goal.Stop();
            fighting.Stop();
            intermission.Stop();
            victory.Stop();
            pausedMusic.Clear();

            faderVolume = 0;
            fadeVolume = true;
            fadingIn = true;
            currentTrack = i;
            tracks[currentTrack].Volume = 0;
            tracks[currentTrack].Play();
            matchMusic = true;
        }

        /// <summary>
        /// Called at each face-off: the goal music ends, and the match track resumes, or if it has
        /// ended the next one starts (after track 4 the title track).
        /// </summary>
        public static void checkForNextTrack()
        {
            goal.Stop();
            if (tracks[currentTrack].State == SoundState.Paused)
            {
                tracks[currentTrack].Resume();
            }
            else if (tracks[currentTrack].State == SoundState.Stopped)
            {
                currentTrack = (currentTrack + 1) % tracks.Length;
                tracks[currentTrack].Play();
            }
        }

        public static void triggerGoalMusic()
        {
            tracks[currentTrack].Pause();
            goal.Stop();
            goal.Play();
        }

        /// <summary>
        /// The fight music comes in at full volume over the paused match track.
        /// </summary>
        public static void triggerFightMusic()
        {
            tracks[currentTrack].Pause();
            fadeVolume = false;
            faderVolume = 1;
            fighting.Play();
        }

        /// <summary>
        /// Ends the fight music (faded out during the fight celebration) and resumes the match
        /// track; the caller sets fadingIn, so it fades back in.
        /// </summary>
        public static void stopFightMusic()
        {
            fighting.Stop();
            tracks[currentTrack].Resume();
            fadeVolume = true;
        }

        public static void startIntermissionMusic()
        {
            tracks[currentTrack].Pause();
            goal.Stop();
            intermission.Play();
        }

        /// <summary>
        /// The match track resumes at the face-off that follows (checkForNextTrack).
        /// </summary>
        public static void stopIntermissionMusic()
        {
            intermission.Stop();
        }

        public static void triggerVictoryMusic()
        {
            matchMusic = false;
            tracks[currentTrack].Pause();
            goal.Stop();
            fighting.Stop();
            intermission.Stop();
            victory.Play();
        }

        public static void pauseAllMusic()
        {
            foreach (SoundEffectInstance music in new SoundEffectInstance[] { TitleTrack, Track1, Track2, Track3, Track4, goal, fighting, intermission, victory })
            {
                if (music.State == SoundState.Playing)
                {
                    music.Pause();
                    pausedMusic.Add(music);
                }
            }
        }

        public static void unPauseAllMusic()
        {
            foreach (SoundEffectInstance music in pausedMusic)
                music.Resume();
            pausedMusic.Clear();
        }
    }
}
