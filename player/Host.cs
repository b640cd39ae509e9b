// The player's part of the Unity player: starts scene 0 and turns typed lines into clicks, keys, contacts and frames,
// then tells what the screen would show (every Text that changed, every Debug.Log line). No game rule lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hosts one game session and feeds it typed lines. `Start` resets the engine, opens the
/// PlayerPrefs file, registers the scenes, starts them and runs one frame. `Run` splits a line into
/// words and acts on the first word, or treats it as an object name for a method call, then runs
/// one frame. Both return `Flush`, which hands back the log lines gathered since the last call
/// together with each `Text` whose string changed. The static handlers reach the session through
/// `current`, so `Start` must come before any `Run`.
/// </summary>
public class Host
{
    /// <summary>
    /// Set by `Start`. Log messages raised while it is still null are dropped, because the handler
    /// uses `current?.`.
    /// </summary>
    static Host current;
    readonly List<string> output = new List<string>();
    /// <summary>
    /// The last string reported for each `Text`, with null kept as "". `Flush` compares against it
    /// so that only changes are printed.
    /// </summary>
    readonly Dictionary<Text, string> seen = new Dictionary<Text, string>();

    static Host()
    {
        // Hooked once, in the static constructor, so that only the instance in `current` collects
        // log lines, however many hosts are made.
        Application.logMessageReceived += (message, stackTrace, type) => current?.output.Add(message);
        Application.quitting += () => current.Quit = true;
    }

    /// <summary>True once the game quit (Application.Quit) or a `quit` line was read.</summary>
    public bool Quit { get; private set; }

    /// <summary>Starts the game on the given PlayerPrefs file, as the Unity player starts scene 0, and runs one frame.</summary>
    public List<string> Start(string prefsFile)
    {
        current = this;
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        Scenes.Register();
        Engine.Start();
        Engine.Frame();
        return Flush();
    }

