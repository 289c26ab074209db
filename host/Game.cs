// The start: the project settings that Unity would keep (layer names, the build settings' scene
// list), then the Play scene, and the commands read from standard input, one a line:
//   frames N                    run N frames (1/60 s each)
//   send NAME MESSAGE [VALUE]   SendMessage to the active object NAME: a button press or an animation event
//   hit NAME LAYER              a trigger contact on NAME from a collider on LAYER
//   show [NAME]                 the scene, its time scale and what each active object (or NAME) shows
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>Sets the project settings and the screen size, loads Play and runs its first frame.</summary>
    public static void Boot(int width = 1136, int height = 640)
    {
        Screen.width = width;
        Screen.height = height;
        var layers = new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            "player", "weapon", "attackline1", "attackline2", "lance", "boss", "enemy_zombiA", "enemy_dogA" };
        layers.CopyTo(Engine.layers, 0);
        Engine.scenes.Clear();
        Engine.scenes.Add(("Play", Scenes.Play));
        Engine.scenes.Add(("Dresser", Scenes.Dresser));
        Engine.scenes.Add(("Gacha", Scenes.Gacha));
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject target;
        if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int n))
        {
            for (int i = 0; i < n; i++) Engine.Frame();
        }
        else if ((words.Length == 3 || words.Length == 4) && words[0] == "send")
        {
            if ((target = Active(words[1])) != null) target.SendMessage(words[2], words.Length == 4 ? Value(words[3]) : null);
        }
        else if (words.Length == 3 && words[0] == "hit")
        {
            int layer = Array.IndexOf(Engine.layers, words[2]);
            if (layer < 0) Engine.Output("no layer " + words[2]);
            else if ((target = Active(words[1])) != null)
            {
                var other = new GameObject("hit") { layer = layer };
                target.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
                UnityEngine.Object.Destroy(other);
            }
        }
        else if (words.Length <= 2 && words.FirstOrDefault() == "show")
        {
            Show(words.Length == 2 ? words[1] : null);
        }
        else if (words.Length > 0)
        {
            Engine.Output("commands: frames N | send NAME MESSAGE [VALUE] | hit NAME LAYER | show [NAME]");
        }
    }

    static GameObject Active(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) Engine.Output("no active object " + name);
        return go;
    }

    static object Value(string word)
    {
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return word;
    }

    /// <summary>Prints each active object with what it shows; an animator's triggers are those set
    /// since the last show.</summary>
    static void Show(string name)
    {
        Engine.Output(string.Format(CultureInfo.InvariantCulture, "scene {0}, time scale {1}", SceneManager.GetActiveScene().name, Time.timeScale));
        foreach (var go in Engine.Live().Where(o => o.activeInHierarchy && (name == null || o.name == name)))
        {
            var parts = new List<string>();
            foreach (var c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t: parts.Add("text \"" + t.text + "\""); break;
                    case Slider s: parts.Add(string.Format(CultureInfo.InvariantCulture, "slider {0:0.###}", s.value)); break;
                    case Toggle t: parts.Add("toggle " + (t.isOn ? "on" : "off") + (t.interactable ? "" : " (locked)")); break;
                    case Image i: parts.Add("image " + (i.sprite?.name ?? "none") + " " + i.color); break;
                    case SpriteRenderer r: parts.Add("sprite " + (r.sprite?.name ?? "none") + " " + r.color); break;
                    case Renderer r: parts.Add("offset " + r.sharedMaterial?.GetTextureOffset("_MainTex") + " sorting layer " + r.sortingLayerName); break;
                    case RectTransform t: parts.Add("size " + t.sizeDelta); break;
                    case Camera cam: parts.Add("viewport " + cam.rect); break;
                    case Rigidbody2D b: parts.Add("velocity " + b.velocity); break;
                    case ParticleSystem p: parts.Add(p.isPlaying ? "particles playing" : "particles stopped"); break;
                    case Animator a:
                        if (a.triggers.Count > 0) parts.Add("triggers " + string.Join(", ", a.triggers));
                        if (a.bools.Count > 0) parts.Add("bools " + string.Join(", ", a.bools.Select(kv => kv.Key + "=" + kv.Value)));
                        a.triggers.Clear();
                        break;
                }
            }
            Engine.Output(go.name + (parts.Count > 0 ? ": " + string.Join("; ", parts) : ""));
        }
    }

    /// <summary>An optional argument WIDTHxHEIGHT sets the screen size. At the end of input the
    /// game quits, and Unity writes PlayerPrefs to disk on quitting.</summary>
    static void Main(string[] args)
    {
        var size = args.Length > 0 ? args[0].Split('x').Select(int.Parse).ToArray() : new[] { 1136, 640 };
        Boot(size[0], size[1]);
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
        PlayerPrefs.Save();
    }
}
