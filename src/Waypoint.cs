/*
 * A single movement goal: a destination point, whether to stop hard there, and what kind of
 * target, if any, it follows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;

namespace BloodHockey
{
    public class WayPoint
    {
        public Vector2 Destination = new Vector2(0,0);
        public bool HardStop = false;
        /// <summary>
        /// Defaults to none, but the constructor overwrites all three fields.
        /// </summary>
        public Target target = Target.none;
        
        public enum Target
        {
            puck,
            none,
            player
        }

        public WayPoint(Vector2 destination, bool hardStop, Target thisTarget)
        {
            Destination = destination;
            HardStop = hardStop;
            target = thisTarget;
        }
    }
}
