// Each test starts the game through the start (host/) from clean saved data, with a fixed random
// seed, and drives it with the start's commands as a player does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
        Engine.Output = Log.Add;
        Engine.Errors = 0;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
    }

    protected static void Boot(int width = 1136, int height = 640) => Game.Boot(width, height);

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Execute(command);
    }

    protected static GameObject Obj(string name) => Engine.Live().First(o => o.name == name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    protected static bool Shown(string name) => Obj(name).activeInHierarchy;

    protected static string Text(string name) => Get<Text>(name).text;

    protected static List<string> Triggers(string name) => Get<Animator>(name).triggers;

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>Sends the generator splattermode, which spawns at once, until an enemy of that kind is
    /// there, then runs a frame so that it starts.</summary>
    protected static GameObject Spawn(string kind, string generator = "enemygenerator")
    {
        for (int i = 0; i < 100 && GameObject.Find(kind + "(Clone)") == null; i++) Run("send " + generator + " splattermode");
        Run("frames 1");
        return GameObject.Find(kind + "(Clone)");
    }

    protected static void StartAndDie() => Run("send GameController GameStart", "hit player enemy_zombiA", "frames 1");
}
