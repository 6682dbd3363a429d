// Stand-in for the Unity engine, not the engine itself: the objects, components and scripts that the
// game's scripts use, and the loop that the host (examples/Play) drives. Scenes load by build index
// from builders the host registers; Awake runs when an object is first active, Start before its first
// frame, Update each frame; coroutines wait in scaled time; frames advance by a fixed step.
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

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = original.activeSelf;
            foreach (Component component in original.components)
                if (!(component is Transform))
                    copy.Attach(component.Copy());
            copy.Wake();
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            obj.Remove();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Adds the components that T's RequireComponent names first, where they are missing.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent require in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type type in require.types)
                    if (!components.Exists(type.IsInstanceOfType))
                        Attach((Component)Activator.CreateInstance(type));
            T component = new T();
            Attach(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(found => found.name == name && found.activeInHierarchy);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>
        /// Sends Awake, once, to each script of this object and its children that is now active.
        /// </summary>
        internal void Wake()
        {
            if (!activeInHierarchy)
                return;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour script && !script.awake)
                {
                    script.awake = true;
                    script.Send("Awake");
                }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Wake();
        }

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children)
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        /// <summary>
        /// Runs the routine to its first yield now; the frames resume it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        int frame;
        double resumeAt;

        /// <summary>
        /// A routine resumes on a later frame, once a WaitForSeconds it yielded has passed in game time.
        /// </summary>
        internal bool ready
        {
            get { return !done && !owner.gameObject.destroyed && frame < Engine.frameCount && Time.timeAsDouble >= resumeAt; }
        }

        internal void Step()
        {
            frame = Engine.frameCount;
            done = !routine.MoveNext();
            WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
            resumeAt = Time.timeAsDouble + (wait == null ? 0 : wait.seconds);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static double timeAsDouble;
    }

    /// <summary>
    /// The engine's loop, driven by the host: the objects of the loaded scene, and its frames.
    /// </summary>
    public static class Engine
    {
        public static double step = 1.0 / 60;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = (float)step * Time.timeScale;
            Time.timeAsDouble += Time.deltaTime;
            StartScripts();
            foreach (MonoBehaviour script in Scripts())
                script.Send("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (coroutine.ready)
                    coroutine.Step();
            coroutines.RemoveAll(coroutine => coroutine.done || coroutine.owner.gameObject.destroyed);
        }

        /// <summary>
        /// Runs frames for that many seconds of real time; the game's time follows Time.timeScale.
        /// </summary>
        public static void Run(double seconds)
        {
            for (long frames = (long)Math.Round(seconds / step); frames > 0; frames--)
                Frame();
        }

        /// <summary>
        /// Sends a message such as OnApplicationPause to every active script.
        /// </summary>
        public static void SendMessage(string message, object value)
        {
            foreach (MonoBehaviour script in Scripts())
                script.Send(message, value);
        }

        internal static void Load(Action build)
        {
            foreach (GameObject old in objects.ToArray())
                old.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            build();
            foreach (GameObject loaded in objects.ToArray())
                loaded.Wake();
            StartScripts();
        }

        static void StartScripts()
        {
            foreach (MonoBehaviour script in Scripts())
                if (!script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject active in objects.ToArray())
                if (active.activeInHierarchy)
                    foreach (Component component in active.components)
                        if (component is MonoBehaviour script)
                            scripts.Add(script);
            return scripts;
        }
    }
}
