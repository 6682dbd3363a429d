// Stand-in for the Unity engine's API, not the engine itself: the settings, input, audio, animation,
// saved preferences, UI, scene and event-system members that the game's scripts call, each keeping
// only the state the scripts and the host read back.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public struct Touch
    {
        public int fingerId;
        /// <summary>
        /// Whether the finger is over a UI element, as the engine's UI raycast would find; set by the host.
        /// </summary>
        public bool overUI;
    }

    public static class Input
    {
        /// <summary>
        /// The fingers that the host puts down.
        /// </summary>
        public static List<Touch> touches = new List<Touch>();

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>
    /// Plays no animation: keeps its speed and the triggers set since it was last rebound.
    /// </summary>
    public class Animator : Component
    {
        public float speed = 1f;
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void Rebind()
        {
            triggers.Clear();
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays no sound: keeps its volume, its clip and whether it plays or is paused.
    /// </summary>
    public class AudioSource : Component
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying, paused;

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }
    }

    /// <summary>
    /// The platform's social services: the leaderboard opens on standard output.
    /// </summary>
    public static class Social
    {
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboard: opened");
        }
    }

    /// <summary>
    /// Saved ints, kept for the run; Save writes them to a file that the next start reads.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values = Read();

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> read = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    read[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
            return read;
        }

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type[] types;

        public RequireComponent(params Type[] types)
        {
            this.types = types;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class VerticalLayoutGroup : Component
    {
    }

    public class ContentSizeFitter : Component
    {
    }

    public class ToggleGroup : Component
    {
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
        /// <summary>
        /// The builders of the scenes in the build, by build index; the host registers them.
        /// </summary>
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int active;

        /// <summary>
        /// Replaces the loaded scene's objects with those that the scene's builder makes.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Action build = scenes[sceneBuildIndex];
            active = sceneBuildIndex;
            Engine.Load(build);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Awake()
        {
            current = this;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return Input.touches.Exists(touch => touch.fingerId == pointerId && touch.overUI);
        }
    }
}
