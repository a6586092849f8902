// Stand-in for the game engine (UnityEngine): the life cycle that the engine runs for the scripts
// (Awake, OnEnable, Start, Update, OnGUI, Invoke, coroutines, messages, copies of objects, scene
// loads). Not the engine's code; the host drives it through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<GameObject> pendingWake = new List<GameObject>();
        internal static int suspend;
        internal static int frame;
        internal static int levelToLoad = -1;
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame, mode; public float resumeAt; }
        class Invocation { public MonoBehaviour target; public MethodInfo method; public float due; }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void reset()
        {
            objects.Clear(); behaviours.Clear(); toDestroy.Clear(); pendingWake.Clear(); routines.Clear(); invokes.Clear(); scenes.Clear();
            suspend = 0; frame = 0; levelToLoad = -1;
        }

        static MethodInfo find(Type type, string name, int arguments)
        {
            string key = type.FullName + "." + name + "/" + arguments;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(declared))
                    if (m.Name == name && m.GetParameters().Length == arguments) { found = m; break; }
            methods[key] = found;
            return found;
        }

        // Calls a script's message method if it has one; an exception is logged, as the engine does.
        internal static bool call(MonoBehaviour target, string name, params object[] arguments)
        {
            MethodInfo m = find(target.GetType(), name, arguments.Length);
            if (m == null) return false;
            run(target, m, arguments);
            return true;
        }

        static void run(MonoBehaviour target, MethodInfo m, object[] arguments)
        {
            try { m.Invoke(target, arguments); }
            catch (TargetInvocationException e) { Debug.LogError("Exception in " + target.GetType().Name + "." + m.Name + ": " + e.InnerException); }
        }

        internal static void sendMessage(GameObject target, string name)
        {
            bool received = false;
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour b) received |= call(b, name);
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void contact(GameObject receiver, string message, object argument)
        {
            foreach (Component c in receiver.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) call(m, message, argument);
        }

        internal static Component addComponent(GameObject g, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = g;
            g.components.Add(c);
            if (c is MonoBehaviour b)
            {
                Serializer.giveDefaults(b);
                behaviours.Add(b);
                if (suspend == 0 && g.activeInScene) wakeComponent(b);
            }
            return c;
        }

        // Awake and OnEnable for the scripts of an object tree that has become active.
        internal static void wake(GameObject g)
        {
            if (!g.activeInScene) return;
            foreach (Component c in g.components.ToArray()) wakeComponent(c);
            foreach (Transform child in g.transform.children.ToArray()) wake(child.gameObject);
        }

        internal static void wakeComponent(Component c)
        {
            if (c is ParticleSystem p && p.playOnAwake) p.Play();
            if (!(c is MonoBehaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; call(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) call(b, "OnEnable");
        }

        internal static void endSuspend()
        {
            if (--suspend > 0) return;
            List<GameObject> woken = new List<GameObject>(pendingWake);
            pendingWake.Clear();
            foreach (GameObject g in woken)
                if (g.activeInScene)
                    foreach (Component c in g.components.ToArray()) wakeComponent(c);
        }

        internal static Object instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            suspend++;
            GameObject copy = copyTree(source, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component from) Serializer.copyFields(from, pair.Value, map);
            copy.transform.parentTransform = null;
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            copy.name = source.name + "(Clone)";
            endSuspend();
            return (Object)map[original];
        }

        static GameObject copyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = addComponent(copy, c.GetType());
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = copyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        internal static void invoke(MonoBehaviour target, string name, float delay)
        {
            MethodInfo m = find(target.GetType(), name, 0);
            if (m == null) Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
            else invokes.Add(new Invocation { target = target, method = m, due = Time.time + delay });
        }

        // A coroutine runs at once up to its first yield, then resumes as its yield asks.
        internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            // Any yield other than WaitForSeconds or WaitForEndOfFrame, a nested IEnumerator or
            // Coroutine included, waits just one frame here, where Unity waits for the nested one
            // to finish; the Coroutine returned is not tied to this routine.
            step(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        static void step(Routine r)
        {
            try { if (!r.body.MoveNext()) return; }
            catch (Exception e) { Debug.LogError("Exception in coroutine of " + r.owner.GetType().Name + ": " + e); return; }
            r.frame = frame;
            r.mode = r.body.Current is WaitForEndOfFrame ? 2 : r.body.Current is WaitForSeconds ? 1 : 0;
            if (r.body.Current is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
            routines.Add(r);
        }

        // A coroutine stops when its object is deactivated or destroyed.
        internal static void stopRoutines()
        {
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        static void resume(int mode)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.mode != mode || !routines.Contains(r)) continue;
                if (mode != 2 && (r.frame >= frame || (mode == 1 && Time.time < r.resumeAt))) continue;
                routines.Remove(r);
                if (!r.owner.destroyed && r.owner.gameObject.activeInHierarchy) step(r);
            }
        }

        static bool live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInScene; }

        // Each pass goes over the scripts that were live when it began; one switched off meanwhile is left out.
        static void each(string message, bool starting)
        {
            foreach (MonoBehaviour b in behaviours.FindAll(live))
            {
                if (!live(b) || b.started == starting) continue;
                if (starting) b.started = true;
                call(b, message);
            }
        }

        /// <summary>
        /// Sends no FixedUpdate or LateUpdate, unlike Unity, and moves bodies once per frame by
        /// that frame's deltaTime rather than in fixed steps.
        /// </summary>
        internal static void runFrame(Action physics)
        {
            frame++;
            Time.deltaTime = EngineHost.step * Time.timeScale;
            Time.time += Time.deltaTime;
            each("Start", true);
            physics();
            each("Update", false);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time) continue;
                invokes.Remove(i);
                if (!i.target.destroyed) run(i.target, i.method, new object[0]);
            }
            resume(0);
            resume(1);
            GUI.beginPass();
            each("OnGUI", false);
            GUI.endPass();
            resume(2);
            foreach (Object o in toDestroy.ToArray()) destroy(o);
            toDestroy.Clear();
            if (levelToLoad >= 0) loadLevel();
        }

        /// <summary>
        /// Sends neither OnDisable nor OnDestroy to the scripts it removes, where Unity calls both.
        /// </summary>
        static void destroy(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); behaviours.Remove(c as MonoBehaviour); return; }
            GameObject g = (GameObject)o;
            foreach (Transform child in g.transform.children.ToArray()) destroy(child.gameObject);
            if (!ReferenceEquals(g.transform.parentTransform, null)) g.transform.parentTransform.children.Remove(g.transform);
            g.destroyed = true;
            foreach (Component comp in g.components) { comp.destroyed = true; if (comp is MonoBehaviour b) behaviours.Remove(b); }
            objects.Remove(g);
            routines.RemoveAll(r => r.owner.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // Every object not kept by DontDestroyOnLoad goes; the host's builder makes the new scene.
        internal static void loadLevel()
        {
            int index = levelToLoad;
            levelToLoad = -1;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && ReferenceEquals(g.transform.parentTransform, null) && !g.keep) destroy(g);
            Application.loadedLevel = index;
            suspend++;
            // No OnLevelWasLoaded message follows the new scene, unlike Unity, which sends it.
            scenes[index].Value();
            endSuspend();
        }
    }
}
