/*
 * Builds and draws a static hockey rink: sprites drawn at four times their source-art size,
 * Farseer physics bodies for the boards, goal frames and curved corners, and named zone
 * rectangles. initialize() fills the fields from textures on Game1 and adds bodies to Game1.world,
 * so those must exist first. It must run only once, because each call adds new bodies and
 * multiplies the zones by four again. Zones are written in pixels of the rink art and body sizes
 * in world pixels; ScaleZone converts the first and ConvertUnits.ToSimUnits the second. Draw,
 * DrawNetTops, DrawNetBottoms and DrawBottomWall are separate so a caller can layer the rink, net
 * halves and front wall around other sprites, with GameManager and Riot state choosing what shows.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using BloodHockey;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Common;
using FarseerPhysics.Factories;
using FarseerPhysics.DebugViews;
using FarseerPhysics.Common.Decomposition;

namespace BloodHockey
{
    /// <summary>
    /// Every member is a public static field or a static method, so there is one rink per process,
    /// shared by whatever code reads these fields.
    /// </summary>
    static class Rink
    {
        /// <summary>
        /// Draw shows the entrance gate sprite only while this is true; initialize never sets it,
        /// so it starts false.
        /// </summary>
        public static bool gateClosed = false;

        //Visual components
        public static Sprite RinkSprite;
        /// <summary>
        /// standsTop and standsTopWall share source rectangle, scale and location, so the wall
        /// layer sits exactly over the stands and can be hidden on its own in Draw.
        /// </summary>
        public static Sprite standsTop;
        public static Sprite standsTopWall;
        public static Sprite BottomWall;
        public static Sprite netLeftTop;
        public static Sprite netLeftBottom;
        public static Sprite netRightTop;
        public static Sprite netRightBottom;
        public static Sprite Bounds;      //Invisible collider for keeping characters in the play area
        public static Sprite rightRinkCap;       //Extends rink to edge of texture area. Ultimately unnecessary.
        public static Sprite leftRinkCap;
        public static Sprite entranceGate;
        public static Sprite light1;
        public static Sprite EntranceCover;

        //Physics components
        public static Body topWall;
        public static Body bottomWall;
        public static Body leftWall;
        public static Body rightWall;

        /// <summary>
        /// The top boards are three segments meeting end to end from x 264 to 1984 in world pixels;
        /// the curved corner bodies cover the rest of the top edge.
        /// </summary>
        public static Body topWall1;
        public static Body topWall2;
        public static Body topWall3;

        /// <summary>
        /// Sized from the corner texture when Rink's static fields initialize, so Game1.corner must
        /// already be loaded when Rink is first used; initialize then fills it with that texture's
        /// pixels.
        /// </summary>
        public static uint[] cornerData = new uint[Game1.corner.Width * Game1.corner.Height];
        public static Vertices cornerVertices;
        /// <summary>
        /// Convex pieces of the traced corner outline; the one list is shared by all four corner
        /// bodies, which differ only in position and rotation.
        /// </summary>
        public static List<Vertices> VertexList = new List<Vertices>();
        public static Body cornerBodyUL;
        public static Body CornerBodyLL;
        public static Body CornerBodyUR;
        public static Body CornerBodyLR;

        public static List<Fixture> polyAmalg = new List<Fixture>();

        public static Body LeftGoalBacking;
        public static Body LeftGoalTop;
        public static Body LeftGoalBottom;
        public static Body LeftGoalGuard;
        public static Body RightGoalBacking;
        public static Body RightGoalTop;
        public static Body RightGoalBottom;
        public static Body RightGoalGuard;

        /// <summary>
        /// User data for the goal fixtures: data for the posts above and below each goal, data2 for
        /// the backings, data3 for the guards. Each instance is shared by the left and right goal
        /// with 0 as its second argument, so this data alone does not say which side was hit.
        /// </summary>
        public static DataObject data;
        public static DataObject data2;
        public static DataObject data3;

        /// <summary>
        /// Goal mouths in world pixels: the left spans x 164–212 and the right x 2036–2084, both y
        /// 380–540. rinkDimensions equals the 560×230 rink art at scale 4.
        /// </summary>
        public static Rectangle leftGoal = new Rectangle(164, 380, 48, 160);
        public static Rectangle rightGoal = new Rectangle(2036, 380, 48, 160);
        public static Vector2 rinkDimensions = new Vector2(2240, 920);

        /// <summary>
        /// Boxes slightly larger than each goal, in world pixels, each split into upper and lower
        /// halves at y 460 (376 + 84), the middle of the 168-pixel height.
        /// </summary>
        public static Rectangle leftGoalSanityCheck = new Rectangle(128, 376, 64, 168);
        public static Rectangle leftGoalSanityCheckSub1 = new Rectangle(128, 376, 64, 84);
        public static Rectangle leftGoalSanityCheckSub2 = new Rectangle(128, 460, 64, 84);
        public static Rectangle rightGoalSanityCheck = new Rectangle(2056, 376, 64, 168);
        public static Rectangle rightGoalSanityCheckSub1 = new Rectangle(2056, 376, 64, 84);
        public static Rectangle rightGoalSanityCheckSub2 = new Rectangle(2056, 460, 64, 84);

        #region Zones & Anchors

        //Center:
        public static Rectangle CenterUpperLeft = new Rectangle(179, 0, 102, 115);

        /// <summary>
        /// Zones are in rink-art pixels and become world pixels only when initialize runs
        /// ScaleZone, so reading them earlier gives values a quarter of their final size. Example:
        /// CenterUpperLeft (179, 0, 102, 115) becomes (716, 0, 408, 460).
        /// </summary>
        public static Rectangle CenterUpperLeftPlay = new Rectangle(139, 20, 182, 115);

        public static Rectangle CenterUpperRight = new Rectangle(280, 0, 102, 115);

        public static Rectangle CenterUpperRightPlay = new Rectangle(240, 20, 182, 115);

        public static Rectangle CenterLowerLeft = new Rectangle(179, 115, 102, 165);

        public static Rectangle CenterLowerLeftPlay = new Rectangle(139, 95, 182, 115);

        public static Rectangle CenterLowerRight = new Rectangle(280, 115, 102, 165);

        public static Rectangle CenterLowerRightPlay = new Rectangle(240, 95, 182, 115);

        //Home:
        public static Rectangle HomeUpper = new Rectangle(55, 0, 124, 90);

        public static Rectangle HomeUpperPlay1 = new Rectangle(74, 20, 105, 150);
        public static Rectangle HomeUpperPlay2 = new Rectangle(19, 26, 55, 64);

        public static Rectangle HomeLower = new Rectangle(55, 140, 124, 140);

        public static Rectangle HomeLowerPlay1 = new Rectangle(74, 60, 105, 150);          //place 5 pixels above edge so edges are protected first.
        public static Rectangle HomeLowerPlay2 = new Rectangle(19, 140, 55, 64);          //place 5 pixels above edge so edges are protected first.
        
        public static Rectangle HomeScoring = new Rectangle(55, 90, 124, 50);

        public static Rectangle HomeScoringPlay1 = new Rectangle(55, 40, 124, 50);        //place 5 pixels above edge so edges are protected first.
        public static Rectangle HomeScoringPlay2 = new Rectangle(76, 90, 104, 50);        //place 5 pixels above edge so edges are protected first.
        public static Rectangle HomeScoringPlay3 = new Rectangle(55, 140, 124, 50);        //place 5 pixels above edge so edges are protected first.

        //Away:
        public static Rectangle AwayUpper = new Rectangle(383, 0, 124, 90);

        public static Rectangle AwayUpperPlay1 = new Rectangle(383, 20, 105, 150);        //place 5 pixels above edge so edges are protected first.
        public static Rectangle AwayUpperPlay2 = new Rectangle(488, 26, 53, 64);        //place 5 pixels above edge so edges are protected first.

        public static Rectangle AwayLower = new Rectangle(383, 140, 124, 140);

        public static Rectangle AwayLowerPlay1 = new Rectangle(383, 60, 105, 150);        //place 5 pixels above edge so edges are protected first.
        public static Rectangle AwayLowerPlay2 = new Rectangle(488, 140, 53, 64);        //place 5 pixels above edge so edges are protected first.

        public static Rectangle AwayScoring = new Rectangle(383, 90, 124, 50);

        public static Rectangle AwayScoringPlay1 = new Rectangle(383, 40, 124, 50);        //place 5 pixels above edge so edges are protected first.
        public static Rectangle AwayScoringPlay2 = new Rectangle(383, 90, 104, 50);        //place 5 pixels above edge so edges are protected first.
        public static Rectangle AwayScoringPlay3 = new Rectangle(383, 140, 124, 50);        //place 5 pixels above edge so edges are protected first.

        //Behind Home:
        public static Rectangle BehindHomeUpper = new Rectangle(-50, 0, 105, 115);

        public static Rectangle BehindHomeUpperPlay1 = new Rectangle(32, 14, 86, 76);
        public static Rectangle BehindHomeUpperPlay2 = new Rectangle(9, 41, 23, 95);

        /// <summary>
        /// Like BehindHomeUpper, this starts at x -50 in art pixels, which ScaleZone turns into
        /// -200, left of the rink's world origin.
        /// </summary>
        public static Rectangle BehindHomeLower = new Rectangle(-50, 115, 105, 115);

        public static Rectangle BehindHomeLowerPlay1 = new Rectangle(32, 140, 86, 76);
        public static Rectangle BehindHomeLowerPlay2 = new Rectangle(9, 94, 23, 95);

        //Behind Away:
        public static Rectangle BehindAwayUpper = new Rectangle(507, 0, 103, 115);

        /// <summary>
        /// The BehindAway base zones run past the 560-pixel art width (507 + 103 = 610), so after
        /// scaling they reach x 2440, beyond the rink's right edge at 2240.
        /// </summary>
        public static Rectangle BehindAwayUpperPlay1 = new Rectangle(444, 14, 86, 76);
        public static Rectangle BehindAwayUpperPlay2 = new Rectangle(530, 42, 22, 94);

        public static Rectangle BehindAwayLower = new Rectangle(507, 115, 103, 115);

        public static Rectangle BehindAwayLowerPlay1 = new Rectangle(444, 140, 86, 76);
        public static Rectangle BehindAwayLowerPlay2 = new Rectangle(530, 94, 22, 94);

        #endregion


        /// <summary>
        /// Reads Game1 textures and Game1.world, adds bodies to the world and scales the zones in
        /// place, so it must run once after both exist; a second call would add duplicate bodies
        /// and leave the zones at sixteen times their art size.
        /// </summary>
        public static void initialize()
        {
            data = new DataObject(DataObject.ObjectType.goalPost, 0);
            data2 = new DataObject(DataObject.ObjectType.goalBacking, 0);
            data3 = new DataObject(DataObject.ObjectType.goalGuard, 0);

            RinkSprite = new Sprite(Vector2.Zero, Game1.RinkTexture, new Rectangle(0, 0, 560, 230), Vector2.Zero);
            RinkSprite.RelativeCenter = Vector2.Zero;
            // Scale 4 turns the 560×230 rink region into 2240×920 world pixels, the same size as
            // rinkDimensions.
            RinkSprite.scale = 2*2;

            standsTop = new Sprite(Vector2.Zero, Game1.standsTop, new Rectangle(0, 0, 560, 230), Vector2.Zero);
            standsTop.RelativeCenter = Vector2.Zero;
            standsTop.scale = 2*2;
            standsTop.worldLocation = new Vector2(0, -656);

            EntranceCover = new Sprite(Vector2.Zero, Game1.EntranceCover, new Rectangle(0, 0, 42, 75), Vector2.Zero);
            EntranceCover.scale = 2 * 2;
            EntranceCover.worldLocation = new Vector2(1103, -325);

            standsTopWall = new Sprite(Vector2.Zero, Game1.standsTopWall, new Rectangle(0, 0, 560, 230), Vector2.Zero);
            standsTopWall.RelativeCenter = Vector2.Zero;
            standsTopWall.scale = 2*2;
            standsTopWall.worldLocation = new Vector2(0, -656);

            rightRinkCap = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(306, 213, 5, 136), Vector2.Zero);
            rightRinkCap.relativeCenter = Vector2.Zero;
            rightRinkCap.scale = 2*2;
            // The cap's 5-pixel width scales to 20, so the right cap starts at the rink's right
            // edge (2240) and the flipped left cap is placed 20 pixels left of 0.
            rightRinkCap.worldLocation = new Vector2(2240, 124);

            leftRinkCap = new Sprite(Vector2.Zero, Game1.Assets, new Rectangle(306, 213, 5, 136), Vector2.Zero);
            leftRinkCap.relativeCenter = Vector2.Zero;
            leftRinkCap.scale = 2*2;
            leftRinkCap.effects = SpriteEffects.FlipHorizontally;
            leftRinkCap.worldLocation = new Vector2(-20, 124);

            BottomWall = new Sprite(Vector2.Zero, Game1.BottomWall, new Rectangle(0, 0, 560, 230), Vector2.Zero);
            BottomWall.RelativeCenter = Vector2.Zero;
            BottomWall.scale = 2*2;
            // Multiplying a Color by 0.6 scales all four channels, alpha included, so the front
            // wall is drawn tinted and partly see-through.
            BottomWall.TintColor = Color.Azure * 0.6f;
            BottomWall.worldLocation = new Vector2(0, 0);

            Bounds = new Sprite(Vector2.Zero, Game1.Bounds, new Rectangle(0, 0, 600, 230), Vector2.Zero);
            Bounds.RelativeCenter = Vector2.Zero;
            Bounds.scale = 2*2;
            // The Bounds art is 600 wide, giving 2400 world pixels from x -80, so it reaches x
            // 2320, 80 past each side of the 2240-wide rink.
            Bounds.worldLocation = new Vector2(-80, 236);
            //***** Central Column ****** //

            netLeftTop = new Sprite(new Vector2(160, 402), Game1.Assets, new Rectangle(0, 75, 25, 36), Vector2.Zero);
            netLeftTop.scale = 2*2;

            netLeftBottom = new Sprite(new Vector2(160, 513), Game1.Assets, new Rectangle(0, 111, 25, 14), Vector2.Zero);
            netLeftBottom.scale = 2*2;

            // 160 + 2 * 950 puts the right net at x 2060, 1900 pixels right of the left net; both
            // right halves are flipped horizontally below.
            netRightTop = new Sprite(new Vector2(160 + (2*950), 402), Game1.Assets, new Rectangle(0, 75, 25, 36), Vector2.Zero);
            netRightTop.scale = 2*2;

            netRightBottom = new Sprite(new Vector2(160 + (2 * 950), 513), Game1.Assets, new Rectangle(0, 111, 25, 14), Vector2.Zero);
            netRightBottom.scale = 2*2;
            netRightBottom.effects = SpriteEffects.FlipHorizontally;
            netRightTop.effects = SpriteEffects.FlipHorizontally;

            // The 40×10 source region at scale 4 gives a 160×40 gate sprite just above the top
            // edge.
            entranceGate = new Sprite(new Vector2 (1104, -22), Game1.Assets, new Rectangle(0, 250, 40, 10), Vector2.Zero);
            entranceGate.scale = 2*2;



            //***** Physics Bodies *****//    All units in this section are in "Pixels*4"

            topWall1 = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(784), ConvertUnits.ToSimUnits(50), 1);
            // Farseer rectangles are placed by their centre: 784 wide at x 656 covers 264–1048,
            // and 50 high at y -25 covers -50 to 0, just above the rink's top edge.
            topWall1.Position = ConvertUnits.ToSimUnits(new Vector2(656, -25));
            // barriersOnly is set on every board and corner body but not on the goal bodies, which
            // keep their default collision categories.
            topWall1.CollisionCategories = PhysicsManager.barriersOnly;

            topWall2 = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(152), ConvertUnits.ToSimUnits(50), 1);
            // The middle segment covers x 1048–1200 and meets topWall1 and topWall3 (1200–1984)
            // without a gap.
            topWall2.Position = ConvertUnits.ToSimUnits(new Vector2(1124, -25));
            topWall2.CollisionCategories = PhysicsManager.barriersOnly;

            topWall3 = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(784), ConvertUnits.ToSimUnits(50), 1);
            topWall3.Position = ConvertUnits.ToSimUnits(new Vector2(1592, -25));
            topWall3.CollisionCategories = PhysicsManager.barriersOnly;

            bottomWall = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(1712), ConvertUnits.ToSimUnits(50), 1);
            // Centred at 1120 with width 1712, it covers x 264–1976 and y 920–970, just below the
            // rink's 920-pixel bottom.
            bottomWall.Position = ConvertUnits.ToSimUnits(new Vector2(1120, 945));
            bottomWall.CollisionCategories = PhysicsManager.barriersOnly;

            leftWall = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(50), ConvertUnits.ToSimUnits(392), 1);
            // Covers x -50 to 0 and y 264–656; above and below it the corner bodies form the
            // boards.
            leftWall.Position = ConvertUnits.ToSimUnits(new Vector2(-25, 460));
            leftWall.CollisionCategories = PhysicsManager.barriersOnly;

            rightWall = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(50), ConvertUnits.ToSimUnits(392), 1);
            rightWall.Position = ConvertUnits.ToSimUnits(new Vector2(2265, 460));
            rightWall.CollisionCategories = PhysicsManager.barriersOnly;

            //Side Corners:

            LeftGoalBacking = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(160), 1f, Vector2.Zero, data2);
            // With the guard (x 214–218), top (y 374–378) and bottom (y 538–542), this backing (x
            // 126–130) frames a box from x 128 to 216 and y 376 to 540 around the left goal mouth.
            LeftGoalBacking.Position = ConvertUnits.ToSimUnits(new Vector2(128, 458));

            LeftGoalGuard = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(160), 1f, Vector2.Zero, data3);
            LeftGoalGuard.Position = ConvertUnits.ToSimUnits(new Vector2(216, 458));

            // Rounded rectangle with 1-pixel corner radii and 3 segments per corner; 88 wide at x
            // 172 it reaches from the backing to the guard.
            LeftGoalTop = BodyFactory.CreateRoundedRectangle(Game1.world, ConvertUnits.ToSimUnits(88), ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(1), ConvertUnits.ToSimUnits(1), 3, 1.0f, data);
            LeftGoalTop.Position = ConvertUnits.ToSimUnits(new Vector2(172, 376));

            LeftGoalBottom = BodyFactory.CreateRoundedRectangle(Game1.world, ConvertUnits.ToSimUnits(88), ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(1), ConvertUnits.ToSimUnits(1), 3, 1.0f, data);
            LeftGoalBottom.Position = ConvertUnits.ToSimUnits(new Vector2(172, 540));

            // No position argument here, unlike the left side; both sides are placed by the
            // Position assignment that follows. The right frame spans x 2030–2118 with the same y
            // range as the left.
            RightGoalBacking = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(160), 1f, data2);
            RightGoalBacking.Position = ConvertUnits.ToSimUnits(new Vector2(2118, 458));

            RightGoalGuard = BodyFactory.CreateRectangle(Game1.world, ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(160), 1f, data3);
            RightGoalGuard.Position = ConvertUnits.ToSimUnits(new Vector2(2030, 458));

            RightGoalTop = BodyFactory.CreateRoundedRectangle(Game1.world, ConvertUnits.ToSimUnits(88), ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(1), ConvertUnits.ToSimUnits(1), 3, 1.0f, data);
            RightGoalTop.Position = ConvertUnits.ToSimUnits(new Vector2(2075, 376));

            RightGoalBottom = BodyFactory.CreateRoundedRectangle(Game1.world, ConvertUnits.ToSimUnits(88), ConvertUnits.ToSimUnits(4), ConvertUnits.ToSimUnits(1), ConvertUnits.ToSimUnits(1), 3, 1.0f, data);
            RightGoalBottom.Position = ConvertUnits.ToSimUnits(new Vector2(2075, 540));

            // Copies the corner texture's pixels into cornerData, which must hold exactly Width ×
            // Height values; CreatePolygon then traces the shape's outline from them, with hole
            // detection off.
            Game1.corner.GetData<uint>(cornerData);
            cornerVertices = PolygonTools.CreatePolygon(cornerData, Game1.corner.Width, false);

            // Scales the traced vertices from texture pixels to simulation units at 4.1 world
            // pixels per texture pixel, slightly more than the sprite scale of 4.
            Vector2 scale = new Vector2(ConvertUnits.ToSimUnits(4.1), ConvertUnits.ToSimUnits(4.1));
            cornerVertices.Scale(ref scale);

            // Physics fixtures must be convex polygons, so the traced outline is split into convex
            // pieces with the Bayazit algorithm; each piece becomes one fixture of the compound
            // bodies below.
            VertexList = Triangulate.ConvexPartition(cornerVertices, TriangulationAlgorithm.Bayazit, true, 0.001f);

            // This body keeps the traced shape at the world origin, in the upper-left corner; the
            // other three reuse VertexList and are turned about their own position.
            cornerBodyUL = BodyFactory.CreateCompoundPolygon(Game1.world, VertexList, 0.1f);
            cornerBodyUL.IsStatic = true;
            cornerBodyUL.CollisionCategories = PhysicsManager.barriersOnly;

            CornerBodyUR = BodyFactory.CreateCompoundPolygon(Game1.world, VertexList, 0.1f);
            CornerBodyUR.Position = ConvertUnits.ToSimUnits(new Vector2(2240, 0));
            // A 90° rotation maps a local point (x, y) to (-y, x): a piece at (10, 0) goes to (0,
            // 10), then to (2240, 10) after the offset, so the shape lands inside the upper-right
            // corner.
            CornerBodyUR.Rotation = MathHelper.ToRadians(90f);
            CornerBodyUR.CollisionCategories = PhysicsManager.barriersOnly;

            CornerBodyLL = BodyFactory.CreateCompoundPolygon(Game1.world, VertexList, 0.1f);
            CornerBodyLL.Position = ConvertUnits.ToSimUnits(new Vector2(0, 920));
            // 270° maps (x, y) to (y, -x), so a shape lying right of and below the origin ends up
            // right of and above (0, 920).
            CornerBodyLL.Rotation = MathHelper.ToRadians(270f);
            CornerBodyLL.CollisionCategories = PhysicsManager.barriersOnly;

            CornerBodyLR = BodyFactory.CreateCompoundPolygon(Game1.world, VertexList, 0.1f);
            CornerBodyLR.Position = ConvertUnits.ToSimUnits(new Vector2(2240, 920));
            // 180° maps (x, y) to (-x, -y), putting the shape up and to the left of the
            // lower-right corner (2240, 920).
            CornerBodyLR.Rotation = MathHelper.ToRadians(180f);
            CornerBodyLR.CollisionCategories = PhysicsManager.barriersOnly;

            //***** Zones & Anchors to world units *****//

            ScaleZone(ref CenterUpperLeft);
            ScaleZone(ref CenterUpperLeftPlay);
            ScaleZone(ref CenterUpperRight);
            ScaleZone(ref CenterUpperRightPlay);
            ScaleZone(ref CenterLowerLeft);
            ScaleZone(ref CenterLowerLeftPlay);
            ScaleZone(ref CenterLowerRight);
            ScaleZone(ref CenterLowerRightPlay);

            ScaleZone(ref HomeUpper);
            ScaleZone(ref HomeUpperPlay1);
            ScaleZone(ref HomeUpperPlay2);
            ScaleZone(ref HomeLower);
            ScaleZone(ref HomeLowerPlay1);
            ScaleZone(ref HomeLowerPlay2);
            ScaleZone(ref HomeScoring);
            ScaleZone(ref HomeScoringPlay1);
            ScaleZone(ref HomeScoringPlay2);
            ScaleZone(ref HomeScoringPlay3);

            ScaleZone(ref AwayUpper);
            ScaleZone(ref AwayUpperPlay1);
            ScaleZone(ref AwayUpperPlay2);
            ScaleZone(ref AwayLower);
            ScaleZone(ref AwayLowerPlay1);
            ScaleZone(ref AwayLowerPlay2);
            ScaleZone(ref AwayScoring);
            ScaleZone(ref AwayScoringPlay1);
            ScaleZone(ref AwayScoringPlay2);
            ScaleZone(ref AwayScoringPlay3);

            ScaleZone(ref BehindHomeUpper);
            ScaleZone(ref BehindHomeUpperPlay1);
            ScaleZone(ref BehindHomeUpperPlay2);
            ScaleZone(ref BehindHomeLower);
            ScaleZone(ref BehindHomeLowerPlay1);
            ScaleZone(ref BehindHomeLowerPlay2);

            ScaleZone(ref BehindAwayUpper);
            ScaleZone(ref BehindAwayUpperPlay1);
            ScaleZone(ref BehindAwayUpperPlay2);
            ScaleZone(ref BehindAwayLower);
            ScaleZone(ref BehindAwayLowerPlay1);
            ScaleZone(ref BehindAwayLowerPlay2);
        }

        /// <summary>
        /// Multiplies position and size by 4, the sprite scale, turning rink-art pixels into world
        /// pixels; ref is needed because Rectangle is a struct and the static field itself must
        /// change.
        /// </summary>
        private static void ScaleZone(ref Rectangle zone)
        {
            zone.X = zone.X * 4;
            zone.Y = zone.Y * 4;
            zone.Width = zone.Width * 4;
            zone.Height = zone.Height * 4;
        }

        /// <summary>
        /// Draws the back layers; when the batch keeps call order, later calls cover earlier ones,
        /// so the stands, spectators and exit come first and the rink surface and caps last.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {

            standsTop.Draw(spriteBatch);

            SpectatorManager.Draw(spriteBatch);

            // The exit sprite shows only in the greeting and defeated riot phases, the same phases
            // in which the stands wall below is still drawn; in other riot phases the wall is
            // hidden and no exit is shown.
            if (GameManager.currentGameState == GameManager.gameState.Riot && (Riot.phase == Riot.riotRules.greeting || Riot.phase == Riot.riotRules.defeated))
                Riot.ExitSprite.Draw(spriteBatch);

            if (GameManager.currentGameState != GameManager.gameState.Riot || Riot.phase == Riot.riotRules.greeting || Riot.phase == Riot.riotRules.defeated)                                                                                              // Added condition for riot stuff
                standsTopWall.Draw(spriteBatch);

            // Only this sprite depends on gateClosed; the top-wall bodies are not changed by it.
            if (gateClosed)
                entranceGate.Draw(spriteBatch);

            RinkSprite.Draw(spriteBatch);

            rightRinkCap.Draw(spriteBatch);
            leftRinkCap.Draw(spriteBatch);
        }

        /// <summary>
        /// Net tops and bottoms are drawn by separate methods, so a caller can place other sprites
        /// between the two layers.
        /// </summary>
        public static void DrawNetTops(SpriteBatch spriteBatch)
        {
            netLeftTop.Draw(spriteBatch);
            netRightTop.Draw(spriteBatch);
        }

        public static void DrawNetBottoms(SpriteBatch spriteBatch)
        {
            netLeftBottom.Draw(spriteBatch);
            netRightBottom.Draw(spriteBatch);
        }

        /// <summary>
        /// Draws the translucent front wall, and during intermission also the entrance cover placed
        /// at (1103, -325).
        /// </summary>
        public static void DrawBottomWall(SpriteBatch spriteBatch)
        {
            BottomWall.Draw(spriteBatch);
            if (GameManager.currentGameState == GameManager.gameState.intermission)
            {
                EntranceCover.Draw(spriteBatch);
            }
        
        }

    }
}
