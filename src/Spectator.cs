using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloodHockey
{
    /// <summary>
    /// One seat of the crowd. The Spectators sheet holds a row of 16x16 cells per Type, in the
    /// order of the enum: column 0 is the seated pose (or the empty chair), columns 1 and 2 the
    /// two celebration poses. SpectatorManager updates each seat only every few frames, so a
    /// celebration is counted in those updates (ticks), not in seconds.
    /// </summary>
    class Spectator : Sprite
    {
        public enum Type { emptyChair, green, blue, black, orange, bald, fatBlack, fatBald, fat }
        public enum Behavior { idle, celebration }

        private const int cellSize = 16;
        private const int celebrationLength = 40;

        public Type type;
        public Behavior currentBehavior = Behavior.idle;
        public int frameCounter = 0;
        public int celebrationTicks = 0;

        public Spectator(Vector2 location, Texture2D texture, Rectangle initialFrame, Type type)
            : base(location, texture, initialFrame, Vector2.Zero)
        {
            this.type = type;
        }

        public override Rectangle Source
        {
            get
            {
                int column = 0;
                if (type != Type.emptyChair && currentBehavior == Behavior.celebration)
                    column = 1 + frameCounter;
                return new Rectangle(column * cellSize, (int)type * cellSize, cellSize, cellSize);
            }
        }

        /// <summary>
        /// A celebrating fan jumps between its two poses every tick and sits back down after
        /// celebrationLength ticks.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (currentBehavior != Behavior.celebration)
                return;

            frameCounter = (frameCounter + 1) % 2;
            celebrationTicks++;
            if (celebrationTicks >= celebrationLength)
            {
                currentBehavior = Behavior.idle;
                celebrationTicks = 0;
                frameCounter = 0;
            }
        }
    }
}
