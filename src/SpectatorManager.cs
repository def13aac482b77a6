/*
 * Builds a 160-seat crowd, animates part of it on each update, and draws it. populateSpectators
 * fills spectators with ten rows of 16 seats: five rows in a right-hand block drawn as-is and five
 * in a left-hand block flipped horizontally, with a random empty or occupied seat each. It then
 * copies that list into spectatorsRandomized and shuffles the copy. Update walks the shuffled copy
 * 24 entries at a time, and Draw and makeSpectatorsCelebrate walk spectators in seat order.
 * populateSpectators must run before Update, because Update indexes the shuffled list without
 * checking that it has any entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BloodHockey
{
    /// <summary>
    /// Static holder for all crowd state; being static and top-level is also what lets it declare
    /// the Shuffle extension method at the bottom.
    /// </summary>
    static class SpectatorManager
    {

        public static List<Spectator> frontRow = new List<Spectator>();
        public static List<Spectator> row2 = new List<Spectator>();
        public static List<Spectator> row3 = new List<Spectator>();
        public static List<Spectator> row4 = new List<Spectator>();

        /// <summary>
        /// Every seat created by populateSpectators, empty chairs included, in creation order:
        /// right block rows top to bottom, then left block rows top to bottom. Draw and
        /// makeSpectatorsCelebrate iterate this list.
        /// </summary>
        public static List<Spectator> spectators = new List<Spectator>();
        /// <summary>
        /// Shuffled copy of spectators that holds the same Spectator entries in a random order;
        /// only Update reads it, so spectators are updated in random order rather than seat by
        /// seat.
        /// </summary>
        public static List<Spectator> spectatorsRandomized = new List<Spectator>();
        /// <summary>
        /// One shared generator for seat rolls, type rolls and celebration offsets; Shuffle does
        /// not use it and makes its own.
        /// </summary>
        public static Random rand = new Random();
        /// <summary>
        /// Position in spectatorsRandomized where the next Update call resumes; it persists across
        /// calls and wraps to 0 after the last entry.
        /// </summary>
        public static int listIndexer = 0;

        /// <summary>
        /// Adds 160 seats to spectators (10 rows of 16) and then rebuilds spectatorsRandomized from
        /// the whole list. density is a percentage-like threshold: each seat rolls 0 to 100
        /// inclusive and becomes an empty chair when the roll exceeds density, so 100 fills every
        /// seat, 0 leaves a seat filled only on a roll of exactly 0, and 70 empties rolls 71 to
        /// 100, which is 30 of 101 values (about 30%). The method appends and does not clear
        /// spectators first, so a second call leaves 320 entries.
        /// </summary>
        public static void populateSpectators(int density)
        {
            // Right-hand block, first row at y = -276; seat i sits at x = 1192 + i * 64, so the 16
            // seats run from 1192 (i = 0) to 2152 (i = 15), 64 pixels apart.
            for (int i = 0; i < 16; i++) //Top Row 1
            {
                

                // Next(0, 101) excludes its upper bound, so the roll is 0 to 100; only rolls
                // strictly above density give an empty chair.
                if (rand.Next(0,101) > density) //Dead Chairs
                {
                    // Empty chairs use the same x and y a filled seat would have, so the 64-pixel
                    // grid stays unbroken whatever the roll.
                    Vector2 spot = new Vector2(1192 + (i * 64), -276);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    // Skips the type roll; each iteration adds exactly one entry, empty or filled,
                    // so every row always contributes 16 entries.
                    continue;
                }

                

                // Next(1, 9) yields 1 to 8, one value for each case below, so the switch always
                // matches and each of the eight looks has a 1 in 8 chance.
                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2(1192 + (i * 64), -276);
                // Maps the roll to a look: 1 green, 2 blue, 3 black, 4 orange, 5 bald, 6 fatBlack,
                // 7 fatBald, 8 fat. The same table is repeated in all ten row loops, so a new look
                // has to be added to each of them.
                switch(v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.green);
                        spectators.Add(green);
                        // scale is set after the object is already in the list; every seat in both
                        // blocks, empty or filled, is given scale 4.
                        green.scale = 4;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0,0,1,1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        break;

                }

            }

            // Right-hand block, second row: same x grid as row 1, y = -232, 44 pixels lower. The
            // rows below step down by 44 each time.
            for (int i = 0; i < 16; i++) //Top Row 2
            {
                

                // Same 0 to 100 roll against density as the first row; each seat in every row
                // rolls on its own, so rows are not filled evenly.
                if (rand.Next(0, 101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2(1192 + (i * 64), -232);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2(1192 + (i * 64), -232);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        break;

                }

            }

            // Right-hand block, third row at y = -188.
            for (int i = 0; i < 16; i++) //Top Row 3
            {


                if (rand.Next(0, 101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2(1192 + (i * 64), -188);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2(1192 + (i * 64), -188);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        break;

                }

            }

            // Right-hand block, fourth row at y = -144.
            for (int i = 0; i < 16; i++) //Top Row 4
            {


                if (rand.Next(0, 101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2(1192 + (i * 64), -144);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2(1192 + (i * 64), -144);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        break;

                }

            }

            // Right-hand block, fifth and last row at y = -100, 176 pixels below the first.
            for (int i = 0; i < 16; i++) //Top Row 5
            {


                if (rand.Next(0, 101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2(1192 + (i * 64), -100);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2(1192 + (i * 64), -100);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        break;

                }

            }

            //UPPERLEFT HALF
            for (int i = 0; i < 16; i++) //Top Row 1
            {


                // Left-hand block, first row at y = -276, matching the right block's first row;
                // seats roll against density exactly as on the right.
                if (rand.Next(0,101) > density) //Dead Chairs
                {
                    // x = 1192 + i * 64 - 236 - 960, which is the right block's x minus 1196. For
                    // example, i = 0 gives -4 and i = 15 gives 956. The left block's last seat
                    // (956) is therefore 236 pixels short of the right block's first seat (1192),
                    // a wider gap than the 64-pixel seat pitch.
                    Vector2 spot = new Vector2((1192 + (i * 64)) - 236 - 960, -276);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    // Every seat in the left block, empty chairs included, is mirrored
                    // horizontally, while the right block keeps the default effects.
                    emptyChair.effects = SpriteEffects.FlipHorizontally;
                    emptyChair.scale = 4;
                    continue;
                }



                // Same 1 to 8 type roll as the right block, with the same case-to-look table
                // below.
                int v = rand.Next(1, 9);

                // Must match the empty-chair formula above so filled and empty seats in the left
                // block share one grid.
                Vector2 v1 = new Vector2((1192 + (i * 64)) - 236 - 960, -276);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        // Flip and scale are both set in every case; the order of the two
                        // assignments differs between cases but has no effect, since both are set
                        // before anything is updated or drawn.
                        green.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.effects = SpriteEffects.FlipHorizontally;
                        semeBlue.scale = 4;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        black.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        orange.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        bald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        fatBlack.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        fatBald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        fat.effects = SpriteEffects.FlipHorizontally;
                        break;

                }

            }

            // Left-hand block, second row at y = -232.
            for (int i = 0; i < 16; i++) //Top Row 2
            {


                if (rand.Next(0,101) > density) //Dead Chairs
                {
                    // Same left-block x formula as the row above: seat i at -4 + i * 64.
                    Vector2 spot = new Vector2((1192 + (i * 64) ) -236 - 960, -232);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    emptyChair.effects = SpriteEffects.FlipHorizontally;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2((1192 + (i * 64) ) -236 - 960, -232);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        green.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        semeBlue.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        black.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        orange.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        bald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        fatBlack.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        fatBald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        fat.effects = SpriteEffects.FlipHorizontally;
                        break;

                }

            }

            // Left-hand block, third row at y = -188.
            for (int i = 0; i < 16; i++) //Top Row 3
            {


                if (rand.Next(0,101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2((1192 + (i * 64)) - 236 - 960, -188);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    emptyChair.effects = SpriteEffects.FlipHorizontally;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2((1192 + (i * 64)) -236 - 960, -188);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        green.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        semeBlue.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        black.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        orange.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        bald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        fatBlack.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        fatBald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        fat.effects = SpriteEffects.FlipHorizontally;
                        break;

                }

            }

            // Left-hand block, fourth row at y = -144.
            for (int i = 0; i < 16; i++) //Top Row 4
            {


                if (rand.Next(0,101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2((1192 + (i * 64)) -236 - 960, -144);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    emptyChair.effects = SpriteEffects.FlipHorizontally;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2((1192 + (i * 64)) -236 - 960, -144);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        green.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        semeBlue.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        black.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        orange.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        bald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        fatBlack.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        fatBald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        fat.effects = SpriteEffects.FlipHorizontally;
                        break;

                }

            }

            // Left-hand block, fifth row at y = -100. After this loop spectators holds 160 new
            // entries: 80 right, then 80 left.
            for (int i = 0; i < 16; i++) //Top Row 5
            {


                if (rand.Next(0,101) > density) //Dead Chairs
                {
                    Vector2 spot = new Vector2((1192 + (i * 64)) -236 - 960, -100);
                    Spectator emptyChair = new Spectator(spot, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.emptyChair);
                    spectators.Add(emptyChair);
                    emptyChair.scale = 4;
                    emptyChair.effects = SpriteEffects.FlipHorizontally;
                    continue;
                }



                int v = rand.Next(1, 9);

                Vector2 v1 = new Vector2((1192 + (i * 64)) - 236 - 960, -100);
                switch (v)
                {
                    case 1:
                        Spectator green = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.green);
                        spectators.Add(green);
                        green.scale = 4;
                        green.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 2:
                        Spectator semeBlue = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.blue);
                        spectators.Add(semeBlue);
                        semeBlue.scale = 4;
                        semeBlue.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 3:
                        Spectator black = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.black);
                        spectators.Add(black);
                        black.scale = 4;
                        black.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 4:
                        Spectator orange = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.orange);
                        spectators.Add(orange);
                        orange.scale = 4;
                        orange.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 5:
                        Spectator bald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.bald);
                        spectators.Add(bald);
                        bald.scale = 4;
                        bald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 6:
                        Spectator fatBlack = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBlack);
                        spectators.Add(fatBlack);
                        fatBlack.scale = 4;
                        fatBlack.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 7:
                        Spectator fatBald = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fatBald);
                        spectators.Add(fatBald);
                        fatBald.scale = 4;
                        fatBald.effects = SpriteEffects.FlipHorizontally;
                        break;
                    case 8:
                        Spectator fat = new Spectator(v1, Game1.Spectators, new Rectangle(0, 0, 1, 1), Spectator.Type.fat);
                        spectators.Add(fat);
                        fat.scale = 4;
                        fat.effects = SpriteEffects.FlipHorizontally;
                        break;

                }

            }

            // Copies the references into a new list so that shuffling changes only update order;
            // spectators keeps seat order for Draw.
            spectatorsRandomized = new List<Spectator>(spectators);
            // Calls the extension below; a new list is created on every populate, so the shuffle
            // covers all entries accumulated so far.
            spectatorsRandomized.Shuffle();
        }

        /// <summary>
        /// Spreads spectator updates over frames. Each call advances 24 entries through
        /// spectatorsRandomized starting at listIndexer, so with 160 entries a full pass takes 160
        /// / 24, about 6.7 calls, and a given spectator is updated roughly once every seven calls.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            
            // Fixed batch of 24 regardless of list size. If the list holds fewer than 24 entries,
            // the wrap below makes some spectators update more than once in a single call; with 10
            // entries, for example, entries 0 to 3 are updated three times and entries 4 to 9
            // twice.
            for (int i=0;i<24;i++)
            {
                // Indexing requires at least one entry; with an empty list, the first access
                // throws ArgumentOutOfRangeException.
                spectatorsRandomized[listIndexer].Update(gameTime);
                // Advances before the bounds check, so listIndexer can briefly equal Count before
                // it is reset.
                listIndexer++;
                // Wraps to the start once past the last index. For example, from listIndexer = 150
                // with 160 entries, one call updates 150 to 159, wraps, updates 0 to 13 and leaves
                // listIndexer at 14 for the next call.
                if (listIndexer > spectatorsRandomized.Count - 1)
                    listIndexer = 0;
            }
        }

        /// <summary>
        /// Issues draw calls for every seat, empty chairs included, in spectators order, not the
        /// shuffled order. Within each block, upper rows are submitted before lower ones, and the
        /// whole right block before the left.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            // Iterates the seat-ordered list, so draw submission order stays fixed from frame to
            // frame while update order is random.
            foreach (var spec in spectators)
            {
                // The caller supplies the SpriteBatch, so any Begin and End around this loop
                // happen outside this method.
                spec.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Switches every entry in spectators, empty chairs included, to the celebration behavior
        /// at once, giving each a random starting frame and tick count so the crowd does not start
        /// the animation in step.
        /// </summary>
        public static void makeSpectatorsCelebrate()
        {
            foreach (var spec in spectators)
            {
                // Overwrites whatever behavior each spectator had, with no check of its type or
                // current state.
                spec.currentBehavior = Spectator.Behavior.celebration;
                // Next(0, 2) yields 0 or 1, so each spectator starts on one of two frames.
                spec.frameCounter = rand.Next(0, 2);
                // Next(0, 10) yields 0 to 9, staggering celebrationTicks across the crowd by up to
                // nine ticks.
                spec.celebrationTicks = rand.Next(0, 10);
            }
        }

        /// <summary>
        /// In-place Fisher-Yates shuffle as an extension on any IList&lt;T&gt;. Working from the
        /// end, it swaps each position with a random position at or before it, so every ordering is
        /// equally likely if the generator is uniform. A list of 0 or 1 items is left unchanged,
        /// because the loop needs n &gt; 1.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            // A local generator, separate from the class-level rand, so shuffling does not use
            // values from the seat and type rolls.
            Random rng = new Random();
            int n = list.Count;
            // n counts down from Count to 2. Positions at or above n after the decrement are
            // final, so each pass fixes one slot from the back.
            while (n > 1)
            {
                n--;
                // Next(n + 1) yields 0 to n, so the item may stay in place when k == n. For
                // example, with [a, b, c], the first pass picks k from 0 to 2 for slot 2, and the
                // second picks k from 0 to 1 for slot 1.
                int k = rng.Next(n + 1);
                // Swaps through a temporary so that neither the item at k nor the one at n is
                // lost; when k == n the swap writes the same value back.
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

    }
}
