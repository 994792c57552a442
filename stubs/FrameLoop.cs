// Stand-in for the Unity engine's player loop, clock, input, saved values, scene loading and the
// phone's services (UnityEngine, UnityEngine.SceneManagement). Not Unity: it runs frames of a fixed
// length, calls Awake, Start and Update on the behaviours of active objects, resumes coroutines, and
// stands in for the screen: each visible change is one line on standard output, stamped with the time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        /// <summary>
        /// Every frame lasts exactly 1/32 s, scaled by Time.scale for deltaTime, while Unity's
        /// frames vary in length.
        /// </summary>
        public const float frameLength = 1f / 32;
        public static readonly List<string> shown = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int activeScene = -1, pendingScene = -1;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static int frame;
        static double clock;
        static bool building;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
            public int frame;
        }

        public static void Reset()
        {
            shown.Clear();
            objects.Clear();
            coroutines.Clear();
            scenes.Clear();
            keys.Clear();
            PlayerPrefs.values.Clear();
            activeScene = pendingScene = -1;
            frame = 0;
            clock = 0;
            Time.time = 0;
            Time.scale = 1;
        }

        public static void RegisterScene(int buildIndex, Action builder)
        {
            scenes[buildIndex] = builder;
        }

        public static void Show(string line)
        {
            if (!building)
            {
                line = "[" + clock.ToString("0.00", CultureInfo.InvariantCulture) + "] " + line;
                shown.Add(line);
                Console.WriteLine(line);
            }
        }

        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameLength); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            clock += frameLength;
            Time.deltaTime = frameLength * Time.scale;
            Time.time += Time.deltaTime;
            if (pendingScene >= 0)
            {
                LoadPending();
            }
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.activeInHierarchy)
                {
                    foreach (Component c in o.components)
                    {
                        if (c is MonoBehaviour b)
                        {
                            live.Add(b);
                        }
                    }
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.enabled)
                {
                    Call(b, "Update");
                }
            }
            keys.Clear();
            // Coroutines resume whether or not their owner is active; Unity stops an object's
            // coroutines when that object is deactivated.
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.frame < frame && Time.time >= c.resumeAt)
                {
                    Step(c);
                }
            }
        }

        // Runs a coroutine up to its next yield; a WaitForSeconds resumes it once that much game
        // time has passed, anything else on the next frame.
        internal static void Step(Coroutine c)
        {
            c.frame = frame;
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.resumeAt = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            if (!coroutines.Contains(c))
            {
                coroutines.Add(c);
            }
        }

        static void Call(MonoBehaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void LoadPending()
        {
            activeScene = pendingScene;
            pendingScene = -1;
            // Objects that are not kept are only dropped from the list, so references to them
            // still convert to true, unlike Unity's destroyed objects.
            objects.RemoveAll(o => !Kept(o));
            coroutines.RemoveAll(c => !Kept(c.owner.gameObject));
            building = true;
            bool known = scenes.TryGetValue(activeScene, out Action build);
            if (known)
            {
                build();
            }
            building = false;
            Show("scene " + activeScene + " loaded" + (known ? "" : " (empty)"));
        }

        static bool Kept(GameObject o)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
            {
                if (t.gameObject.kept)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public static class Time
    {
        internal static float scale = 1;

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float timeScale
        {
            get { return scale; }
            set
            {
                if (scale != value)
                {
                    FrameLoop.Show("time scale " + value.ToString(CultureInfo.InvariantCulture));
                }
                scale = value;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return FrameLoop.keys.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            FrameLoop.Show("saved " + key + " = " + value);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            FrameLoop.Show("log: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            FrameLoop.Show("open URL " + url);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            FrameLoop.Show("vibrate");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            FrameLoop.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            // Gives build index -1 before any scene has loaded; Unity always has an active scene.
            return new Scene { buildIndex = FrameLoop.activeScene };
        }
    }
}
