// Stand-in for Unity's Input, Touch, TouchPhase, Event and KeyCode. There is no device: no
// touches and no acceleration unless the host sets them (PlayerLoop.SetTouches/SetAcceleration).
// Event.current is null, as outside OnGUI (the stand-in runs no OnGUI).
namespace UnityEngine
{
    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static Vector3 accel;

        public static Vector3 acceleration { get { return accel; } }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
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
        public static Event current { get { return null; } }
        public KeyCode keyCode { get { return KeyCode.None; } }
    }
}
