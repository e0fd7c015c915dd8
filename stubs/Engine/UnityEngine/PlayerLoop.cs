// Stand-in for Unity's player loop, driven by the host program (the Player): one RunFrame() is
// one Unity frame. Order within a frame:
//   1. Time advances by FrameTime (Time.time is 0 in the first frame).
//   2. A level asked for by Application.LoadLevel(Async) is loaded: every root object not kept by
//      DontDestroyOnLoad is destroyed, loadedLevelName/loadedLevel are set, SceneLoader builds the
//      new level's objects, OnLevelWasLoaded(level) goes to every live MonoBehaviour.
//   3. Calls posted for the main thread (the Android stand-in's UnitySendMessage) run.
//   4. Start, for behaviours that are active and enabled and have not started yet.
//   5. A key the host pressed is down (Input.GetKeyDown). The flat physics moves the rigidbodies
//      (Physics.cs); FixedUpdate, then Update, on started, active and enabled behaviours.
//   6. Invoke/InvokeRepeating calls that are due.
//   7. Coroutines whose wait is over.
//   8. LateUpdate; with a key down, OnGUI once with the key's event as Event.current, then no key
//      is down and Event.current is null again.
//   9. Destroy calls that are due are applied (OnDisable, OnDestroy).
// Messages are found by name (public or private, most-derived class only). Awake and OnEnable
// run at creation (AddComponent, Instantiate) or when an object first becomes active.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        // Seconds of game time per frame.
        public static float FrameTime = 0.05f;

        // Set by the host: builds the objects of a level, by level name, when it is loaded.
        public static Action<string> SceneLoader;

        // Set by the host: gives a loaded placeholder asset (by its name) its children and components.
        public static Action<string, GameObject> PrefabBuilder;

        // Set by Application.Quit(); the host decides to stop.
        public static bool QuitRequested { get; internal set; }

        static readonly List<Action> posted = new List<Action>();
        static readonly object loadLock = new object();
        static string pendingLevel;
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        static readonly List<string> levelNames = new List<string>();
        static KeyCode pressedKey;

        /// <summary>The root objects of the scene, inactive ones too (for the host's look-ups).</summary>
        public static GameObject[] Roots() { return Scene.RootsSnapshot(); }

        public static void RunFrame()
        {
            Time.BeginFrame(FrameTime);
            LoadPendingLevel();
            RunPosted();

            foreach (var mb in Scene.BehavioursSnapshot())
            {
                if (mb.started || !Runs(mb)) continue;
                mb.started = true;
                Messages.Call(mb, "Start");
            }
            Input.keyDown = pressedKey;
            pressedKey = KeyCode.None;
            FlatPhysics.Step(FrameTime);
            CallStarted("FixedUpdate");
            CallStarted("Update");
            Invokes.Run();
            Coroutines.Run();
            CallStarted("LateUpdate");
            if (Input.keyDown != KeyCode.None)
            {
                Event.delivered = new Event(Input.keyDown);
                CallStarted("OnGUI");
            }
            Event.delivered = null;
            Input.keyDown = KeyCode.None;
            Lifecycle.ApplyDestroys();
        }

        // Host-side input: the touches and acceleration Input reports until changed.
        public static void SetTouches(params Touch[] touches) { Input.touches = touches ?? new Touch[0]; }
        public static void SetAcceleration(Vector3 acceleration) { Input.accel = acceleration; }
        // A key press, delivered as one event in the next frame.
        public static void PressKey(KeyCode key) { pressedKey = key; }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.EnabledFlag && mb.owner.activeInHierarchy;
        }

        static void CallStarted(string message)
        {
            foreach (var mb in Scene.BehavioursSnapshot())
                if (mb.started && Runs(mb)) Messages.Call(mb, message);
        }

        // Runs an action at the start of the next frame, on the thread running the frames.
        internal static void Post(Action action) { lock (posted) posted.Add(action); }

        static void RunPosted()
        {
            Action[] actions;
            lock (posted) { actions = posted.ToArray(); posted.Clear(); }
            foreach (var a in actions)
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void RequestLevel(string name, AsyncOperation op)
        {
            lock (loadLock)
            {
                pendingLevel = name;
                if (op != null) pendingOps.Add(op);
            }
        }

        // Levels get numbers in the order they are first loaded (there are no build settings).
        internal static string LevelName(int index)
        {
            lock (loadLock) return index >= 0 && index < levelNames.Count ? levelNames[index] : null;
        }

        static void LoadPendingLevel()
        {
            string name;
            int index;
            AsyncOperation[] ops;
            lock (loadLock)
            {
                name = pendingLevel;
                pendingLevel = null;
                ops = pendingOps.ToArray();
                pendingOps.Clear();
                if (name != null && !levelNames.Contains(name)) levelNames.Add(name);
                index = name == null ? -1 : levelNames.IndexOf(name);
            }
            if (name == null) return;
            foreach (var root in Scene.RootsSnapshot())
                if (!root.keepOnLoad) Lifecycle.DestroyNow(root);
            Application.SetLevel(name, index);
            if (SceneLoader != null)
            {
                try { SceneLoader(name); } catch (Exception e) { Debug.LogException(e); }
            }
            foreach (var op in ops) op.done = true;
            foreach (var mb in Scene.BehavioursSnapshot())
                if (!mb.destroyed && mb.awoken && mb.owner.activeInHierarchy) Messages.CallWith(mb, "OnLevelWasLoaded", index);
        }
    }

    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static float now, delta;
        static int frames;

        public static float time { get { return now; } }
        public static float deltaTime { get { return delta; } }
        public static int frameCount { get { return frames; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void BeginFrame(float step)
        {
            if (frames > 0) now += step;
            delta = step;
            frames++;
        }
    }
}
