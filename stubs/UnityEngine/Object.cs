// Stand-in for the game engine (UnityEngine): objects, components and scripts, written from what the
// game's scripts call so that they run without the engine. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null and tests false, as the scripts expect.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a, aliveB = b;
            if (!aliveA || !aliveB) return aliveA == aliveB;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives the bare name here, while Unity's Object.ToString adds the type in parentheses
        /// after it.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.instantiate(original, position, rotation); }
        public static void Destroy(Object obj) { if (obj) Engine.toDestroy.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true, template, keep;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            if (Engine.suspend > 0) Engine.pendingWake.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy
        {
            get { Transform p = transform.parentTransform; return activeFlag && (ReferenceEquals(p, null) || p.gameObject.activeInHierarchy); }
        }
        internal bool inScene { get { return !destroyed && !transform.root.gameObject.template; } }
        internal bool activeInScene { get { return inScene && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            if (was == activeInHierarchy || !inScene || Engine.suspend > 0) return;
            if (value) Engine.wake(this); else Engine.stopRoutines();
        }

        public T AddComponent<T>() where T : Component { return (T)Engine.addComponent(this, typeof(T)); }
        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public void SendMessage(string methodName) { Engine.sendMessage(this, methodName); }

        /// <summary>
        /// A tag that matches no object gives null here, and so does a tag never defined. Unity
        /// throws for a tag that is not defined in its tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.objects) if (g.tag == tag && g.activeInScene) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(g => g.tag == tag && g.activeInScene).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public AudioSource audio { get { return owner.audio; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public ParticleSystem particleSystem { get { return owner.particleSystem; } }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Transform root { get { return ReferenceEquals(parentTransform, null) ? this : parentTransform.root; } }

        // Setting the parent keeps the world position and rotation, as the engine does.
        public Transform parent
        {
            get { return parentTransform; }
            // Unlike Unity's, this setter leaves localScale as it is instead of adjusting it to
            // keep the world scale.
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        /// <summary>
        /// World position and rotation here combine only the parents' positions and rotations.
        /// Unity also applies each parent's scale, so under a scaled parent the two give different
        /// positions.
        /// </summary>
        public Vector3 position
        {
            get { return ReferenceEquals(parentTransform, null) ? localPos : parentTransform.position + parentTransform.rotation * localPos; }
            set { localPos = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }
        public Quaternion rotation
        {
            get { return ReferenceEquals(parentTransform, null) ? localRot : parentTransform.rotation * localRot; }
            set { localRot = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (value && !was && this is MonoBehaviour b && gameObject.activeInScene && Engine.suspend == 0)
                    Engine.wakeComponent(b);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}