    public GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(g => g.name == name);
    }

    /// <summary>Carries out one line, runs a frame, and returns what it printed.</summary>
    public List<string> Run(string line)
    {
        string[] words = Split(line);
        // A blank line just advances one frame.
        if (words.Length == 0)
        {
            Engine.Frame();
            return Flush();
        }
        switch (words[0])
        {
            case "quit":
                // Returns without running a frame.
                Quit = true;
                return Flush();
            case "wait":
                // Seconds become a whole number of frames, for example round(1.5 / FrameTime). A
                // missing or unparsable number gives 0, and then no frame runs at all. Unlike the
                // other commands, `wait` returns here without the extra frame at the end.
                int frames = (int)Math.Round(Number(words, 1) / Engine.FrameTime);
                for (int i = 0; i < frames && !Quit; i++)
                {
                    Engine.Frame();
                }
                return Flush();
            case "key":
                if (words.Length > 1 && Enum.TryParse(words[1], out KeyCode key))
                {
                    Engine.PressKey(key);
                }
                else
                {
                    output.Add("unknown key: " + line);
                }
                break;
            case "trigger":
            case "untrigger":
                // Needs three words. The second name is looked up only if the first object was
                // found, so a missing first object also ends in "unknown object".
                GameObject obj = words.Length > 2 ? Find(words[1]) : null, other = obj ? Find(words[2]) : null;
                if (other)
                {
                    Engine.Trigger(obj, other, words[0] == "trigger");
                }
                else
                {
                    output.Add("unknown object: " + line);
                }
                break;
            case "show":
                Show(words.Length > 1 ? Find(words[1]) : null, line);
                break;
            default:
                // Any other first word is an object name, as in `Name Component.Method args...`.
                Click(words, line);
                break;
        }
        Engine.Frame();
        return Flush();
    }

    static float Number(string[] words, int index)
    {
        // Uses the invariant culture so "0.5" parses the same on every system locale.
        return words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
    }

    static string[] Split(string line)
    {
        var words = new List<string>();
        // After splitting on quotes, the odd parts lie inside quotes and stay whole. For example,
        // `a "b c" d` gives the words a, "b c" and d.
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1)
            {
                words.Add(parts[i]);
            }
            else
            {
                words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
        }
        return words.ToArray();
    }

    void Click(string[] words, string line)
    {
        GameObject obj = Find(words[0]);
        // The target must be exactly `Component.Method`. The component is matched by its type's
        // short name, and the first such component on the object wins.
        string[] target = words.Length > 1 ? words[1].Split('.') : new string[0];
        Component component = obj && target.Length == 2 ? obj.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == target[0]) : null;
        if (component == null)
        {
            output.Add("unknown object or component: " + line);
            return;
        }
        string[] args = words.Skip(2).ToArray();
        // Every public method with this name and argument count is tried in turn. The first one
        // whose arguments all convert is invoked, and only that one.
        foreach (MethodInfo m in component.GetType().GetMethods().Where(m => m.Name == target[1] && m.GetParameters().Length == args.Length))
        {
            ParameterInfo[] parameters = m.GetParameters();
            var values = new object[args.Length];
            bool ok = true;
            for (int i = 0; i < args.Length && ok; i++)
            {
                ok = Convert(args[i], parameters[i].ParameterType, out values[i]);
            }
            if (ok)
            {
                try
                {
                    m.Invoke(component, values);
                }
                catch (TargetInvocationException e)
                {
                    // An exception thrown inside the called method is logged instead of
                    // propagated, so one failing call does not stop the loop.
                    Debug.LogException(e.InnerException);
                }
                return;
            }
        }
        output.Add("unknown method or arguments: " + line);
    }

    bool Convert(string arg, Type type, out object value)
    {
        value = null;
        // `GameObject` and component parameters are named by object. A component parameter
        // resolves to that object's component of the requested type, and conversion fails if
        // either is missing.
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            GameObject g = Find(arg);
            value = type == typeof(GameObject) ? g : g ? g.GetComponent(type) : null;
            return value != null;
        }
        if (type == typeof(string))
        {
            value = arg;
            return true;
        }
        if (type.IsEnum)
        {
            bool known = Enum.TryParse(type, arg, out value);
            return known;
        }
        // Other types go through `ChangeType` with the invariant culture. Any exception counts as
        // a failed conversion, so the next overload is tried.
        try
        {
            value = System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    void Show(GameObject obj, string line)
    {
        if (!obj)
        {
            output.Add("unknown object: " + line);
            return;
        }
        output.Add(obj.name + (obj.activeInHierarchy ? " (active)" : " (inactive)"));
        foreach (Component c in obj.GetComponents<Component>())
        {
            var values = new List<string>();
            // Walks from the concrete type up to `Component`, reading only the types defined in
            // the engine's assembly. Inserting at index 0 places base-class properties before
            // derived ones, and the fields from `Engine.Fields` follow them.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t.Assembly == typeof(Engine).Assembly)
                {
                    values.InsertRange(0, t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .Where(p => p.GetIndexParameters().Length == 0)
                        .Select(p => p.Name + "=" + Format(p.GetValue(c), 0)));
                }
            }
            values.AddRange(Engine.Fields(c.GetType()).Select(f => f.Name + "=" + Format(f.GetValue(c), 0)));
            output.Add("  " + c.GetType().Name + ": " + string.Join(" ", values));
        }
    }

    static string Format(object value, int depth)
    {
        switch (value)
        {
            case null:
                return "null";
            // Strings are matched before `IEnumerable`, so they are not printed character by
            // character.
            case string s:
                return s.Replace("\n", "\\n");
            case GameObject g:
                return g.name;
            case Component c:
                return c.gameObject.name;
            case IEnumerable list:
                return "[" + string.Join(", ", list.Cast<object>().Select(o => Format(o, depth + 1))) + "]";
        }
        Type type = value.GetType();
        // `[Serializable]` classes are expanded into `{field=value}`. From depth 3 on they fall
        // back to `ToString`, which keeps nested or self-referencing data finite.
        if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && depth < 3)
        {
            return "{" + string.Join(" ", Engine.Fields(type).Select(f => f.Name + "=" + Format(f.GetValue(value), depth + 1))) + "}";
        }
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    List<string> Flush()
    {
        List<Text> texts = Engine.Objects.SelectMany(g => g.GetComponents<Component>()).OfType<Text>().ToList();
        // Texts already tracked are checked together with the current ones. A new `Text` with an
        // empty string prints nothing, while one created with "Loading... 00%" prints that string
        // at once.
        foreach (Text t in seen.Keys.Union(texts).ToList())
        {
            string before = seen.TryGetValue(t, out string s) ? s : "";
            if ((t.text ?? "") != before)
            {
                output.Add(t.gameObject.name + ": " + (t.text ?? "").Replace("\n", "\\n"));
            }
            seen[t] = t.text ?? "";
        }
        // Texts that no longer sit on any live object are forgotten, so `seen` does not keep them.
        foreach (Text t in seen.Keys.Except(texts).ToList())
        {
            seen.Remove(t);
        }
        // Copies the lines before clearing, so the caller keeps this batch and the next call
        // starts empty.
        var lines = output.ToList();
        output.Clear();
        return lines;
    }
}
