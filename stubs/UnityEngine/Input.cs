// Stand-in for UnityEngine.Input: touches, mouse position and buttons from state the host sets.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        private static readonly bool[] buttons = new bool[3];
        private static readonly bool[] buttonsLastFrame = new bool[3];

        /// <summary>Settable in the stand-in: the touches of this frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount => touches.Length;

        /// <summary>Settable in the stand-in: the mouse position in pixels.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>Not Unity's: presses or releases a mouse button (0 left, 1 right, 2 middle).</summary>
        public static void SetMouseButton(int button, bool pressed) => buttons[button] = pressed;

        public static bool GetMouseButton(int button) => buttons[button];

        public static bool GetMouseButtonDown(int button) => buttons[button] && !buttonsLastFrame[button];

        public static bool GetMouseButtonUp(int button) => !buttons[button] && buttonsLastFrame[button];

        internal static void EndFrame() => buttons.CopyTo(buttonsLastFrame, 0);

        internal static void Reset()
        {
            touches = new Touch[0];
            mousePosition = Vector3.zero;
            System.Array.Clear(buttons);
            System.Array.Clear(buttonsLastFrame);
        }
    }
}
