/*
 * Runs the per-frame update for the menu screens, driven by the static menuState field and the
 * other static fields of MenuManager. Each call first scales elapsed time by GameManager.timeScale
 * and advances timers. It then fades in the pre-game track, runs the fade into story mode, and
 * runs the behaviour of whichever menu state is active, such as ready countdowns, challenge start,
 * tournament, win/loss and the recap tally. On the recap screen, scorePhase steps from -1 through
 * 9: first a delay and a one-time stats calculation, then one counting stage per statistic, ending
 * at 10, where no stage matches. Every sprite in spriteList is updated last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodHockey
{
    static partial class MenuManager
    {
        /// <summary>
        /// Each state block is a separate if rather than an else-if chain, so a block that changes
        /// menuState can let a later block for the new state run in the same call. Sprites are
        /// always passed the raw gameTime, so their animation ignores timeScale while every timer
        /// here uses the scaled delta.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            // Scaled seconds for this frame: a 1/60 s frame with timeScale 1 gives about 0.0167,
            // while timeScale 0 freezes every timer in this method.
            float delta = (float)gameTime.ElapsedGameTime.TotalSeconds * GameManager.timeScale;

            // update input delay timer
            delayInputTimer += delta;

            // scroll puck if in options menu credits submenu
            if (menuState == MenuState.Options && OptionsMenu.subMenu == OptionsMenu.SubMenu.credits)
            {
                // The credits scroller moves 30 units per scaled second with no upper bound here:
                // half a second adds 15.
                OptionsMenu.scroller += delta * 30;
            }

            // The team logos are skipped only on the win/loss screen, and homeTeam and awayTeam
            // must be valid indexes into TeamManager.teamList whenever they are updated.
            if (menuState != MenuState.WinLossScreen)
            {
                // update team logo sprites
                TeamManager.teamList[homeTeam].flagSprite.Update(gameTime);
                // Both logos animate on every non-win/loss call, whichever menu is showing.
                TeamManager.teamList[awayTeam].flagSprite.Update(gameTime);
            }

            // if not in recap menu, update pre-game music track
            if (menuState != MenuState.exhibitionRecap && menuState != MenuState.WinLossScreen)
            {
                // ramp up the pre-game track volume we're in a menu
                introTrackFader += delta * 0.1f;
                // The fader rises by 0.1 per scaled second and stops at 0.75, so it takes 7.5 s to
                // climb from 0 to its cap.
                introTrackFader = MathHelper.Clamp(introTrackFader, 0, .75f);
                // Volume is the product of three factors: a global volume of 1, an options music
                // volume of 0.8 and a full fader of 0.75 give 0.6.
                StoryManager.introTrack.Volume =  MusicManager.globalVolume* MusicManager.optionsMusicVolume  * introTrackFader;
                // Play is called on every update while outside the recap and win/loss screens, not
                // just once on entry.
                StoryManager.introTrack.Play();
            }

            // update story mode fader
            if (storyModeSelected)
            {
                // The story-mode fade falls by 0.25 per scaled second, so a full fade from 1 takes
                // 4 s.
                faderIntoStoryMode -= delta * 0.25f;
                // Clamping to 0 lets the exact equality test below succeed instead of the value
                // drifting past zero.
                faderIntoStoryMode = MathHelper.Clamp(faderIntoStoryMode, 0, 1);

                // once fader is done, enter into story mode
                if (faderIntoStoryMode == 0)
                {
                    // Nothing here clears storyModeSelected or raises the fader again, so this
                    // branch stays live on later calls unless something else changes them.
                    currentSlot = 0;
                    // Switching the control state must happen before the intro scene starts, so
                    // that story mode owns input once the scene is running.
                    Game1.controlState = Game1.ControlState.StoryMode;

                    // start story mode
                    StoryManager.ChangeScene(StoryManager.Scene.Intro);
                }
            }

            // update special options
            if (menuState == MenuState.SpecialOptions)
            {
                // The special options screen runs its own update and receives the unscaled
                // gameTime.
                SpecialOptions.Update(gameTime);
            }

            #region Exhibition mode options
            // The countdown runs only while both teams are ready. If either side un-readies, the
            // timer pauses at its current value rather than resetting, so gameCountdownTimer must
            // be set before this screen is entered.
            if (menuState == MenuState.ExhibitionMenu3)
            {
                // if both are ready, initialize
                if (HomeTeamReady && AwayTeamReady)
                {
                    // The timer counts down by scaled seconds; with timeScale 0 the game never
                    // starts.
                    gameCountdownTimer -= delta;
                    if (gameCountdownTimer <= 0)
                    {
                        // When displayControlsBeforeGame is set, a random tip is chosen and the
                        // controls screen is shown instead of starting the match immediately.
                        if (OptionsMenu.displayControlsBeforeGame == true)
                        {
                            TipManager.getRandomTip();
                            // Leaving ExhibitionMenu3 stops this block, so the expired countdown
                            // does not fire again on the next call.
                            menuState = MenuState.preGameControls;
                        }
                        else
                            startExhibitionGame();
                    }
                }

                // independent of countdown, update ready icons if they are set active
                if (HomeTeamReady && ReadyHomeSprite.currentFrame != 3) ReadyHomeSprite.Update(gameTime);
                // Each ready icon animates only until it reaches frame 3 and then holds there,
                // since its update is no longer called.
                if (AwayTeamReady && ReadyAwaySprite.currentFrame != 3) ReadyAwaySprite.Update(gameTime);
            }

            // The story variant uses the same countdown but never shows the controls screen.
            if (menuState == MenuState.ExhibitionMenu3_Story)
            {
                // if both are ready, initialize
                if (HomeTeamReady && AwayTeamReady)
                {
                    gameCountdownTimer -= delta;
                    if (gameCountdownTimer <= 0)
                    {
                        // startExhibitionGame is reached on every call while the timer stays at or
                        // below zero and the state stays ExhibitionMenu3_Story.
                        startExhibitionGame();
                    }
                }

                // independent of countdown, update ready icons if they are set active
                if (HomeTeamReady && ReadyHomeSprite.currentFrame != 3) ReadyHomeSprite.Update(gameTime);
                // The icons freeze on frame 3 here too.
                if (AwayTeamReady && ReadyAwaySprite.currentFrame != 3) ReadyAwaySprite.Update(gameTime);
            }

            // The challenge screen uses the same ready countdown, and challengeModeSelection picks
            // which game starts.
            if (menuState == MenuState.Exhib3_Challenge)
            {
                // if both are ready, initialize
                if (HomeTeamReady && AwayTeamReady)
                {
                    gameCountdownTimer -= delta;
                    if (gameCountdownTimer <= 0)
                    {
                        // Values 0 through 4 map to the five challenge starters; any other value
                        // starts nothing, and the timer simply keeps going further below zero.
                        switch (challengeModeSelection)
                        {
                            case 0: startChallengeGame1(); break;
                            case 1: startChallengeGame2(); break;
                            case 2: startChallengeGame3(); break;
                            case 3: startChallengeGame4(); break;
                            case 4: startChallengeGame5(); break;
                            default: break;
                        }
                    }
                }

                // independent of countdown, update ready icons if they are set active
                if (HomeTeamReady && ReadyHomeSprite.currentFrame != 3) ReadyHomeSprite.Update(gameTime);
                // The icons behave the same on this screen.
                if (AwayTeamReady && ReadyAwaySprite.currentFrame != 3) ReadyAwaySprite.Update(gameTime);
            }

            if (menuState == MenuState.TournamentBracket)
            {
                // The tournament bracket handles its own timing from the unscaled gameTime.
                TournamentManager.Update(gameTime);
            }
            #endregion

            if (menuState == MenuState.WinLossScreen)
            {
                // The win/loss screen does its own update; the team logos and the intro track are
                // both skipped in this state.
                WinLoss.Update(gameTime);
            }

            // update score tallying on recap screen
            if (menuState == MenuState.exhibitionRecap)
            {
                // scoreDelayTimer drives the opening wait at phase -1 and the pause before
                // counting starts in every later phase.
                scoreDelayTimer += delta;
                // Phase -1 is the opening wait before any numbers appear.
                if (scorePhase == -1)
                {
                    // Once the wait has elapsed, percentages are derived a single time, phase 0
                    // begins, and scoreDelayTimer starts over, so phase 0 waits its own full delay
                    // before counting.
                    if (scoreDelayTimer >= scoreDelayTime)
                    {
                        scorePhase = 0;
                        scoreDelayTimer = 0;

                        // Shot percentage is goals over shots times 100, truncated: 3 goals on 7
                        // shots gives 42.857, stored as 42. Zero shots yields 0 instead of
                        // dividing by zero.
                        StatsManager.homeShotPerc = StatsManager.homeShots > 0 ? (int)((float)GameManager.homeGoals / (float)StatsManager.homeShots * 100) : 0;
                        StatsManager.awayShortPerc = StatsManager.awayShots > 0 ? (int)((float)GameManager.awayGoals / (float)StatsManager.awayShots * 100) : 0;

                        // Goalie percentage is 100 minus the goals conceded as a percentage of
                        // that goalie's saves. For example, 2 goals against with 8 saves gives 100
                        // - 25 = 75. With zero saves the result is 0, as for shots.
                        StatsManager.homeGoaliePerc = StatsManager.homeGoalieSaves > 0 ? (int)(100 - ((float)GameManager.awayGoals / (float)StatsManager.homeGoalieSaves * 100)) : 0;
                        // The away goalie's figure mirrors the home formula, using home goals
                        // against the away goalie's saves.
                        StatsManager.awayGoaliePerc = StatsManager.awayGoalieSaves > 0 ? (int)(100 - ((float)GameManager.homeGoals / (float)StatsManager.awayGoalieSaves * 100)) : 0;

                        // SoundEffect.Play takes volume, pitch and pan, so this plays at 30% of
                        // sfxVolume, pitched down half an octave, centred.
                        Game1.scoreAppear.Play(sfxVolume * 0.3f, -0.5f, 0);


                        // The violence rating is calculated together with the percentages, before
                        // phase 9 counts up to StatsManager.violenceRating.
                        GameManager.calculateViolenceRating();
                    }
                }

                // if we're not in the delay state, then increment the timer
                if (scoreDelayTimer >= scoreDelayTime)
                {
                    // The step timer advances only after the phase's opening delay. Every phase
                    // change resets scoreDelayTimer to 0, so each statistic starts after that same
                    // pause.
                    scoreIncrementTimer += delta;
                }

                // The done flags are recomputed on every call by comparing counters with targets,
                // so nothing carries over between frames.
                bool phaseDone1 = false;
                bool phaseDone2 = false;

                // Phases 0 to 8 each count a home/away pair with one shared pattern, and phase 9
                // counts the single violence rating.
                switch (scorePhase)
                {
                    case 0:
                        // A step happens only when the step interval has elapsed and the hold
                        // timer has not started. Once both sides finish, scoreDelayTimer2 becomes
                        // positive and further steps stop.
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if(StatsManager.homeFaceOffWins >= 100 || StatsManager.awayFaceOffWins >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            // Both counters step together by stepSize times stepScale, even after
                            // one side has reached its target. That side is clamped back on every
                            // call, so the smaller value finishes first and stays put.
                            faceOffCounter_home += stepSize * stepScale;
                            faceOffCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        // Clamping absorbs overshoot: with a step of 5, a counter at 118 jumps to
                        // 123 and is set back to a target of 120.
                        if (faceOffCounter_home >= StatsManager.homeFaceOffWins)
                        {
                            faceOffCounter_home = StatsManager.homeFaceOffWins;
                            phaseDone1 = true;
                        }
                        if (faceOffCounter_away >= StatsManager.awayFaceOffWins)
                        {
                            faceOffCounter_away = StatsManager.awayFaceOffWins;
                            phaseDone2 = true;
                        }
                        // With both sides at their targets, the hold timer runs. The phase1 flag
                        // makes the higher-pitched completion chime play on the first frame only.
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase1)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase1 = true;
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                // Moving to the next stage resets all three timers, so the next
                                // statistic starts with the full opening delay and a fresh hold.
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                // A lower-pitched chime marks the start of the next statistic.
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Shots count with the same pattern, stepping by 5 when either side has at
                    // least 100.
                    case 1:
                        // Counting stops once the hold timer starts.
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.homeShots >= 100 || StatsManager.awayShots >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            shotCounter_home += stepSize * stepScale;
                            shotCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        // Each side is clamped to its own shot total.
                        if (shotCounter_home >= StatsManager.homeShots)
                        {
                            shotCounter_home = StatsManager.homeShots;
                            phaseDone1 = true;
                        }
                        if (shotCounter_away >= StatsManager.awayShots)
                        {
                            shotCounter_away = StatsManager.awayShots;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            // The phase2 flag limits the completion chime to a single play.
                            if (!phase2)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase2 = true;
                            // After the hold, the tally moves on to the shot percentages.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Shot percentages always step by 1, with no large-number shortcut.
                    case 2:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            stepSize = 1;
                            // These counters are compared against the percentages computed when
                            // phase -1 ended.
                            shotPercCounter_home += stepSize * stepScale;
                            shotPercCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        if (shotPercCounter_home >= StatsManager.homeShotPerc)
                        {
                            shotPercCounter_home = StatsManager.homeShotPerc;
                            phaseDone1 = true;
                        }
                        // The away side is compared against awayShortPerc, the away field written
                        // at the start of the tally.
                        if (shotPercCounter_away >= StatsManager.awayShortPerc)
                        {
                            shotPercCounter_away = StatsManager.awayShortPerc;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase3)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase3 = true;
                            // After the hold, the tally moves on to passes.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Passes count with the same pattern.
                    case 3:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.homePasses >= 100 || StatsManager.awayPasses >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            // With 250 home passes and stepScale 1, the step is 5, so the home
                            // counter needs 50 steps.
                            passCounter_home += stepSize * stepScale;
                            passCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        if (passCounter_home >= StatsManager.homePasses)
                        {
                            passCounter_home = StatsManager.homePasses;
                            phaseDone1 = true;
                        }
                        if (passCounter_away >= StatsManager.awayPasses)
                        {
                            passCounter_away = StatsManager.awayPasses;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            // The phase4 flag limits the completion chime to a single play.
                            if (!phase4)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase4 = true;
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;


                    // Checks count with the same pattern; 100 on either side switches both to
                    // steps of 5.
                    case 4:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.homeChecks >= 100 || StatsManager.awayChecks >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            checksOffCounter_home += stepSize * stepScale;
                            checksOffCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        // Each side is clamped to its own check total.
                        if (checksOffCounter_home >= StatsManager.homeChecks)
                        {
                            checksOffCounter_home = StatsManager.homeChecks;
                            phaseDone1 = true;
                        }
                        if (checksOffCounter_away >= StatsManager.awayChecks)
                        {
                            checksOffCounter_away = StatsManager.awayChecks;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase5)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase5 = true;
                            // After the hold, the tally moves on to falls.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Falls are tallied into the knockdownsff counters, stepping by 5 once either
                    // side has 100.
                    case 5:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.homeFalls >= 100 || StatsManager.awayFalls >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            knockdownsffCounter_home += stepSize * stepScale;
                            knockdownsffCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        // Each side is clamped to its own fall total.
                        if (knockdownsffCounter_home >= StatsManager.homeFalls)
                        {
                            knockdownsffCounter_home = StatsManager.homeFalls;
                            phaseDone1 = true;
                        }
                        if (knockdownsffCounter_away >= StatsManager.awayFalls)
                        {
                            knockdownsffCounter_away = StatsManager.awayFalls;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase6)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase6 = true;
                            // After the hold, the tally moves on to fight wins.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Fight wins, like percentages, always step by 1.
                    case 6:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            stepSize = 1;
                            // Home and away fight-win counters step together and are clamped
                            // separately.
                            brawlsOffCounter_home += stepSize * stepScale;
                            brawlsOffCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        if (brawlsOffCounter_home >= StatsManager.homeFightWins)
                        {
                            brawlsOffCounter_home = StatsManager.homeFightWins;
                            phaseDone1 = true;
                        }
                        if (brawlsOffCounter_away >= StatsManager.awayFightWins)
                        {
                            brawlsOffCounter_away = StatsManager.awayFightWins;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase7)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase7 = true;
                            // After the hold, the tally moves on to goalie saves.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Goalie saves step by 5 once either goalie reaches 100.
                    case 7:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.homeGoalieSaves >= 100 || StatsManager.awayGoalieSaves >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            goalieSavesCounter_home += stepSize * stepScale;
                            goalieSavesCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        // Saves counters are clamped to the save totals, which also fed the goalie
                        // percentages.
                        if (goalieSavesCounter_home >= StatsManager.homeGoalieSaves)
                        {
                            goalieSavesCounter_home = StatsManager.homeGoalieSaves;
                            phaseDone1 = true;
                        }
                        if (goalieSavesCounter_away >= StatsManager.awayGoalieSaves)
                        {
                            goalieSavesCounter_away = StatsManager.awayGoalieSaves;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase8)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase8 = true;
                            // After the hold, the tally moves on to the goalie percentages.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // Goalie percentages switch to steps of 5 only when one of them is at least
                    // 100.
                    case 8:
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.homeGoaliePerc >= 100 || StatsManager.awayGoaliePerc >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            // These counters climb toward the percentages derived when phase -1
                            // ended.
                            goalieSavesPercCounter_home += stepSize * stepScale;
                            goalieSavesPercCounter_away += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }
                        if (goalieSavesPercCounter_home >= StatsManager.homeGoaliePerc)
                        {
                            goalieSavesPercCounter_home = StatsManager.homeGoaliePerc;
                            phaseDone1 = true;
                        }
                        if (goalieSavesPercCounter_away >= StatsManager.awayGoaliePerc)
                        {
                            goalieSavesPercCounter_away = StatsManager.awayGoaliePerc;
                            phaseDone2 = true;
                        }
                        if (phaseDone1 && phaseDone2)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase9)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase9 = true;
                            // After the hold, the tally moves on to the violence rating.
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                    // The violence rating uses tiered step sizes, so large totals finish in a
                    // reasonable number of steps. A rating of 750 steps by 20 and needs 38 steps;
                    // 1200 steps by 50 and needs 24.
                    case 9:
                        // violence rating
                        if (scoreIncrementTimer >= scoreIncrementTime && scoreDelayTimer2 == 0)
                        {
                            //logic to increment skip numbers if they are big
                            if (StatsManager.violenceRating >= 1000)
                                stepSize = 50;
                            else if (StatsManager.violenceRating >= 500)
                                stepSize = 20;
                            else if (StatsManager.violenceRating >= 100)
                                stepSize = 5;
                            else stepSize = 1;

                            // One counter only, so completion below depends on phaseDone1 alone.
                            violenceRatingCounter += stepSize * stepScale;
                            scoreIncrementTimer = 0;
                            Game1.scoreAppear.Play(sfxVolume * 0.2f, 0, 0);

                        }

                        // Overshoot is clamped the same way: a counter at 1180 stepping by 50
                        // reaches 1230 and is set back to 1200.
                        if (violenceRatingCounter >= StatsManager.violenceRating)
                        {
                            violenceRatingCounter = StatsManager.violenceRating;
                            phaseDone1 = true;
                        }

                        // phaseDone2 is never set in this case and is ignored.
                        if (phaseDone1)
                        {
                            scoreDelayTimer2 += delta;
                            if (!phase10)
                            {
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, 0.5f, 0);

                            }
                            phase10 = true;
                            if (scoreDelayTimer2 >= scoreDelayTime2)
                            {
                                // scorePhase becomes 10, which matches no case, so counting stops
                                // and every counter keeps its final value.
                                scorePhase++;
                                scoreIncrementTimer = 0;
                                scoreDelayTimer = 0;
                                scoreDelayTimer2 = 0;

                                // This final low chime closes the recap tally.
                                Game1.scoreAppear.Play(sfxVolume * 0.2f, -0.5f, 0);

                            }
                        }
                        break;

                }
            }

            // update sprites
            foreach (Sprite sprite in spriteList)
            {
                // All menu sprites animate on every call, whatever the menu state, using the
                // unscaled gameTime.
                sprite.Update(gameTime);
            }
        }
    }
}
