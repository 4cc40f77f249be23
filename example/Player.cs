// The start: plays the Unity player's part, building each scene as it loads, then running typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Reads commands until a command sets Host.quit or input ends; quit is checked before each
    /// read.
    /// </summary>
    public static void Main()
    {
        Open();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        // Writes any values that were set without their own save.
        PlayerPrefs.Save();
    }

    public static void Open()
    {
        // Makes "0.5" and "1.5,0,0" parse the same whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Set before LoadLevel, which calls it to fill the new scene.
        Host.BuildScene = Build;
        Application.LoadLevel("MainMenu");
        // Awakes and starts the menu before the first command.
        Host.Frame();
    }

    static T Add<T>(string name, Component parent = null) where T : Component, new()
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Runs inside LoadLevel once the old objects are destroyed; an unknown scene gets only tadmob.
    /// </summary>
    static void Build(string scene)
    {
        Add<tadmob>("tadmob");
        if (scene == "MainMenu")
        {
            Add<MainMenu>("MainMenu");
            Add<TW>("TW");
            var theme = Add<SoundTheme>("SoundTheme").gameObject.AddComponent<AudioSource>();
            theme.clip = new AudioClip("theme");
            // Starts on the first frame that awakes it.
            theme.playOnAwake = true;
        }
        else if (scene == "Level")
        {
            Add<TLevel>("TLevel");
            Add<LevelMain>("LevelMain");
            Add<TW>("TW");
            // Named Level1 to Level30, so "OnClick Level5" reaches the fifth.
            for (int i = 1; i <= 30; i++) Add<MadLevelIcon>("Level" + i).levelIndex = i;
        }
        else if (scene == "GamePlay")
        {
            Add<Gameplay>("Gameplay");
            var power = Add<PowerManager>("PowerManager");
            power.POWER_SPRITES = new[] { Add<SpriteRenderer>("power0", power), Add<SpriteRenderer>("power1", power) };
            Add<EffectManager>("EffectManager");
            var sound = Add<STSound>("STSound");
            sound.gameObject.AddComponent<AudioSource>();
            sound.list_pair = Enumerable.Range(0, 9).Select(i => new AudioClip("pair" + i)).ToArray();
            sound.effect_wrong = new AudioClip("wrong");
            var end = Add<EndGame>("EndGame");
            end.win = Add<Image>("win", end);
            end.lose = Add<Image>("lose", end);
            end.score = Add<Text>("score", end);
            end.best = Add<Text>("best", end);
            end.next_but = new GameObject("next");
            end.next_but.transform.parent = end.transform;
            // Its children are inactive too while it is hidden, so none are awoken or shown.
            end.gameObject.SetActive(false);
        }
    }

    public static void Run(string line)
    {
        // A blank line runs no command but still advances a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) { }
        else if (words[0] == "key") Host.key = Enum.Parse<KeyCode>(words[1]);
        else if (words[0] == "wait") for (float t = float.Parse(words[1]); t > 0; t -= 0.1f) Host.Frame(0.1f);
        else if (words[0] == "show") Show();
        else Call(words);
        // This 0.02 s frame is the one that sees a "key" press, as Frame then clears it; "wait
        // 0.25" first runs three 0.1 s frames.
        Host.Frame();
    }

    /// <summary>
    /// Inherited methods count; with overloads the pick follows GetMethods order.
    /// </summary>
    static MethodInfo Find(Type type, string name) => type.GetMethods().FirstOrDefault(m => m.Name == name);

    // A public method of a script in the open scene, else a public static method of a script.
    static void Call(string[] words)
    {
        // Creation order, inactive objects included: the earliest object with the method wins.
        var target = Host.Scene.SelectMany(g => g.components).FirstOrDefault(c => c is MonoBehaviour && Find(c.GetType(), words[0]) != null);
        var method = target != null ? Find(target.GetType(), words[0])
            : typeof(MainMenu).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)))
                .Select(t => Find(t, words[0])).FirstOrDefault(m => m != null && m.IsStatic);
        var parameters = method?.GetParameters();
        if (method == null) Console.WriteLine("no " + words[0] + " here");
        else method.Invoke(target, parameters.Select(p => Arg(p, words, parameters.Length)).ToArray());
    }

    static object Arg(ParameterInfo p, string[] words, int count)
    {
        int i = p.Position + 1;
        Type type = p.ParameterType;
        // A string last parameter takes the rest of the line: "OnClickOK a b" passes "a b", and a
        // bare "OnClickOK" passes an empty string.
        if (type == typeof(string) && i == count) return string.Join(" ", words.Skip(i));
        // Missing words take the declared default, so "Trytoaddfullads" and "Trytoaddfullads 20"
        // both work.
        if (i >= words.Length) return p.DefaultValue;
        if (type == typeof(Vector3))
        {
            // Written x,y,z without spaces.
            float[] xyz = words[i].Split(',').Select(float.Parse).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        // The first object of that name gives its component of the parameter's type; no such
        // object throws.
        if (type.IsSubclassOf(typeof(Component))) return Host.Scene.First(g => g.name == words[i]).GetComponent(type);
        return Convert.ChangeType(words[i], type);
    }

    /// <summary>
    /// Prints active objects in creation order, with any Text and any sprite fill to three places.
    /// </summary>
    static void Show()
    {
        foreach (var g in Host.Scene.Where(g => g.activeInHierarchy))
            Console.WriteLine(g.name + string.Concat(g.components.Select(c => c switch
            {
                Text t => "  " + t.text,
                SpriteRenderer s => "  fill " + Math.Round(s.material.GetFloat("_Fill"), 3),
                _ => ""
            })));
    }
}
