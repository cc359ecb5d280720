// The engine's part: starts the game at Main_Menu and runs its frames on typed commands, one a line,
// until the input ends or `quit`. The engine stand-in prints what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }

    static void Main()
    {
        Scenes.Register();
        // LoadScene only marks the scene as pending; the engine builds it at the end of a frame.
        // That makes this first Frame call needed before any command can find the menu's objects.
        // Their Start runs on the next frame.
        SceneManager.LoadScene("Main_Menu");
        Engine.Frame();
        // Input ends at end of file, where ReadLine gives null, or at a line that reads quit once
        // its outer spaces are trimmed.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            // Only spaces separate words, and runs of spaces give no empty words, so "wait   1" is
            // two words. A tab stays inside a word.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // A CommandException is an error in the typed line itself: its message is printed and
            // the next line is read. Exceptions from the game's scripts are printed where they are
            // invoked.
            try { Run(words); }
            catch (CommandException e) { Console.WriteLine(e.Message); }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            // Every word after SCRIPT.METHOD is passed to the method as an argument, so their
            // count picks the overload.
            case "click": Click(Arg(words, 1), words.Skip(2).ToArray()); break;
            // Engine.Run rounds the seconds to whole 0.02 s frames, so "wait 1" runs 50 frames and
            // "wait 0.005" (0.25 frames) runs none.
            case "wait": Engine.Run(Number(Arg(words, 1))); break;
            // The bus is looked up among active objects on every command and must carry a
            // Collider, or the command fails before Touch.
            case "enter": Engine.Touch(Bus(), Collider(Arg(words, 1))); break;
            case "exit":
                // Unlike enter, exit also finds an inactive object, so a trigger that has been
                // switched off can still be left.
                if (!Engine.Untouch(Bus(), Find(Arg(words, 1), false).GetComponent<Collider>()))
                    Console.WriteLine("the bus is not touching " + words[1]);
                break;
            case "hit": Engine.Collide(Bus(), Collider(Arg(words, 1))); break;
            case "move":
                // Sets the world position directly, with no physics step between.
                Find(Arg(words, 1), false).transform.position = new Vector3(Number(Arg(words, 2)), Number(Arg(words, 3)), Number(Arg(words, 4)));
                break;
            case "show": Show(Find(Arg(words, 1), false)); break;
            default: throw new CommandException("unknown command: " + words[0] + " (click, wait, enter, exit, hit, move, show, quit)");
        }
    }

    static string Arg(string[] words, int index)
    {
        // words[0] is the command, so arguments start at index 1.
        if (index >= words.Length)
            throw new CommandException(words[0] + ": an argument is missing");
        return words[index];
    }

    static float Number(string word)
    {
        // The invariant culture makes "1.5" parse the same on any system locale, and
        // NumberStyles.Float also takes a sign and an exponent.
        if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
            throw new CommandException("not a number: " + word);
        return value;
    }

    static GameObject Find(string name, bool activeOnly)
    {
        // When names repeat, the first object in creation order wins.
        GameObject found = Engine.Objects.FirstOrDefault(go => go.name == name && (!activeOnly || go.activeInHierarchy));
        // ReferenceEquals compares the reference itself, bypassing any == overload on the engine's
        // object types.
        if (ReferenceEquals(found, null))
            throw new CommandException("no " + (activeOnly ? "active " : "") + "object named " + name);
        return found;
    }

    static Collider Collider(string name)
    {
        Collider collider = Find(name, true).GetComponent<Collider>();
        if (ReferenceEquals(collider, null))
            throw new CommandException(name + " has no collider");
        return collider;
    }

    static Collider Bus() { return Collider("Bus"); }

    /// <summary>Calls a public method of the active TYPE component, as a UI button does.</summary>
    static void Click(string target, string[] args)
    {
        string[] parts = target.Split('.');
        // The type is looked up by its full name in the assembly that holds LevelManage, so a
        // script in a namespace needs that namespace in its name. A target without exactly one
        // dot, as "Bus" or "A.B.C", gets no type.
        Type type = parts.Length == 2 ? typeof(LevelManage).Assembly.GetType(parts[0]) : null;
        if (type == null)
            throw new CommandException("click takes SCRIPT.METHOD, with a script of the game");
        // The first public method with that name and that argument count is taken; parameter types
        // play no part in the choice.
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        if (method == null)
            throw new CommandException(parts[0] + " has no public method " + parts[1] + " that takes " + args.Length + " argument(s)");
        object self = null;
        // An instance method runs on whatever FindObjectOfType returns for that script; a static
        // method gets null as its target.
        if (!method.IsStatic && ReferenceEquals(self = UnityEngine.Object.FindObjectOfType(type), null))
            throw new CommandException("no active " + parts[0]);
        ParameterInfo[] parameters = method.GetParameters();
        object[] values = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
            values[i] = Value(args[i], parameters[i].ParameterType);
        object result;
        // Invoke wraps an exception thrown by the game method; its inner exception is printed, and
        // the command ends without stopping the program.
        try { result = method.Invoke(self, values); }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            return;
        }
        // Only methods that return something print a line, after "=".
        if (method.ReturnType != typeof(void))
            Console.WriteLine("= " + Text(result));
    }

    static object Value(string word, Type type)
    {
        if (type == typeof(int))
        {
            // Whole numbers only: "3.0" is rejected here, though Number would take it for a float
            // parameter.
            if (!int.TryParse(word, out int value))
                throw new CommandException("not a whole number: " + word);
            return value;
        }
        if (type == typeof(float))
            return Number(word);
        if (type == typeof(string))
            return word;
        if (type == typeof(GameObject))
            return Find(word, false);
        // A component parameter is typed as the name of the object that holds it, for example
        // "Bus" for a Rigidbody. An object without one fails.
        if (typeof(Component).IsAssignableFrom(type))
            return Find(word, false).GetComponent(type) ?? throw new CommandException(word + " has no " + type.Name);
        throw new CommandException("a " + type.Name + " can't be typed");
    }

    /// <summary>Whether the object is active, then each component with its public numbers, bools,
    /// strings, vectors and colours.</summary>
    static void Show(GameObject go)
    {
        Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + ", tag " + go.tag);
        foreach (Component c in go.GetComponents<Component>())
        {
            List<string> values = new List<string>();
            // The walk goes up the class chain and stops before Component. With DeclaredOnly, each
            // level adds only its own members, so none is listed twice, and members of Component
            // and its bases are left out.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                foreach (FieldInfo f in t.GetFields(flags))
                    if (Shown(f.FieldType))
                        values.Add(f.Name + "=" + Text(f.GetValue(c)));
                foreach (PropertyInfo p in t.GetProperties(flags))
                    if (Shown(p.PropertyType) && p.GetIndexParameters().Length == 0)
                        values.Add(p.Name + "=" + Text(p.GetValue(c)));
            }
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
        }
    }

    static bool Shown(Type type)
    {
        // IsPrimitive covers int, float, bool, char and the other built-in numbers; enums are not
        // primitive and are not shown.
        return type.IsPrimitive || type == typeof(string) || type == typeof(Vector2) || type == typeof(Vector3)
            || type == typeof(Quaternion) || type == typeof(Color);
    }

    /// <summary>
    /// The invariant culture prints floats with a dot, matching what Number reads back.
    /// </summary>
    static string Text(object value) { return string.Format(CultureInfo.InvariantCulture, "{0}", value); }
}
