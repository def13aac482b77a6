/*
 * Keeps the menu's team choice and each slot's body size for the home and away sides in step with
 * the sprites that preview them. The shared state is the homeTeam and awayTeam indexes into
 * TeamManager.teamList, and the homeLineUp and awayLineUp lists, which hold one size code of 0, 1
 * or 2 per slot. Each side also has four skater sprites and a goalie, and their Texture is taken
 * from the chosen team according to those codes. The toggle methods step a team or a slot's size
 * and repaint the affected sprites. setPlayerSize writes a code to both a sprite and its lineup,
 * and setPlayerSpriteIconSizes replays the lineups through it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodHockey
{
    static partial class MenuManager
    {

        /// <summary>
        /// Sets one skater's size code and its matching texture, and records the code in that
        /// side's lineup list at index slot - 1. Team true works on the Home sprites and homeTeam's
        /// textures; false works on the Away sprites and awayTeam's textures. Slots run from 1 to
        /// 4, and any other slot changes nothing. Codes 0, 1 and 2 pick the skinny, normal and fat
        /// texture. Any other code is still stored in the sprite's size field, but the texture and
        /// the lineup entry are left as they were. Example: setPlayerSize(false, 3, 2) gives
        /// AwayThree the fat texture of teamList[awayTeam] and sets awayLineUp[2] to 2.
        /// </summary>
        public static void setPlayerSize(bool Team, int slot, int size)
        {
            if (Team == true)
            {
                // Each case repeats the same three steps for one of the four home sprites: store
                // the size, pick the texture, write the lineup entry.
                switch (slot)
                {
                    case (1):
                        // The size field is written first and then read back by the switch, so the
                        // chosen texture always matches the stored value.
                        HomeOne.size = size;

                        switch (HomeOne.size)
                        {
                            case (0):
                                // The texture lookup indexes teamList with homeTeam, so homeTeam
                                // must already be a valid index when this method runs.
                                HomeOne.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                // The value written equals the case label, so for codes 0 to 2 the
                                // lineup entry and the sprite's size field hold the same number.
                                homeLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                HomeOne.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                homeLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                HomeOne.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                homeLineUp[slot - 1] = 2;
                                break;
                            // A size outside 0 to 2 leaves the previous texture and the previous
                            // homeLineUp entry in place.
                            default:
                                break;
                        }

                        break;

                    case (2):
                        // Slot 2 maps to HomeTwo and to list index 1.
                        HomeTwo.size = size;

                        switch (HomeTwo.size)
                        {
                            case (0):
                                HomeTwo.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                homeLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                HomeTwo.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                homeLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                HomeTwo.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                homeLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (3):
                        // Slot 3 maps to HomeThree and to list index 2.
                        HomeThree.size = size;

                        switch (HomeThree.size)
                        {
                            case (0):
                                HomeThree.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                homeLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                HomeThree.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                homeLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                HomeThree.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                homeLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (4):
                        // Slot 4 maps to HomeFour and to list index 3, the last entry this method
                        // ever writes.
                        HomeFour.size = size;

                        switch (HomeFour.size)
                        {
                            case (0):
                                HomeFour.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                homeLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                HomeFour.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                homeLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                HomeFour.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                homeLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }
                        break;

                    // A slot number outside 1 to 4 falls through with no change to any sprite or
                    // lineup.
                    default:
                        break;
                }
            }
            else
            {
                // The away branch mirrors the home one. It reads textures from teamList[awayTeam]
                // and writes into awayLineUp.
                switch (slot)
                {
                    case (1):
                        // AwayOne takes awayLineUp index 0, the same index HomeOne uses in
                        // homeLineUp.
                        AwayOne.size = size;

                        switch (AwayOne.size)
                        {
                            case (0):
                                AwayOne.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                awayLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                AwayOne.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                awayLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                AwayOne.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                awayLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (2):
                        AwayTwo.size = size;

                        switch (AwayTwo.size)
                        {
                            case (0):
                                AwayTwo.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                awayLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                AwayTwo.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                awayLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                AwayTwo.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                awayLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (3):
                        AwayThree.size = size;

                        switch (AwayThree.size)
                        {
                            case (0):
                                AwayThree.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                awayLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                AwayThree.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                awayLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                AwayThree.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                awayLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (4):
                        AwayFour.size = size;

                        switch (AwayFour.size)
                        {
                            case (0):
                                AwayFour.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                awayLineUp[slot - 1] = 0;
                                break;
                            case (1):
                                AwayFour.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                awayLineUp[slot - 1] = 1;
                                break;
                            case (2):
                                AwayFour.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                awayLineUp[slot - 1] = 2;
                                break;
                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Steps one skater's size code up (direction true) or down (false) through 0, 1 and 2 with
        /// wrap-around, and shows the matching texture without playing a sound. Only the sprite
        /// changes; the lineup list is not written. A later setPlayerSpriteIconSizes call therefore
        /// puts the slot back to its stored lineup code. Slot values other than 1 to 4 change
        /// nothing.
        /// </summary>
        public static void togglePlayerNoSound(bool Team, int slot, bool direction)
        {
            if (Team == true)
            {
                switch (slot)
                {
                    case (1):
                        // The step comes before the range checks, and the checks then correct
                        // whatever the step produced.
                        if (direction == true)
                            HomeOne.size++;
                        else
                            HomeOne.size--;

                        // Wrap at the top: a size of 2 stepped up becomes 3, which is reset to 0.
                        if (HomeOne.size > 2)
                            HomeOne.size = 0;

                        // Wrap at the bottom: a size of 0 stepped down becomes -1, which is reset
                        // to 2. Together the two checks leave the size within 0 to 2 whatever it
                        // held before, because anything above 2 becomes 0 and anything below 0
                        // becomes 2.
                        if (HomeOne.size < 0)
                            HomeOne.size = 2;

                        // After the wrap the size is always 0, 1 or 2, so one of the three texture
                        // cases is always taken here.
                        switch (HomeOne.size)
                        {
                            case (0):
                                HomeOne.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                break;
                            case (1):
                                HomeOne.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                break;
                            case (2):
                                HomeOne.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (2):
                        // Slot 2 uses the same step, wrap and texture refresh as slot 1, applied
                        // to HomeTwo.
                        if (direction == true)
                            HomeTwo.size++;
                        else
                            HomeTwo.size--;

                        if (HomeTwo.size > 2)
                            HomeTwo.size = 0;

                        if (HomeTwo.size < 0)
                            HomeTwo.size = 2;

                        switch (HomeTwo.size)
                        {
                            case (0):
                                HomeTwo.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                break;
                            case (1):
                                HomeTwo.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                break;
                            case (2):
                                HomeTwo.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (3):
                        // Slot 3 uses the same step, wrap and texture refresh, applied to
                        // HomeThree.
                        if (direction == true)
                            HomeThree.size++;
                        else
                            HomeThree.size--;

                        if (HomeThree.size > 2)
                            HomeThree.size = 0;

                        if (HomeThree.size < 0)
                            HomeThree.size = 2;

                        switch (HomeThree.size)
                        {
                            case (0):
                                HomeThree.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                break;
                            case (1):
                                HomeThree.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                break;
                            case (2):
                                HomeThree.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (4):
                        // Slot 4 uses the same step, wrap and texture refresh, applied to
                        // HomeFour.
                        if (direction == true)
                            HomeFour.size++;
                        else
                            HomeFour.size--;

                        if (HomeFour.size > 2)
                            HomeFour.size = 0;

                        if (HomeFour.size < 0)
                            HomeFour.size = 2;

                        switch (HomeFour.size)
                        {
                            case (0):
                                HomeFour.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                                break;
                            case (1):
                                HomeFour.Texture = TeamManager.teamList[homeTeam].normalTexture;
                                break;
                            case (2):
                                HomeFour.Texture = TeamManager.teamList[homeTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }
            }
            else
            {
                // The away branch repeats the cycle on the Away sprites and takes textures from
                // teamList[awayTeam].
                switch (slot)
                {
                    case (1):
                        // Example: AwayOne at size 1 stepped down becomes 0, which is in range, so
                        // it shows the skinny texture.
                        if (direction == true)
                            AwayOne.size++;
                        else
                            AwayOne.size--;

                        if (AwayOne.size > 2)
                            AwayOne.size = 0;

                        if (AwayOne.size < 0)
                            AwayOne.size = 2;

                        switch (AwayOne.size)
                        {
                            case (0):
                                AwayOne.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                break;
                            case (1):
                                AwayOne.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                break;
                            case (2):
                                AwayOne.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (2):
                        if (direction == true)
                            AwayTwo.size++;
                        else
                            AwayTwo.size--;

                        if (AwayTwo.size > 2)
                            AwayTwo.size = 0;

                        if (AwayTwo.size < 0)
                            AwayTwo.size = 2;

                        switch (AwayTwo.size)
                        {
                            case (0):
                                AwayTwo.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                break;
                            case (1):
                                AwayTwo.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                break;
                            case (2):
                                AwayTwo.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (3):
                        if (direction == true)
                            AwayThree.size++;
                        else
                            AwayThree.size--;

                        if (AwayThree.size > 2)
                            AwayThree.size = 0;

                        if (AwayThree.size < 0)
                            AwayThree.size = 2;

                        switch (AwayThree.size)
                        {
                            case (0):
                                AwayThree.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                break;
                            case (1):
                                AwayThree.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                break;
                            case (2):
                                AwayThree.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    case (4):
                        if (direction == true)
                            AwayFour.size++;
                        else
                            AwayFour.size--;

                        if (AwayFour.size > 2)
                            AwayFour.size = 0;

                        if (AwayFour.size < 0)
                            AwayFour.size = 2;

                        switch (AwayFour.size)
                        {
                            case (0):
                                AwayFour.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                                break;
                            case (1):
                                AwayFour.Texture = TeamManager.teamList[awayTeam].normalTexture;
                                break;
                            case (2):
                                AwayFour.Texture = TeamManager.teamList[awayTeam].fatTexture;
                                break;
                            default:
                                break;
                        }

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the home (Team true) or away selection one place forward or back through
        /// TeamManager.teamList, skipping the index the other side holds. It then refreshes that
        /// side's goalie texture and its four skater textures for their current sizes. No sound is
        /// played. The method reads teamList.Count, so the list must be filled before the first
        /// call.
        /// </summary>
        public static void toggleTeamNoSound(bool direction, bool Team)
        {
            if (Team == true)
            {
                if (direction == true)
                {
                    // The forward step increments once, increments again if that lands on the away
                    // team, wraps past the end to 0, and checks one last time because the wrap can
                    // land on the away team again.
                    homeTeam = homeTeam + 1;

                    if (homeTeam == awayTeam)
                    {
                        homeTeam = homeTeam + 1;
                    }

                    // The last valid index is Count - 1. With 4 teams, a homeTeam of 4 after the
                    // step is reset to 0.
                    if (homeTeam > TeamManager.teamList.Count - 1)
                    {
                        homeTeam = 0;
                    }

                    if (homeTeam == awayTeam)
                    {
                        // This is the fallback after a wrap: the index after awayTeam, taken
                        // modulo Count - 1. In the forward branch it is reached only when the wrap
                        // set homeTeam to 0 and awayTeam is 0. Example with 4 teams, awayTeam 0
                        // and homeTeam 3: 3 becomes 4, 4 is past the end so it becomes 0, and 0
                        // equals awayTeam, so the result is (0 + 1) % 3 = 1.
                        homeTeam = (awayTeam + 1) % (TeamManager.teamList.Count - 1);
                    }
                }
                else
                {
                    // The backward step mirrors the forward one: decrement, skip the away index,
                    // wrap below 0 to the last index, then check again. Example with 4 teams,
                    // awayTeam 0 and homeTeam 1: 1 becomes 0, 0 equals awayTeam so it becomes -1,
                    // -1 is below 0 so it becomes 3, and 3 is kept.
                    homeTeam = homeTeam - 1;

                    if (homeTeam == awayTeam)
                    {
                        homeTeam = homeTeam - 1;
                    }

                    if (homeTeam < 0)
                    {
                        homeTeam = TeamManager.teamList.Count - 1;
                    }

                    if (homeTeam == awayTeam)
                    {
                        // Backward example that reaches this line, with 4 teams, awayTeam 3 and
                        // homeTeam 0: 0 becomes -1, which wraps to 3. That equals awayTeam, so the
                        // result is (3 + 1) % 3 = 1.
                        homeTeam = (awayTeam + 1) % (TeamManager.teamList.Count - 1);
                    }
                }

                // The goalie texture is swapped on every team change. The skater switches below
                // reuse each sprite's existing size, so only the team art changes and the lineup
                // stays as it was.
                HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;

                // A size outside 0 to 2 keeps the sprite's texture from the previous team.
                switch (HomeOne.size)
                {
                    case (0):
                        HomeOne.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeOne.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeOne.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (HomeTwo.size)
                {
                    case (0):
                        HomeTwo.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeTwo.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeTwo.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (HomeThree.size)
                {
                    case (0):
                        HomeThree.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeThree.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeThree.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (HomeFour.size)
                {
                    case (0):
                        HomeFour.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeFour.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeFour.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The away branch is the same stepping logic with the roles of homeTeam and
                // awayTeam swapped.
                if (direction == true)
                {
                    awayTeam = awayTeam + 1;

                    if (awayTeam == homeTeam)
                    {
                        awayTeam = awayTeam + 1;
                    }

                    if (awayTeam > TeamManager.teamList.Count - 1)
                    {
                        awayTeam = 0;
                    }

                    if (awayTeam == homeTeam)
                    {
                        // Forward fallback for the away side. It is reached only when the wrap set
                        // awayTeam to 0 and homeTeam is 0, giving 1 % (Count - 1).
                        awayTeam = (homeTeam + 1) % (TeamManager.teamList.Count - 1);
                    }
                }
                else
                {
                    // Example with 4 teams, homeTeam 2 and awayTeam 3 stepping back: 3 becomes 2,
                    // 2 equals homeTeam so it becomes 1, and 1 is kept.
                    awayTeam = awayTeam - 1;

                    if (awayTeam == homeTeam)
                    {
                        awayTeam = awayTeam - 1;
                    }

                    if (awayTeam < 0)
                    {
                        awayTeam = TeamManager.teamList.Count - 1;
                    }

                    if (awayTeam == homeTeam)
                    {
                        awayTeam = (homeTeam + 1) % (TeamManager.teamList.Count - 1);
                    }
                }

                // The away goalie and skaters are repainted from the new awayTeam entry, with each
                // skater keeping its current size.
                AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;

                switch (AwayOne.size)
                {
                    case (0):
                        AwayOne.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayOne.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayOne.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (AwayTwo.size)
                {
                    case (0):
                        AwayTwo.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayTwo.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayTwo.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (AwayThree.size)
                {
                    case (0):
                        AwayThree.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayThree.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayThree.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (AwayFour.size)
                {
                    case (0):
                        AwayFour.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayFour.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayFour.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same team step and texture refresh as toggleTeamNoSound, but first plays the
        /// menu select sound. When the wrap lands on the other side's index, the final check here
        /// moves one more step in the same direction instead of using the modulo fallback.
        /// </summary>
        public static void toggleTeam(bool direction, bool Team)
        {
            // SoundEffect.Play takes volume, pitch and pan. The select sound plays at 30% of
            // sfxVolume with no pitch shift and a centred pan.
            Game1.MenuSelect.Play(0.3f * sfxVolume, 0f, 0f);
            // home is true, away is false

            if (Team == true)
            {
                // Example with 4 teams, awayTeam 0 and homeTeam 3 stepping forward: 4 wraps to 0,
                // which is awayTeam, so one more step gives 1. toggleTeamNoSound also gives 1 for
                // this case.
                if (direction == true)
                {
                    homeTeam = homeTeam + 1;

                    if (homeTeam == awayTeam)
                    {
                        homeTeam = homeTeam + 1;
                    }

                    if (homeTeam > TeamManager.teamList.Count - 1)
                    {
                        homeTeam = 0;
                    }

                    if (homeTeam == awayTeam)
                    {
                        homeTeam = homeTeam + 1;
                    }
                }
                else
                {
                    homeTeam = homeTeam - 1;

                    if (homeTeam == awayTeam)
                    {
                        homeTeam = homeTeam - 1;
                    }

                    if (homeTeam < 0)
                    {
                        homeTeam = TeamManager.teamList.Count - 1;
                    }

                    // Example with 4 teams, awayTeam 3 and homeTeam 0 stepping back: -1 wraps to
                    // 3, which is awayTeam, so one more step back gives 2. toggleTeamNoSound gives
                    // 1 for the same input.
                    if (homeTeam == awayTeam)
                    {
                        homeTeam = homeTeam - 1;
                    }
                }

                // The home goalie texture follows the newly selected team before the four skaters
                // are repainted.
                HomeGoalie.Texture = TeamManager.teamList[homeTeam].goalieTexture;

                // Each skater keeps its size code and only takes the new team's art. Sizes outside
                // 0 to 2 keep the old texture.
                switch (HomeOne.size)
                {
                    case (0):
                        HomeOne.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeOne.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeOne.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (HomeTwo.size)
                {
                    case (0):
                        HomeTwo.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeTwo.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeTwo.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (HomeThree.size)
                {
                    case (0):
                        HomeThree.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeThree.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeThree.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (HomeFour.size)
                {
                    case (0):
                        HomeFour.Texture = TeamManager.teamList[homeTeam].skinnyTexture;
                        break;
                    case (1):
                        HomeFour.Texture = TeamManager.teamList[homeTeam].normalTexture;
                        break;
                    case (2):
                        HomeFour.Texture = TeamManager.teamList[homeTeam].fatTexture;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The away branch steps awayTeam the same way and skips over homeTeam.
                if (direction == true)
                {
                    awayTeam = awayTeam + 1;

                    if (awayTeam == homeTeam)
                    {
                        awayTeam = awayTeam + 1;
                    }

                    if (awayTeam > TeamManager.teamList.Count - 1)
                    {
                        awayTeam = 0;
                    }

                    if (awayTeam == homeTeam)
                    {
                        // Example with 4 teams, homeTeam 0 and awayTeam 3 stepping forward: 4
                        // wraps to 0, which is homeTeam, so one more step gives 1.
                        awayTeam = awayTeam + 1;
                    }
                }
                else
                {
                    awayTeam = awayTeam - 1;

                    if (awayTeam == homeTeam)
                    {
                        awayTeam = awayTeam - 1;
                    }

                    if (awayTeam < 0)
                    {
                        awayTeam = TeamManager.teamList.Count - 1;
                    }

                    if (awayTeam == homeTeam)
                    {
                        // Example with 4 teams, homeTeam 3 and awayTeam 0 stepping back: -1 wraps
                        // to 3, which is homeTeam, so one more step back gives 2.
                        awayTeam = awayTeam - 1;
                    }
                }

                // The away goalie and the four away skaters are repainted from teamList[awayTeam],
                // with each skater keeping its size code.
                AwayGoalie.Texture = TeamManager.teamList[awayTeam].goalieTexture;

                switch (AwayOne.size)
                {
                    case (0):
                        AwayOne.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayOne.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayOne.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (AwayTwo.size)
                {
                    case (0):
                        AwayTwo.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayTwo.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayTwo.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (AwayThree.size)
                {
                    case (0):
                        AwayThree.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayThree.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayThree.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }

                switch (AwayFour.size)
                {
                    case (0):
                        AwayFour.Texture = TeamManager.teamList[awayTeam].skinnyTexture;
                        break;
                    case (1):
                        AwayFour.Texture = TeamManager.teamList[awayTeam].normalTexture;
                        break;
                    case (2):
                        AwayFour.Texture = TeamManager.teamList[awayTeam].fatTexture;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Replays the stored lineups through setPlayerSize for slots 1 to 4 of each side, so every
        /// skater's size field and texture match homeLineUp and awayLineUp again. setPlayerSize
        /// writes the same code back into the list, so the lists are unchanged for codes 0 to 2.
        /// The loops read indexes 0 to 3, so each lineup list needs at least four entries.
        /// </summary>
        public static void setPlayerSpriteIconSizes()
        {
            for(int i = 0; i < 4; i++){
                // The loop index i is 0-based to match the list, but setPlayerSize takes a 1-based
                // slot, hence i + 1.
                setPlayerSize(true, i + 1, homeLineUp[i]);
            }

            for (int i = 0; i < 4; i++)
            {
                // The away side is replayed the same way. Its textures come from
                // teamList[awayTeam], so awayTeam must be valid at this point.
                setPlayerSize(false, i + 1, awayLineUp[i]);
            }
        }

        /// <summary>
        /// Gives a side a random lineup when no input has picked it. If the mouse and all four pads
        /// each have a choice other than Home, every homeLineUp entry becomes a random code; the
        /// same test against Away fills awayLineUp. Only the lists change here. The sprite textures
        /// stay as they were until setPlayerSpriteIconSizes or setPlayerSize applies the codes.
        /// </summary>
        public static void scanForLineUpRandomization()
        {
            if (MouseChoice != TeamChoice.Home && Pad1Choice != TeamChoice.Home && Pad2Choice != TeamChoice.Home && Pad3Choice != TeamChoice.Home && Pad4Choice != TeamChoice.Home)
            {
                // This loop runs over the whole list by Count, while setPlayerSpriteIconSizes
                // reads only the first four entries.
                for (int i = 0; i < homeLineUp.Count; i++)
                {
                    // Random.Next(0, 3) excludes its upper bound, so every code is 0, 1 or 2 and
                    // matches one of the three texture cases.
                    homeLineUp[i] = rand.Next(0, 3);
                }
            }

            // This test is independent of the home test, so when no input has picked either side,
            // both lineups are randomized.
            if (MouseChoice != TeamChoice.Away && Pad1Choice != TeamChoice.Away && Pad2Choice != TeamChoice.Away && Pad3Choice != TeamChoice.Away && Pad4Choice != TeamChoice.Away)
            {
                for (int i = 0; i < awayLineUp.Count; i++)
                {
                    awayLineUp[i] = rand.Next(0, 3);
                }
            }
        }

        /// <summary>
        /// Restores the score screen's state to its starting values. That covers the step and timer
        /// settings, the violence rating counter, every per-side stat counter, the ten phase flags,
        /// and the horizontal flip on the away skaters.
        /// </summary>
        public static void resetScoreShit()
        {
            stepSize = 1;
            
            // The phase index starts at -1, and all ten phase flags below are cleared as well.
            scorePhase = -1;
            scoreIncrementTimer = 0;
            // The interval and the delay lengths are restored along with their timers, so a value
            // set elsewhere does not carry into the next use.
            scoreIncrementTime = 0.02f;

            scoreDelayTimer = 0;
            scoreDelayTimer2 = 0;
            scoreDelayTime = 0.5f;
            scoreDelayTime2 = 0.5f;

            stepScale = 1;

            // The violence rating counter goes back to 0 together with the per-side counters that
            // follow.
            violenceRatingCounter = 0;


            // home
            faceOffCounter_home = 0;
            // Each home counter has an away twin below with the same name apart from its suffix.
            // Both blocks zero the same nine kinds of counter.
            shotCounter_home = 0;
            shotPercCounter_home = 0;
            passCounter_home = 0;
            checksOffCounter_home = 0;
            knockdownsffCounter_home = 0;
            brawlsOffCounter_home = 0;
            goalieSavesCounter_home = 0;
            goalieSavesPercCounter_home = 0;

            // away
            faceOffCounter_away = 0;
            // The away counters are zeroed in the same order as the home ones above.
            shotCounter_away = 0;
            shotPercCounter_away = 0;
            passCounter_away = 0;
            checksOffCounter_away = 0;
            knockdownsffCounter_away = 0;
            brawlsOffCounter_away = 0;
            goalieSavesCounter_away = 0;
            goalieSavesPercCounter_away = 0;

            // All ten phase flags are set to false, so none is left set from an earlier run.
            phase1 = false;
            phase2 = false;
            phase3 = false;
            phase4 = false;
            phase5 = false;
            phase6 = false;
            phase7 = false;
            phase8 = false;
            phase9 = false;
            phase10 = false;

            // SpriteEffects.FlipHorizontally mirrors these sprites when they are drawn with
            // SpriteBatch. Only the four away skaters are set here; the goalies and home sprites
            // keep whatever effects they already have.
            AwayOne.effects = SpriteEffects.FlipHorizontally;
            AwayTwo.effects = SpriteEffects.FlipHorizontally;
            AwayThree.effects = SpriteEffects.FlipHorizontally;
            AwayFour.effects = SpriteEffects.FlipHorizontally;
        }
    }
}
