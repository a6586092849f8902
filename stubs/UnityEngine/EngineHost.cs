// Not engine API: the host's side of the stand-in engine, doing what the engine and the device do.
// It registers scene builders by name and index, loads the first scene, runs frames, feeds touches,
// keys and clicks, gives the last GUI pass, reports contacts and sets what lies under a wheel.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float step = 1f / 60;
        public static bool quit { get; internal set; }
        public static readonly List<string> log = new List<string>();
        public static TextWriter output = Console.Out;

        class Finger { public Vector2 position; public bool begun, ending; }
        static readonly List<Finger> fingers = new List<Finger>();
        static readonly List<Action> contacts = new List<Action>();

        internal static void write(string line)
        {
            log.Add(line);
            if (output != null) output.WriteLine(line);
        }

        public static void reset()
        {
            Engine.reset();
            PlayerPrefs.values.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            Screen.width = 1080; Screen.height = 1920;
            Input.touches = new Touch[0]; Input.keysDown.Clear(); fingers.Clear(); contacts.Clear();
            GUI.click = null; GUI.lastPass = new List<GuiItem>(); GUI.color = Color.white;
            AudioListener.volume = 1; Application.targetFrameRate = -1; Application.loadedLevel = 0; QualitySettings.level = 3;
            quit = false;
            log.Clear();
            Random.seed = 0;
        }

        public static void scene(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static void start() { Engine.levelToLoad = 0; Engine.loadLevel(); }

        // A prefab: an object outside the scene that Instantiate copies into it.
        public static GameObject template(string name)
        {
            GameObject g = new GameObject(name);
            g.template = true;
            return g;
        }

        public static void screen(int width, int height) { Screen.width = width; Screen.height = height; }

        public static void frames(int count) { for (int i = 0; i < count; i++) frame(); }

        static void frame()
        {
            List<Touch> touches = new List<Touch>();
            foreach (Finger f in fingers)
                touches.Add(new Touch { position = f.position, phase = f.begun ? TouchPhase.Began : f.ending ? TouchPhase.Ended : TouchPhase.Stationary });
            Input.touches = touches.ToArray();
            Engine.runFrame(physics);
            fingers.RemoveAll(f => f.ending);
            foreach (Finger f in fingers) f.begun = false;
            Input.keysDown.Clear();
        }

        static void physics()
        {
            foreach (Action a in contacts) a();
            contacts.Clear();
            foreach (GameObject g in Engine.objects.ToArray())
            {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body && g.activeInScene) body.move(Time.deltaTime);
            }
        }

        // Screen pixels, origin bottom-left.
        public static void hold(float x, float y)
        {
            fingers.Add(new Finger { position = new Vector2(x, y), begun = true });
            frame();
        }

        public static void release()
        {
            foreach (Finger f in fingers) f.ending = true;
            frame();
        }

        public static void touch(float x, float y) { hold(x, y); release(); }

        /// <summary>
        /// Touches never get the Moved phase: a swipe shows Began at its start point and Ended at
        /// its end point, where Unity reports Moved while a finger travels.
        /// </summary>
        public static void swipe(float x1, float y1, float x2, float y2)
        {
            hold(x1, y1);
            foreach (Finger f in fingers) f.position = new Vector2(x2, y2);
            release();
        }

        public static void key(KeyCode key)
        {
            Input.keysDown.Add(key);
            frame();
        }

        // GUI coordinates, origin top-left.
        public static void click(float x, float y)
        {
            GUI.click = new Vector2(x, y);
            frame();
        }

        public static IList<GuiItem> gui { get { return GUI.lastPass; } }
        public static IDictionary<string, object> prefs { get { return PlayerPrefs.values; } }
        public static List<GameObject> objects { get { return Engine.objects.FindAll(g => g.activeInScene); } }

        // The first object touches the trigger of the second; both objects' scripts hear of it.
        public static void enter(GameObject other, GameObject trigger)
        {
            contacts.Add(() =>
            {
                Engine.contact(trigger, "OnTriggerEnter", other.GetComponent<Collider>());
                Engine.contact(other, "OnTriggerEnter", trigger.GetComponent<Collider>());
            });
            frame();
        }

        public static void hit(GameObject a, GameObject b)
        {
            contacts.Add(() =>
            {
                Engine.contact(b, "OnCollisionEnter", new Collision { gameObject = a });
                Engine.contact(a, "OnCollisionEnter", new Collision { gameObject = b });
            });
            frame();
        }

        public static void ground(WheelCollider wheel, GameObject under) { wheel.ground = under.GetComponent<Collider>(); }
    }
}
