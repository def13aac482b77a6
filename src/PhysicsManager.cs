using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;

namespace BloodHockey
{
    static class PhysicsManager
    {
        /// <summary>
        /// Game1 adds the one puck; everything else reads puckList[0].
        /// </summary>
        public static List<Puck> puckList = new List<Puck>();

        /// <summary>
        /// The category of the rink's walls and corners. A carried puck collides with these only,
        /// so it slides through skaters and goals while it is on a stick.
        /// </summary>
        public static Category barriersOnly = Category.Cat2;

        /// <summary>
        /// Whether segment a1-a2 crosses segment b1-b2, and where. Parallel segments never cross.
        /// </summary>
        public static bool Intersects(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2, out Vector2 intersection)
        {
            intersection = Vector2.Zero;

            Vector2 a = a2 - a1;
            Vector2 b = b2 - b1;
            float cross = a.X * b.Y - a.Y * b.X;
            if (cross == 0)
                return false;

            // t runs along a and u along b; both must lie within their segments.
            Vector2 c = b1 - a1;
            float t = (c.X * b.Y - c.Y * b.X) / cross;
            float u = (c.X * a.Y - c.Y * a.X) / cross;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return false;

            intersection = a1 + t * a;
            return true;
        }
    }
}
