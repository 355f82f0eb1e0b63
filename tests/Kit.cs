// Test helpers: a fresh engine with both scenes, typed commands as in the example, and its output.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Kit
{
    public static StringWriter Log;

    /// <summary>Fresh start on scene 0 with the given saved prefs and a fixed random seed.</summary>
    public static void Start(params (string key, int value)[] prefs)
    {
        Engine.Reset();
        Log = new StringWriter();
        Engine.Output = Log;
        Random.InitState(7);
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame(Scenes.FrameLength);
    }

    public static string Run(params string[] commands)
    {
        return string.Join("\n", commands.Select(Program.Command));
    }

    /// <summary>Opens level n (1-based) from the level selection and presses the goal panel's play.</summary>
    public static void Level(int n, params (string key, int value)[] prefs)
    {
        Start(prefs.Concat(new[] { (GameConstants.LevelNumber + n, 1) }).ToArray());
        Run("click Play", "wait 1", "click Level" + n, "wait 1", "click GoalPlay", "wait 4");
    }

    public static GameObject Find(string name) { return Engine.Find(name); }
    public static T Get<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }
    public static string Sprite(string name) { return Get<Image>(name).sprite.name; }
    public static string Text(string name) { return Get<Text>(name).text; }
}
