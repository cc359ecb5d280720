// Stand-in for the Unity engine: time, preferences, scenes, logging, gizmos, yield instructions and
// the attributes that the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>0 freezes scaled time: no physics steps, invokes or WaitForSeconds.</summary>
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.clock; } }
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
        public static void LogError(object message) { Engine.Print("error: " + message); }
    }

    /// <summary>Draws nothing: there is no renderer.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame from the builder the host registered.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
