// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// call, plus StandIn, the stand-in's own calls through which the start plays the engine's part.
// Nothing is drawn or played: what the player would see or hear is printed as a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own calls: the loaded scene's objects, scene building, frames, touches,
    /// messages and the console lines that take the place of the screen and the speakers.
    /// </summary>
    public static class StandIn
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string[] SceneNames = new string[0];
        /// <summary>Builds the objects of the scene of that number, with their fields set.</summary>
        public static Action<int> BuildScene;
        public static Touch[] Touches = new Touch[0];
        internal static bool loading;
        static readonly List<Pending> pending = new List<Pending>();

        public static IDictionary<string, object> Prefs => PlayerPrefs.saved;

        public static void Log(string line)
        {
            if (!loading)
                Console.WriteLine(line);
        }

        /// <summary>The scene's object of that name, active or not; removed ones are gone.</summary>
        public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

        public static void LoadScene(int number)
        {
            foreach (GameObject old in Objects)
                old.destroyed = true;
            Objects.Clear();
            pending.Clear();
            Application.loadedLevel = number;
            loading = true;
            try { BuildScene(number); }
            finally { loading = false; }
            foreach (GameObject o in Objects.ToList())
                if (o.activeInHierarchy)
                    o.Wake();
            Log("scene loaded: " + SceneNames[number]);
        }

        /// <summary>One frame of that length: Start where due, Update, then Invoke and coroutines.</summary>
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour b in Live())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in Live())
                if (b.isActiveAndEnabled)
                    Call(b, "Update");
            foreach (Pending p in pending.ToList())
            {
                if (!pending.Contains(p))
                    continue;
                p.wait -= Time.deltaTime;
                if (p.owner.gameObject.destroyed)
                    pending.Remove(p);
                else if (p.wait > 0)
                    continue;
                else if (p.routine == null)
                {
                    pending.Remove(p);
                    Call(p.owner, p.method);
                }
                else if (!Step(p))
                    pending.Remove(p);
            }
            Touches = new Touch[0];
        }

        /// <summary>Calls the method on each component of the object; strings are converted to the
        /// parameters' types. Returns how many components had it.</summary>
        public static int Send(GameObject target, string method, params object[] args)
        {
            return target.components.ToList().Count(c => Call(c, method, args));
        }

        static List<MonoBehaviour> Live() => Objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Only the most derived declaration is called, whatever its visibility.
        internal static bool Call(Component target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null)
                    continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] values = args.Select((a, i) => a is string s && ps[i].ParameterType != typeof(string)
                    ? Convert.ChangeType(s, ps[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray();
                try { m.Invoke(target, values); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return true;
            }
            return false;
        }

        internal static void Add(Pending p)
        {
            if (p.routine == null || Step(p))
                pending.Add(p);
        }

        internal static void StopRoutines(MonoBehaviour owner) => pending.RemoveAll(p => p.owner == owner && p.routine != null);

        static bool Step(Pending p)
        {
            if (!p.routine.MoveNext())
                return false;
            WaitForSeconds w = p.routine.Current as WaitForSeconds;
            p.wait = w == null ? 0 : w.seconds;
            return true;
        }

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float wait;
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        public Object()
        {
        }

        /// <summary>The stand-in's blank, named art.</summary>
        protected Object(string name) => this.name = name;

        /// <summary>
        /// Unity's Destroy takes any Object, waits until after the current Update loop, and sends
        /// OnDisable and OnDestroy. This stub casts to GameObject, so a component throws
        /// InvalidCastException, and it removes the object and everything under it at once, sending
        /// no message.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            foreach (GameObject o in StandIn.Objects.Where(o => o.IsUnder(go)).ToList())
            {
                o.destroyed = true;
                StandIn.Objects.Remove(o);
            }
            StandIn.Log(go.name + " removed");
        }

        /// <summary>
        /// Unity copies the whole hierarchy and also accepts components. This stub copies only the
        /// object itself: its position, rotation, tag and a shallow copy of each component, with no
        /// children.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Clone();

        /// <summary>The first component of that type on an active, not destroyed object.</summary>
        public static Object FindObjectOfType(Type type) => StandIn.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            StandIn.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (!StandIn.loading && activeInHierarchy)
                c.Wake();
            return c;
        }

        /// <summary>Sends OnEnable (Awake first, once) or OnDisable to each object that this turns on or off.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            List<GameObject> below = StandIn.Objects.Where(o => o.IsUnder(this)).ToList();
            List<bool> before = below.Select(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            if (StandIn.loading)
                return;
            StandIn.Log(name + (value ? " shown" : " hidden"));
            for (int i = 0; i < below.Count; i++)
            {
                if (before[i] == below[i].activeInHierarchy)
                    continue;
                if (value)
                    below[i].Wake();
                else
                    foreach (Behaviour b in below[i].components.OfType<Behaviour>().Where(b => b.enabled).ToList())
                        StandIn.Call(b, "OnDisable");
            }
        }

        public void SendMessage(string methodName) => StandIn.Send(this, methodName);

        internal void Wake()
        {
            foreach (Component c in components.ToList())
                c.Wake();
        }

        internal bool IsUnder(GameObject root)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject == root)
                    return true;
            return false;
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components.Skip(1))
                c.CopyTo(copy);
            if (!StandIn.loading && copy.activeInHierarchy)
                copy.Wake();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Wake()
        {
        }

        internal void CopyTo(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
                b.awake = b.started = false;
            owner.components.Add(c);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal override void Wake()
        {
            if (!awake)
            {
                awake = true;
                StandIn.Call(this, "Awake");
            }
            if (enabled)
                StandIn.Call(this, "OnEnable");
        }

        public static void print(object message) => StandIn.Log(message.ToString());

        public void Invoke(string methodName, float time)
        {
            StandIn.Add(new StandIn.Pending { owner = this, method = methodName, wait = time });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            // Returns no handle, unlike Unity's StartCoroutine, which returns a Coroutine.
            StandIn.Add(new StandIn.Pending { owner = this, routine = routine });
        }

        public void StopAllCoroutines() => StandIn.StopRoutines(this);
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            // The world position here is the parent's position plus the local one; unlike in
            // Unity, the parent's rotation and scale are ignored.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Keeps the world position, as the engine does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        /// <summary>
        /// Adds the angles component by component, whereas Unity composes the turn with the current
        /// rotation in local space instead of adding Euler angles.
        /// </summary>
        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
    }
}
