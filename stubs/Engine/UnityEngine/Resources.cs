// Stand-in for Unity's Resources and AssetBundle. No art or prefabs exist here: a loaded asset is
// a blank placeholder, an empty GameObject (not in the scene) named after the last part of the
// path, carrying the game's component of that name if there is one (e.g. "ScenceManager").
// The same path gives the same placeholder, as Unity gives the same asset. The host may give a
// placeholder the children and components its callers look up (PlayerLoop.PrefabBuilder).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        public static Object Load(string path)
        {
            if (path == null) return null;
            lock (loaded)
            {
                GameObject go;
                if (!loaded.TryGetValue(path, out go) || go.destroyed) loaded[path] = go = Placeholder(path);
                return go;
            }
        }

        // A component type gives the placeholder's component of that type (added if missing).
        public static Object Load(string path, Type systemTypeInstance)
        {
            var go = (GameObject)Load(path);
            if (go == null || systemTypeInstance.IsAssignableFrom(typeof(GameObject))) return go;
            if (!typeof(Component).IsAssignableFrom(systemTypeInstance)) return null;
            return go.GetComponent(systemTypeInstance) ?? Lifecycle.AddComponent(go, systemTypeInstance, false);
        }

        // Nothing is held in memory; done at once.
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { done = true };
        }

        internal static GameObject Placeholder(string path)
        {
            string name = path.TrimEnd('/');
            name = name.Substring(name.LastIndexOf('/') + 1);
            var go = new GameObject(name, true);
            var type = ComponentType(name);
            if (type != null) Lifecycle.AddComponent(go, type, false);
            if (PlayerLoop.PrefabBuilder != null) PlayerLoop.PrefabBuilder(name, go);
            return go;
        }

        // A non-abstract Component class with that simple name in any loaded assembly.
        static Type ComponentType(string name)
        {
            lock (componentTypes)
            {
                Type found;
                if (componentTypes.TryGetValue(name, out found)) return found;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var t in types)
                        if (t != null && t.Name == name && !t.IsAbstract && typeof(Component).IsAssignableFrom(t)
                            && t != typeof(Transform)) { found = t; break; }
                    if (found != null) break;
                }
                return componentTypes[name] = found;
            }
        }
    }

    // The downloaded bytes are not read: mainAsset is a placeholder as above, named after the
    // bundle file without its extension.
    public sealed class AssetBundle : Object
    {
        readonly GameObject main;

        internal AssetBundle(string url)
        {
            string file = url.Substring(url.Replace('\\', '/').LastIndexOf('/') + 1);
            int q = file.IndexOf('?');
            if (q >= 0) file = file.Substring(0, q);
            int dot = file.LastIndexOf('.');
            name = dot > 0 ? file.Substring(0, dot) : file;
            main = Resources.Placeholder(name);
        }

        public Object mainAsset { get { return main; } }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) main.destroyed = true;
            destroyed = true;
        }
    }
}
