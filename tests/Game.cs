using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One engine runs the scenes, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes that the example builds, as its commands do.</summary>
static class Game
{
    static StringWriter log = new StringWriter();

    static Game() { Scenes.Register(); }

    /// <summary>Loads a fresh scene; what it prints from now on is in the log.</summary>
    public static void Load(string scene)
    {
        Engine.Out = log = new StringWriter();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static GameObject Find(string name) { return Engine.Objects.First(go => go.name == name); }

    public static T Find<T>(string name) { return Find(name).GetComponent<T>(); }

    public static Collider Bus { get { return Find<Collider>("Bus"); } }

    public static void Enter(string trigger) { Engine.Touch(Bus, Find<Collider>(trigger)); }

    /// <summary>How many printed lines start with this text.</summary>
    public static int Printed(string line)
    {
        return Regex.Matches(log.ToString(), "^" + Regex.Escape(line), RegexOptions.Multiline).Count;
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
}
