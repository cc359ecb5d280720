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

    /// <summary>Loads a fresh scene; what it prints after the frame that loads it is in the log.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Out = log = new StringWriter();
    }

    /// <summary>RCC City at level n, with no other preference set, after its first frame.</summary>
    public static void Level(int n)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("LevelNo", n);
        Load("RCC City");
        Engine.Frame();
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static GameObject Find(string name) { return Engine.Objects.First(go => go.name == name); }

    public static T Find<T>(string name) { return Find(name).GetComponent<T>(); }

    public static T Script<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    public static Collider Bus { get { return Find<Collider>("Bus"); } }

    public static void Enter(string trigger) { Engine.Touch(Bus, Find<Collider>(trigger)); }

    /// <summary>Runs frames while the bus is held at a stop and the level is not complete.</summary>
    public static void UntilReleased()
    {
        for (int i = 0; i < 3000 && Find<Rigidbody>("Bus").isKinematic && !Find("Level_Complete_Dialogbox").activeSelf; i++)
            Engine.Frame();
    }

    /// <summary>How many printed lines start with this text.</summary>
    public static int Printed(string line)
    {
        return Regex.Matches(log.ToString(), "^" + Regex.Escape(line), RegexOptions.Multiline).Count;
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
}
