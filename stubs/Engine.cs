// Stand-in for the engine (UnityEngine): its objects, the scripts' lifecycle and messages, and coroutines.
// Plain and small: the game's scripts run through it; the class Engine is the host side a scene loader
// and a test use, not the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Gives only the name, unlike Unity, where an object's ToString also names its type in
            // parentheses after the name.
            return name;
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static Object Instantiate(Object original)
        {
            return Engine.Instantiate(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Instantiate(original, position, rotation);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
        public Light light { get { return gameObject.light; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessageUpwards(string methodName) { Engine.Send(gameObject, methodName, false, null, true); }

        // A copy for Instantiate; a component holding state of its own copies it here.
        internal virtual Component Copy()
        {
            // A shallow copy of every field, private ones too, so a list or array is shared with
            // the original; Unity's Instantiate copies only serialized fields, and gives
            // collections copies of their own.
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: setting it runs no OnEnable or OnDisable, unlike Unity's
        /// Behaviour.enabled.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool activeSelfField = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy { get { return activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            // The name is copied once, so renaming the GameObject later leaves its components'
            // names unchanged; in Unity a component's name always reads and writes its
            // GameObject's name.
            component.name = name;
            components.Add(component);
            if (component is Transform t)
                transform = t;
        }

        public void SetActive(bool value)
        {
            // Deactivating only clears the flag, and no script gets OnDisable as in Unity;
            // activating goes through Engine.Activate, which wakes scripts not yet awoken but,
            // unlike Unity, calls no OnEnable.
            if (value)
                Engine.Activate(this);
            else
                activeSelfField = false;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour script && activeInHierarchy && !prefab)
                Engine.Awake(script);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        }

        public void SendMessage(string methodName)
        {
            Engine.Send(this, methodName, false, null);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, true, value);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that no object carries gives null here as in Unity, but so does a tag that was
            // never defined, where Unity throws a UnityException.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public sealed class Transform : Component
    {
        private Vector3 local;
        private Quaternion localTurn = Quaternion.identity;
        private Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Quaternion localRotation { get { return localTurn; } set { localTurn = value; } }

        public Vector3 position
        {
            // Positions combine only the parent's position and rotation: this Transform has no
            // scale, unlike Unity's, so a scaled parent cannot be modelled.
            get { return parentField == null ? local : parentField.position + parentField.rotation * local; }
            set { local = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localTurn : parentField.rotation * localTurn; }
            set { localTurn = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Transform parent
        {
            get { return parentField; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentField != null)
                    parentField.children.Remove(this);
                parentField = value;
                if (value != null)
                    value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 forward = worldPosition - position;
            if (forward != Vector3.zero)
                rotation = Quaternion.LookRotation(forward, Vector3.up);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }
    }

    // The host side: what a scene load and the frame loop of the engine do. Not the engine's API.
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        public static float RealTime { get; private set; }
        public static int Frame { get; private set; }

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        // Everything back to a new start: no objects, clean time, input, saved keys and services.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            RealTime = 0;
            Frame = 0;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Application.Reset();
            Screen.SetResolution(1280, 720, true);
            Debug.Reset();
            GUI.Reset();
            Random.InitState(1);
            Physics.Reset();
            Advertisements.Advertisement.Reset();
            OuyaSDK.Reset();
        }

        // Activates the objects of a scene together, then wakes their scripts, as a scene load does.
        public static void Activate(params GameObject[] scene)
        {
            foreach (GameObject o in scene)
                o.activeSelfField = true;
            foreach (GameObject o in scene)
                WakeAll(o);
        }

        // Takes an object out of the scene: it runs nothing and is found by no one; its copies do.
        public static GameObject MakePrefab(GameObject original)
        {
            objects.Remove(original);
            original.prefab = true;
            foreach (Transform child in original.transform.children)
                MakePrefab(child.gameObject);
            return original;
        }

        private static void WakeAll(GameObject o)
        {
            if (!o.activeInHierarchy || o.prefab)
                return;
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
                if (!script.awoken)
                    Awake(script);
            foreach (Transform child in o.transform.children.ToList())
                WakeAll(child.gameObject);
        }

        internal static void Awake(MonoBehaviour script)
        {
            script.awoken = true;
            Call(script, "Awake", false, null);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
                Step1();
        }

        public static void Run(float seconds)
        {
            Step((int)Math.Round(seconds / FrameTime));
        }

        // Steps until the condition holds or the time runs out; tells whether it held.
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime)
            {
                if (condition())
                    return true;
                Step1();
            }
            return condition();
        }

        private static void Step1()
        {
            Frame++;
            RealTime += FrameTime;
            Time.Advance(FrameTime);
            StartAll();
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics run once per frame at the fixed FrameTime step,
                // whereas Unity runs them zero or more times a frame to keep pace with elapsed
                // time.
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            StartAll();
            Broadcast("Update");
            foreach (Animation a in Live<Animation>())
                a.Advance(Time.deltaTime);
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.resumeFrame <= Frame && c.resumeAt <= Time.time)
                    Resume(c);
            coroutines.RemoveAll(c => c.done);
            Broadcast("LateUpdate");
            GUI.Reset();
            Broadcast("OnGUI");
            foreach (Object o in doomed.ToList())
                Remove(o);
            doomed.Clear();
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToList();
        }

        private static void StartAll()
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (script.enabled && !script.started)
                {
                    if (!script.awoken)
                        Awake(script);
                    script.started = true;
                    Call(script, "Start", false, null);
                }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (script.enabled && script.started && !script.destroyed && script.gameObject.activeInHierarchy)
                    Call(script, message, false, null);
        }

        // Upwards, to the object and each of its parents.
        internal static void Send(GameObject target, string message, bool withValue, object value, bool upwards = false)
        {
            bool received = false;
            for (Transform t = target.transform; t != null; t = upwards ? t.parent : null)
                foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!script.destroyed)
                        received |= Call(script, message, withValue, value);
            if (!received)
                Debug.LogError("SendMessage " + message + " has no receiver!");
        }

        // A message from the physics: no receiver is no error.
        internal static void Notify(GameObject target, string message, object value)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                if (!script.destroyed)
                    Call(script, message, true, value);
        }

        // Calls a script's method of that name, public or not, with the value where it takes one;
        // an IEnumerator it returns is started as a coroutine. An exception is logged, as the engine does.
        internal static bool Call(MonoBehaviour script, string message, bool withValue, object value)
        {
            MethodInfo method = Find(script.GetType(), message, withValue);
            if (method == null)
                return false;
            object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
            try
            {
                if (method.Invoke(script, args) is IEnumerator routine)
                    StartCoroutine(script, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
            }
            catch (ArgumentException e)
            {
                Debug.LogError(e.ToString());
            }
            return true;
        }

        private static MethodInfo Find(Type type, string message, bool withValue)
        {
            if (methods.TryGetValue((type, message, withValue), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == message && m.GetParameters().Length <= 1).ToArray();
                found = named.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? named.FirstOrDefault();
            }
            methods[(type, message, withValue)] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        private static void Resume(Coroutine c)
        {
            // A coroutine on a destroyed or inactive owner just ends, without the error Unity logs
            // when a coroutine is started on an inactive object.
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            c.resumeFrame = Frame + 1;
            try
            {
                if (!c.routine.MoveNext())
                    c.done = true;
                else if (c.routine.Current is WaitForSeconds wait)
                    c.resumeAt = Time.time + wait.seconds;
                else
                    c.resumeAt = Time.time;
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogError(e.ToString());
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !doomed.Contains(obj))
                doomed.Add(obj);
        }

        private static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject o)
            {
                foreach (Transform child in o.transform.children.ToList())
                    Remove(child.gameObject);
                // Scripts get OnDestroy but no OnDisable first, unlike Unity, which disables
                // enabled scripts on active objects before destroying them.
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
                    if (script.awoken)
                        Call(script, "OnDestroy", false, null);
                foreach (Component c in o.components)
                    c.destroyed = true;
                if (o.transform.parent != null)
                    o.transform.parent.children.Remove(o.transform);
                objects.Remove(o);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour script && script.awoken)
                    Call(script, "OnDestroy", false, null);
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        // Copies a GameObject with its components and children; references inside the copy to the
        // original's own parts point at the copy's. Returns the copy of what was passed.
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, copies);
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object value && copies.TryGetValue(value, out Object mapped))
                            f.SetValue(c, mapped);
            if (position.HasValue)
                copy.transform.position = position.Value;
            if (rotation.HasValue)
                copy.transform.rotation = rotation.Value;
            WakeAll(copy);
            return copies[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfField = source.activeSelfField;
            copy.components.Clear();
            copies[source] = copy;
            foreach (Component c in source.components)
            {
                Component cc = c is Transform ? new Transform() : c.Copy();
                if (cc is MonoBehaviour script)
                    script.awoken = script.started = false;
                copy.Attach(cc);
                copies[c] = cc;
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            if (parent != null)
            {
                copy.transform.parent = parent;
                copy.transform.localPosition = source.transform.localPosition;
                copy.transform.localRotation = source.transform.localRotation;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, copies);
            return copy;
        }
    }
}
