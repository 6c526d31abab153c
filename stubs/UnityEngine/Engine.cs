// Stand-in for the Unity player loop and its static services (UnityEngine): scenes, frames of 1/60 s,
// script messages sent by reflection, coroutines, 2D trigger overlaps, keys, Resources and the log.
// No rendering, no physics beyond trigger overlaps, no real audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double time; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int frame, pendingScene = -1;
        internal static string sceneName;
        public static KeyCode? key;
        public static bool quit;

        static double time { get { return frame / 60.0; } }

        public static void Reset()
        {
            objects.Clear(); scenes.Clear(); assets.Clear(); routines.Clear();
            frame = 0; pendingScene = -1; key = null; quit = false; AudioListener.pause = false;
        }

        /// <summary>Makes a live object (and its children) an asset that Resources.Load gives and Instantiate copies.</summary>
        public static GameObject Prefab(string path, GameObject prefab)
        {
            Destroy(prefab);
            assets[path] = prefab;
            return prefab;
        }

        internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

        /// <summary>The components of type T on live objects active in the hierarchy, in creation order.</summary>
        internal static List<T> Components<T>() { return Active().SelectMany(g => g.components).OfType<T>().ToList(); }

        static List<MonoBehaviour> Scripts() { return Components<MonoBehaviour>(); }

        static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == args.Length ? args : null);
        }

        static void SendAll(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Send(script, message, args);
        }

        public static void Frame()
        {
            if (pendingScene >= 0)
            {
                foreach (GameObject g in objects.ToList())
                    if (!Root(g).kept) Destroy(g);
                (string name, Action build) scene = scenes[pendingScene];
                sceneName = scene.name;
                pendingScene = -1;
                scene.build();
            }
            // Scripts made by a Start are woken and started in the same frame, before any Update.
            for (bool started = true; started; )
            {
                started = false;
                foreach (MonoBehaviour s in Scripts()) if (!s.awoken && s.gameObject.activeInHierarchy) { s.awoken = true; Send(s, "Awake"); }
                foreach (MonoBehaviour s in Scripts()) if (!s.started && s.enabled && s.gameObject.activeInHierarchy) { s.started = started = true; Send(s, "Start"); }
            }
            foreach (MonoBehaviour s in Scripts()) if (s.started && s.enabled && s.gameObject.activeInHierarchy) Send(s, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.live) routines.Remove(r);
                else if (r.frame <= frame && r.time <= time + 1e-9) { routines.Remove(r); Step(r); }
            }
            List<BoxCollider2D> colliders = Components<BoxCollider2D>().FindAll(c => c.enabled);
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    // Only OnTriggerStay2D is sent, every frame of overlap; the OnTriggerEnter2D
                    // and OnTriggerExit2D that Unity also sends never come.
                    if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
                    {
                        SendAll(a.gameObject, "OnTriggerStay2D", b);
                        SendAll(b.gameObject, "OnTriggerStay2D", a);
                    }
                }
            key = null;
            frame++;
        }

        /// <summary>A tap on the object: OnMouseDown, when it has an enabled collider.</summary>
        public static void Tap(GameObject target)
        {
            if (target.GetComponent<Collider2D>()?.enabled == true) SendAll(target, "OnMouseDown");
        }

        static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

        internal static void Destroy(GameObject target)
        {
            foreach (GameObject g in target.Tree().ToList()) { objects.Remove(g); g.live = false; }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) { Step(new Routine { owner = owner, body = body }); }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.frame = frame + 1;
            // Time here is the frame count divided by 60, so WaitForSeconds(1) resumes after 60
            // frames whatever the clock says. Any other yielded value, such as a Coroutine, waits
            // one frame, where Unity would wait for that coroutine to end.
            r.time = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.sceneName; } }
        public static void LoadLevel(int index) { Engine.pendingScene = index; }
        public static void LoadLevel(string name) { LoadLevel(Engine.scenes.FindIndex(s => s.name == name)); }
        public static void Quit() { Engine.quit = true; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.key == key; }
        public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Engine.assets.TryGetValue(path, out Object asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }

        /// <summary>
        /// The type is ignored here; Unity's Resources.Load with a type returns only an asset of
        /// that type.
        /// </summary>
        public static Object Load(string path, Type type) { return Load(path); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }
}
