// Stand-in for Unity's built-in components: Camera, AudioSource, Animation (with AnimationState),
// Animator, Renderer, SpriteRenderer, Collider, BoxCollider, Rigidbody, Collision, ContactPoint,
// ParticleEmitter, GUIElement, GUIText, GUITexture. Nothing is drawn or heard, and only rigidbodies
// move (Physics.cs): they keep the values the scripts set. No animation clip exists, so no
// animation plays; sound clips have no length, so a sound is playing only during the frame in
// which it was started.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        // The first enabled camera on an active object.
        public static Camera main
        {
            get
            {
                foreach (var go in Scene.AllObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    var cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        int startFrame = -1;
        float startTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                float length = clip == null ? 0f : clip.length;
                return loop || Time.frameCount == startFrame || Time.time < startTime + length;
            }
        }

        public void Play() { playing = true; startFrame = Time.frameCount; startTime = Time.time; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
    }

    public sealed class AnimationState { }

    public sealed class Animation : Behaviour
    {
        // No clip assets exist here: an Animation has no clips, and nothing is played.
        public bool isPlaying { get { return false; } }

        public AnimationClip GetClip(string name) { return null; }

        public bool Play() { return false; }

        public bool Play(string animation)
        {
            Debug.LogWarning("Animation on '" + name + "' has no clip named '" + animation + "'; nothing is played.");
            return false;
        }

        public AnimationState PlayQueued(string animation)
        {
            Play(animation);
            return null;
        }
    }

    public sealed class Animator : Behaviour
    {
        internal string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    // Moved by the flat physics stand-in (Physics.cs).
    public sealed class Rigidbody : Component
    {
        internal Vector3 velocity;

        public void Sleep() { velocity = Vector3.zero; }

        // ForceMode.Force on a body of mass 1: the force acts for one fixed step.
        public void AddForce(float x, float y, float z)
        {
            velocity = Vector3.Add(velocity, new Vector3(x, y, z) * FlatPhysics.FixedStep);
        }
    }

    public struct ContactPoint
    {
        internal Vector3 p, n;
        public Vector3 point { get { return p; } }
        public Vector3 normal { get { return n; } }
    }

    // Made by the flat physics stand-in (Physics.cs) when a rigidbody hits a box collider.
    public class Collision
    {
        internal Collider other;
        internal ContactPoint[] points = new ContactPoint[0];
        public Collider collider { get { return other; } }
        public ContactPoint[] contacts { get { return points; } }
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    public class GUIElement : Behaviour
    {
        // A GUITexture is hit inside its pixelInset, placed at its position in screen fractions.
        public bool HitTest(Vector3 screenPosition)
        {
            var gt = this as GUITexture;
            if (gt == null) return false;
            var p = transform.position;
            var r = gt.pixelInset;
            var onScreen = new Rect(p.x * Screen.width + r.x, p.y * Screen.height + r.y, r.width, r.height);
            return onScreen.Contains(new Vector2(screenPosition.x, screenPosition.y));
        }
    }

    public sealed class GUIText : GUIElement { }

    public sealed class GUITexture : GUIElement
    {
        public Rect pixelInset { get; set; }
        public Texture texture { get; set; }
    }
}
