/*
 * Rebuilds the frame lists of eight player objects, four home and four away, as lists of 25 by 25
 * rectangles with a frameTime for each player. One method picks frames from the current score. The
 * side with more goals gets one set of tables and the other side gets another, and each player's
 * table is chosen by its size value 0, 1 or 2. The other method puts every player back on a shared
 * two-cell list with one frameTime. Both methods empty each frames list before appending, so
 * afterwards the list holds only the new set. The fields they write (frames, frameTime and, for
 * some players, effects) live on the player objects, and the code that plays them reads those
 * fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision;
using FarseerPhysics.Common;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.SamplesFramework;

namespace BloodHockey
{
    static partial class MenuManager
    {
        /// <summary>
        /// Reads GameManager.homeGoals and GameManager.awayGoals at the moment of the call, so the
        /// outcome follows the score as it stands then. With home 3 and away 1 the first branch
        /// runs: home players get the tables on rows y 75 and y 50, and away players get two-cell
        /// lists on rows y 125 and y 75. With away ahead, the same tables apply with the sides
        /// swapped. With equal goals neither branch runs, and every list stays empty after the
        /// clears.
        /// </summary>
        public static void switchToCelebrationAnimations()
        {
            // Add only appends, so each list is emptied first. Without the clear, a second call
            // would leave the old cells in front of the new ones and the list would hold both
            // sets.
            HomeOne.frames.Clear();
            HomeTwo.frames.Clear();
            HomeThree.frames.Clear();
            HomeFour.frames.Clear();

            // The away lists are cleared here as well because the branches below fill both sides.
            // In the tied case these clears are the only change the method makes.
            AwayOne.frames.Clear();
            AwayTwo.frames.Clear();
            AwayThree.frames.Clear();
            AwayFour.frames.Clear();

            // Both comparisons are strict, so only a lead of at least one goal selects a branch. A
            // draw falls through both the if and the else if.
            if (GameManager.homeGoals > GameManager.awayGoals )
            {
                // Each size value has its own table of cells and its own frameTime. A size outside
                // 0, 1 and 2 matches no case, so that player keeps an empty list and its previous
                // frameTime.
                switch(HomeOne.size)
                {
                    // Five cells along the row at y 75, stepping 25 pixels: frame i starts at x =
                    // 25 * i, so the fifth starts at x 100 and covers pixels 100 to 124.
                    case 0: HomeOne.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(100, 75, 25, 25));
                        HomeOne.frameTime = 0.1f;
                        break;
                    // Size 1 uses only two cells, the pair at x 100 and x 125 on row y 50. Its
                    // frameTime of 0.2 is the largest in the winning tables.
                    case 1: HomeOne.frames.Add(new Rectangle(100, 50, 25, 25));
                        HomeOne.frames.Add(new Rectangle(125, 50, 25, 25));
                        HomeOne.frameTime = 0.2f;
                        break;
                    // Size 2 reuses the first four cells of the size 0 row, dropping the one at x
                    // 100. Its frameTime of 0.06 compares with 0.1 for size 0.
                    case 2:
                        HomeOne.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeOne.frameTime = 0.06f;
                        break;
                }

                // Same three tables as the first home player. The four home blocks differ only in
                // which player they write to, so a change to one table has to be repeated in each
                // block to keep the players matching.
                switch(HomeTwo.size)
                {
                    case 0: HomeTwo.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(100, 75, 25, 25));
                        HomeTwo.frameTime = 0.1f;
                        break;
                    case 1: HomeTwo.frames.Add(new Rectangle(100, 50, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(125, 50, 25, 25));
                        HomeTwo.frameTime = 0.2f;
                        break;
                    case 2: HomeTwo.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeTwo.frameTime = 0.06f;
                        break;
                }

                switch(HomeThree.size)
                {
                    case 0: HomeThree.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(100, 75, 25, 25));
                        HomeThree.frameTime = 0.1f;
                        break;
                    case 1: HomeThree.frames.Add(new Rectangle(100, 50, 25, 25));
                        HomeThree.frames.Add(new Rectangle(125, 50, 25, 25));
                        HomeThree.frameTime = 0.2f;
                        break;
                    case 2: HomeThree.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeThree.frameTime = 0.06f;
                        break;
                }

                // Last of the winning-side blocks. After it, each home player with a size of 0, 1
                // or 2 holds five, two or four cells respectively.
                switch (HomeFour.size)
                {
                    case 0: HomeFour.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(100, 75, 25, 25));
                        HomeFour.frameTime = 0.1f;
                        break;
                    case 1: HomeFour.frames.Add(new Rectangle(100, 50, 25, 25));
                        HomeFour.frames.Add(new Rectangle(125, 50, 25, 25));
                        HomeFour.frameTime = 0.2f;
                        break;
                    case 2: HomeFour.frames.Add(new Rectangle(0, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(75, 75, 25, 25));
                        HomeFour.frameTime = 0.06f;
                        break;
                }

                // In this branch the away side gets two-cell lists. Each case here also sets
                // effects to SpriteEffects.None, which the home blocks never do, so home players
                // keep whatever effects they had before the call.
                switch (AwayOne.size)
                {
                    // Sizes 0 and 2 use the same two cells at y 125, x 0 and x 25. They differ
                    // only in frameTime: 0.08 for size 0 and 0.12 for size 2.
                    case 0: AwayOne.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayOne.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayOne.frameTime = 0.08f;
                        AwayOne.effects = SpriteEffects.None;
                        break;
                    // Size 1 takes the cells at x 25 and x 50 on row y 75. These are the same two
                    // cells that appear as the second and third frames of the winning size 0 row.
                    case 1: AwayOne.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayOne.frameTime = 0.15f;
                        AwayOne.effects = SpriteEffects.None;
                        break;
                    // Same cells as case 0. Only the slower frameTime sets size 2 apart.
                    case 2:
                        AwayOne.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayOne.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayOne.frameTime = 0.12f;
                        AwayOne.effects = SpriteEffects.None;
                        break;
                }

                // Identical to the AwayOne block. Each away player is set independently from its
                // own size value, so players of different sizes on one team get different lists.
                switch (AwayTwo.size)
                {
                    case 0: AwayTwo.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayTwo.frameTime = 0.08f;
                        AwayTwo.effects = SpriteEffects.None;
                        break;
                    case 1: AwayTwo.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayTwo.frameTime = 0.15f;
                        AwayTwo.effects = SpriteEffects.None;
                        break;
                    case 2:
                        AwayTwo.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayTwo.frameTime = 0.12f;
                        AwayTwo.effects = SpriteEffects.None;
                        break;
                }

                switch (AwayThree.size)
                {
                    case 0: AwayThree.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayThree.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayThree.frameTime = 0.08f;
                        AwayThree.effects = SpriteEffects.None;
                        break;
                    case 1: AwayThree.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayThree.frameTime = 0.15f;
                        AwayThree.effects = SpriteEffects.None;
                        break;
                    case 2:
                        AwayThree.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayThree.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayThree.frameTime = 0.12f;
                        AwayThree.effects = SpriteEffects.None;
                        break;
                }

                switch (AwayFour.size)
                {
                    case 0: AwayFour.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayFour.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayFour.frameTime = 0.08f;
                        AwayFour.effects = SpriteEffects.None;
                        break;
                    case 1: AwayFour.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayFour.frameTime = 0.15f;
                        AwayFour.effects = SpriteEffects.None;
                        break;
                    case 2:
                        AwayFour.frames.Add(new Rectangle(0, 125, 25, 25));
                        AwayFour.frames.Add(new Rectangle(25, 125, 25, 25));
                        AwayFour.frameTime = 0.12f;
                        AwayFour.effects = SpriteEffects.None;
                        break;
                }
            }
            else if (GameManager.homeGoals < GameManager.awayGoals )
            {
                // Mirror of the home-win branch. The away players get the same rows, cell counts
                // and frameTimes the home players got above, plus effects set to
                // SpriteEffects.None in every case.
                switch(AwayOne.size)
                {
                    case 0: AwayOne.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(100, 75, 25, 25));
                        AwayOne.frameTime = 0.1f;
                        AwayOne.effects = SpriteEffects.None;
                        break;
                    case 1: AwayOne.frames.Add(new Rectangle(100, 50, 25, 25));
                        AwayOne.frames.Add(new Rectangle(125, 50, 25, 25));
                        AwayOne.frameTime = 0.2f;
                        AwayOne.effects = SpriteEffects.None;
                        break;
                    // As in the home branch, size 2 is the size 0 row cut to four cells, with
                    // frameTime 0.06.
                    case 2: AwayOne.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayOne.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayOne.frameTime = 0.06f;
                        AwayOne.effects = SpriteEffects.None;
                        break;
                }

                switch(AwayTwo.size)
                {
                    case 0: AwayTwo.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(100, 75, 25, 25));
                        AwayTwo.frameTime = 0.1f;
                        AwayTwo.effects = SpriteEffects.None;
                        break;
                    case 1: AwayTwo.frames.Add(new Rectangle(100, 50, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(125, 50, 25, 25));
                        AwayTwo.frameTime = 0.2f;
                        AwayTwo.effects = SpriteEffects.None;
                        break;
                    case 2: AwayTwo.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayTwo.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayTwo.frameTime = 0.06f;
                        AwayTwo.effects = SpriteEffects.None;
                        break;
                }

                switch(AwayThree.size)
                {
                    case 0: AwayThree.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(100, 75, 25, 25));
                        AwayThree.frameTime = 0.1f;
                        AwayThree.effects = SpriteEffects.None;
                        break;
                    case 1: AwayThree.frames.Add(new Rectangle(100, 50, 25, 25));
                        AwayThree.frames.Add(new Rectangle(125, 50, 25, 25));
                        AwayThree.frameTime = 0.2f;
                        AwayThree.effects = SpriteEffects.None;
                        break;
                    case 2: AwayThree.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayThree.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayThree.frameTime = 0.06f;
                        AwayThree.effects = SpriteEffects.None;
                        break;
                }

                // Last away block of this branch. Because each case sets effects, every away
                // player with a size of 0, 1 or 2 ends up with SpriteEffects.None whichever side
                // won.
                switch (AwayFour.size)
                {
                    case 0: AwayFour.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(100, 75, 25, 25));
                        AwayFour.frameTime = 0.1f;
                        AwayFour.effects = SpriteEffects.None;
                        break;
                    case 1: AwayFour.frames.Add(new Rectangle(100, 50, 25, 25));
                        AwayFour.frames.Add(new Rectangle(125, 50, 25, 25));
                        AwayFour.frameTime = 0.2f;
                        AwayFour.effects = SpriteEffects.None;
                        break;
                    case 2: AwayFour.frames.Add(new Rectangle(0, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(25, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(50, 75, 25, 25));
                        AwayFour.frames.Add(new Rectangle(75, 75, 25, 25));
                        AwayFour.frameTime = 0.06f;
                        AwayFour.effects = SpriteEffects.None;
                        break;
                }

                // The home players now get the two-cell tables the away players got in the
                // home-win branch. Effects is not assigned here either, so any flip already set on
                // a home player stays in place.
                switch (HomeOne.size)
                {
                    case 0: HomeOne.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeOne.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeOne.frameTime = 0.08f;
                        break;
                    case 1: HomeOne.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeOne.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeOne.frameTime = 0.15f;
                        break;
                    // Same cells as size 0. Only frameTime, 0.12 instead of 0.08, tells the two
                    // sizes apart.
                    case 2:
                        HomeOne.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeOne.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeOne.frameTime = 0.12f;
                        break;
                }

                 switch (HomeTwo.size)
                {
                    case 0: HomeTwo.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeTwo.frameTime = 0.08f;
                        break;
                    case 1: HomeTwo.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeTwo.frameTime = 0.15f;
                        break;
                    case 2:
                        HomeTwo.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeTwo.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeTwo.frameTime = 0.12f;
                        break;
                }

                 // Same table as the other home players. The order of the away and home blocks
                 // does not matter, since each block touches only its own player.
                 switch (HomeThree.size)
                {
                    case 0: HomeThree.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeThree.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeThree.frameTime = 0.08f;
                        break;
                    case 1: HomeThree.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeThree.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeThree.frameTime = 0.15f;
                        break;
                    case 2:
                        HomeThree.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeThree.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeThree.frameTime = 0.12f;
                        break;
                }

                 switch (HomeFour.size)
                {
                    case 0: HomeFour.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeFour.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeFour.frameTime = 0.08f;
                        break;
                    case 1: HomeFour.frames.Add(new Rectangle(25, 75, 25, 25));
                        HomeFour.frames.Add(new Rectangle(50, 75, 25, 25));
                        HomeFour.frameTime = 0.15f;
                        break;
                    case 2:
                        HomeFour.frames.Add(new Rectangle(0, 125, 25, 25));
                        HomeFour.frames.Add(new Rectangle(25, 125, 25, 25));
                        HomeFour.frameTime = 0.12f;
                        break;
                }
            }
        }
        /// <summary>
        /// Resets all eight players to one shared list regardless of score or size: two cells on
        /// row y 0, at x 0 and x 125, with frameTime 0.5. It changes neither size nor effects, so
        /// the SpriteEffects.None set on away players by switchToCelebrationAnimations remains
        /// after this call.
        /// </summary>
        public static void switchToIdleAnimations()
        {
            // Clearing first matters here too. The celebration lists hold two to five cells, and
            // adding to them would leave those cells ahead of the idle pair.
            HomeOne.frames.Clear();
            HomeTwo.frames.Clear();
            HomeThree.frames.Clear();
            HomeFour.frames.Clear();
            AwayOne.frames.Clear();
            AwayTwo.frames.Clear();
            AwayThree.frames.Clear();
            AwayFour.frames.Clear();

            // The two cells are 125 pixels apart on row y 0: the first covers x 0 to 24 and the
            // second x 125 to 149. The cells between x 25 and x 124 on that row are not in the
            // list.
            HomeOne.frames.Add(new Rectangle(0, 0, 25, 25));
            HomeOne.frames.Add(new Rectangle(125, 0, 25, 25));
            // 0.5 is larger than every frameTime in the celebration tables, where the largest is
            // 0.2.
            HomeOne.frameTime = 0.5f;

            HomeTwo.frames.Add(new Rectangle(0, 0, 25, 25));
            HomeTwo.frames.Add(new Rectangle(125, 0, 25, 25));
            HomeTwo.frameTime = 0.5f;

            HomeThree.frames.Add(new Rectangle(0, 0, 25, 25));
            HomeThree.frames.Add(new Rectangle(125, 0, 25, 25));
            HomeThree.frameTime = 0.5f;

            HomeFour.frames.Add(new Rectangle(0, 0, 25, 25));
            HomeFour.frames.Add(new Rectangle(125, 0, 25, 25));
            HomeFour.frameTime = 0.5f;

            // Away players get exactly the same cells and frameTime as home players. Nothing in
            // this method tells the sides apart.
            AwayOne.frames.Add(new Rectangle(0, 0, 25, 25));
            AwayOne.frames.Add(new Rectangle(125, 0, 25, 25));
            AwayOne.frameTime = 0.5f;

            AwayTwo.frames.Add(new Rectangle(0, 0, 25, 25));
            AwayTwo.frames.Add(new Rectangle(125, 0, 25, 25));
            AwayTwo.frameTime = 0.5f;

            AwayThree.frames.Add(new Rectangle(0, 0, 25, 25));
            AwayThree.frames.Add(new Rectangle(125, 0, 25, 25));
            AwayThree.frameTime = 0.5f;

            // After this last block, each of the eight lists holds exactly two entries, whatever
            // it held before the call.
            AwayFour.frames.Add(new Rectangle(0, 0, 25, 25));
            AwayFour.frames.Add(new Rectangle(125, 0, 25, 25));
            AwayFour.frameTime = 0.5f;
        }
    }
}
