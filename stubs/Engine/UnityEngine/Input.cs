// Stand-in for Unity's Input, Touch, TouchPhase, Event and KeyCode. There is no device: no
// touches, no acceleration and no key unless the host sets them (PlayerLoop.SetTouches,
// SetAcceleration, PressKey). A pressed key is down (GetKeyDown) during the frame the player loop
// delivers it, and is Event.current in that frame's OnGUI only, null otherwise; there are no
// Layout/Repaint events.
namespace UnityEngine
{
    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static Vector3 accel;
        internal static KeyCode keyDown;

        public static Vector3 acceleration { get { return accel; } }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        readonly int finger, taps;
        readonly Vector2 pos;
        readonly TouchPhase touchPhase;

        // For the host, which makes the touches.
        public Touch(int fingerId, Vector2 position, TouchPhase phase, int tapCount)
        {
            finger = fingerId; pos = position; touchPhase = phase; taps = tapCount;
        }

        public int fingerId { get { return finger; } }
        public Vector2 position { get { return pos; } }
        public TouchPhase phase { get { return touchPhase; } }
        public int tapCount { get { return taps; } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public sealed class Event
    {
        internal static Event delivered;
        readonly KeyCode key;

        internal Event(KeyCode keyCode) { key = keyCode; }

        public static Event current { get { return delivered; } }
        public KeyCode keyCode { get { return key; } }
    }
}
