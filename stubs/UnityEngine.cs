// Stand-in for the Unity engine: the members the game's scripts call, and Host, through which the
// player builds scenes and runs frames. What a player would see or hear off screen is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static List<GameObject> Scene = new();
        public static Action<string> BuildScene;
        public static KeyCode? key;
        public static bool quit;
        static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();

        public static void Say(string line) { Console.WriteLine(line); }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static IEnumerable<Component> Live() =>
            Scene.ToArray().SelectMany(g => g.components.ToArray()).Where(c => !c.dead && c.gameObject.activeInHierarchy);

        // One frame: Awake for what became active, Start once, Update, then the waiting coroutines.
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var c in Live().Where(c => !c.awoken))
            {
                c.awoken = true;
                // Awake runs here at the next Frame, while Unity calls it inside AddComponent or
                // when an active object is created.
                if (c is MonoBehaviour m) m.Call("Awake");
                else if (c is AudioSource a && a.playOnAwake) a.Play();
            }
            foreach (var m in Live().OfType<MonoBehaviour>().Where(m => !m.started)) { m.started = true; m.Call("Start"); }
            foreach (var m in Live().OfType<MonoBehaviour>()) m.Call("Update");
            foreach (var r in routines.ToArray().Where(r => r.owner.dead || Time.time >= r.at))
            {
                routines.Remove(r);
                if (!r.owner.dead) Step(r.owner, r.routine);
            }
            key = null;
        }
    }

    public class Object
    {
        internal bool dead;
        public virtual string name { get; set; }

        /// <summary>
        /// Gives an empty object named with (Clone); Unity copies the original with its components
        /// and children.
        /// </summary>
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

        /// <summary>
        /// Takes effect at once here; Unity destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.dead = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is not GameObject g || !Host.Scene.Remove(g)) return;
            foreach (var part in g.components) part.dead = true;
            foreach (var child in Host.Scene.Where(x => x.transform.parent == g.transform).ToArray()) Destroy(child);
        }

        /// <summary>
        /// Only a GameObject works here, since a component fails the cast; Unity also takes a
        /// component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
    }

    public class GameObject : Object
    {
        public List<Component> components = new();
        public Transform transform;
        public bool activeSelf = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    }

    public class Component : Object
    {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale;

        /// <summary>
        /// Adds parents' offsets only; Unity also applies their rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        /// <summary>
        /// Returns nothing here; Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.Step(this, routine); }
    }

    public record WaitForSeconds(float seconds);

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 one => new(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public class Material
    {
        Dictionary<string, float> floats = new();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class SpriteRenderer : Component
    {
        public Material material = new();
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake;
        public bool isPlaying;

        public void Play() { isPlaying = true; Host.Say("play " + clip.name); }
        public void Pause() { isPlaying = false; Host.Say("pause " + clip.name); }
        public void Stop() { isPlaying = false; Host.Say("stop " + clip.name); }
        public void PlayOneShot(AudioClip shot) { Host.Say("sound " + shot.name); }
    }

    public static class Application
    {
        public static string bundleIdentifier = "com.alnelin.game";

        /// <summary>
        /// Swaps the scene before returning; Unity completes a scene load later, not within the
        /// call.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Host.Say("scene " + name);
            foreach (var g in Host.Scene.ToArray()) if (!g.kept) Object.Destroy(g);
            Host.BuildScene(name);
        }

        public static void OpenURL(string url) { Host.Say("open " + url); }
        public static void Quit() { Host.quit = true; Host.Say("quit"); }
    }

    public enum KeyCode { Escape }

    public enum TextAnchor { LowerCenter }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.key == key;
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Resources
    {
        // A blank placeholder, outside the scene, named by the last part of its path.
        public static Object Load(string path)
        {
            // Returns an object for any path; Unity returns null when no asset is found.
            var placeholder = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            Host.Scene.Remove(placeholder);
            return placeholder;
        }
    }

    // Kept in a file in the working folder, so saved data outlives the program.
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> data = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new();

        public static int GetInt(string key, int defaultValue) => data.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) { data[key] = value.ToString(); }
        public static string GetString(string key, string defaultValue) => data.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) { data[key] = value; }
        public static void DeleteAll() { data.Clear(); }
        public static void Save() { File.WriteAllLines(file, data.Select(p => p.Key + "\t" + p.Value)); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { }

    public class Text : Component
    {
        public string text;
    }
}
