// Stand-in for the Unity engine: its frame loop, scenes, input, time and settings, as plainly as the scripts need them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // The engine's own part, driven by whoever holds the scenes: it builds scene n through BuildScene and runs frames.
    public static class Engine
    {
        public static Action<int> BuildScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static int levelToLoad = -1;

        public static void Frame()
        {
            if (levelToLoad >= 0) Load();
            Time.time += Time.deltaTime;
            Each(null);
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs once per frame here, and Rigidbody motion is only position plus
                // velocity times deltaTime, while Unity steps physics on its own fixed timestep
                // with gravity and collisions.
                Each("FixedUpdate");
                foreach (GameObject o in objects.ToArray())
                {
                    Rigidbody body = o.GetComponent<Rigidbody>();
                    if (o.active && body != null) o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
                }
            }
            foreach (MonoBehaviour script in Scripts(false))
                foreach (KeyValuePair<double, string> invoke in script.invokes.ToArray())
                    if (invoke.Key <= Time.time + 1e-4 && script.invokes.Remove(invoke)) Send(script, invoke.Value);
            Each("Update");
            Input.EndFrame();
        }

        // Two objects touch: each one's scripts get OnTriggerEnter with the other's collider.
        public static void Touch(GameObject a, GameObject b)
        {
            Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
            if (colliderA == null || colliderB == null) return;
            foreach (Component c in a.components.ToArray()) if (c is MonoBehaviour script) Send(script, "OnTriggerEnter", colliderB);
            foreach (Component c in b.components.ToArray()) if (c is MonoBehaviour script) Send(script, "OnTriggerEnter", colliderA);
        }

        static void Load()
        {
            Application.loadedLevel = levelToLoad;
            levelToLoad = -1;
            objects.Clear();
            loading = true;
            BuildScene(Application.loadedLevel);
            loading = false;
            foreach (GameObject o in objects.ToArray()) Awake(o);
        }

        // Awake once, when the object is active and its scene is built.
        internal static void Awake(GameObject o)
        {
            if (loading) return;
            foreach (Component c in o.components.ToArray())
                if (c is MonoBehaviour script && !script.awoken && o.active)
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour script in Scripts(true))
            {
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
                if (message != null && script.gameObject.active) Send(script, message);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts(bool activeOnly)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour script && (o.active || !activeOnly)) yield return script;
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public static class Input
    {
        public static Vector3 acceleration;
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        internal static double time;
        /// <summary>
        /// Fixed at 0.02 s per frame, scaled by timeScale, in this stub; Unity measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static bool quit;

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void OpenURL(string url)
        {
            // Prints the URL instead of opening it as Unity does.
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            // Prints and sets a flag instead of closing the player as Unity does.
            Console.WriteLine("Quit");
            quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Ints only, kept in memory for the process, while Unity saves PlayerPrefs to disk.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
