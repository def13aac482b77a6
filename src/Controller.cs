/*
 * Holds shared static input snapshots for the keyboard, the mouse and four gamepads, each paired
 * with a field for its previous state.
 */
using Microsoft.Xna.Framework.Input;

namespace BloodHockey
{
    static partial class Controller
    {
        /// <summary>
        /// Both keyboard fields read the same state when the type initializes, so they start equal;
        /// the mouse and gamepad fields start as default struct values.
        /// </summary>
        public static KeyboardState input = Keyboard.GetState();
        public static KeyboardState oldInput = Keyboard.GetState();
        public static MouseState mouse;
        public static MouseState oldMouse;
        public static GamePadState gp1;
        public static GamePadState gp2;
        public static GamePadState gp3;
        public static GamePadState gp4;

        public static GamePadState gp1Old;
        public static GamePadState gp2Old;
        public static GamePadState gp3Old;
        public static GamePadState gp4Old;
        public static GamePadState padOld;
    }
}
