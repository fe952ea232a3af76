/*
 * Drives the program from text commands. Start hooks the native-library resolver once, resets the
 * engine, registers the levels and loads a scene. Run splits each line, and Execute maps its first
 * word onto engine input, UI event handlers, frame steps or a printed dump. Find and Search locate
 * objects by a slash-separated path across the engine's root objects. Show and Format print an
 * object's children, components and public state by reflection. Run returns false only for quit,
 * which ends the read loop.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: builds the world, runs frames and turns typed commands into the player's input.
/// </summary>
public static class Host
{
    /// <summary>
    /// SetDllImportResolver throws if the assembly already has a resolver, so this flag keeps a
    /// second Start from setting it again.
    /// </summary>
    private static bool resolverSet;

    public static void Start(string scene)
    {
        if (!resolverSet)
        {
            resolverSet = true;
            // Imports named "__Internal" from the assembly that holds Vibrator load libvibrator.so
            // from the program's folder. Any other name returns IntPtr.Zero, which leaves it to
            // the default lookup.
            NativeLibrary.SetDllImportResolver(typeof(Vibrator).Assembly, (name, assembly, path) =>
                name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libvibrator.so")) : IntPtr.Zero);
        }
        Engine.Reset();
        Levels.Register();
        SceneManager.sceneLoaded += (s, mode) => Console.WriteLine("scene loaded: " + s.name);
        SceneManager.sceneUnloaded += s => Console.WriteLine("scene unloaded: " + s.name);
        SceneManager.LoadScene(scene);
    }

    public static bool Run(string line)
    {
        // Text after '#' is a comment, and the rest splits on spaces with empty pieces dropped.
        // For example "click  UI/btGet # go" gives ["click", "UI/btGet"].
        string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            // Blank and comment-only lines keep the loop going.
            return true;
        }
        GameObject target = null;
        // click, drag and show need an existing target. It is looked up here, so an unknown or
        // missing path prints a message instead of reaching Execute with null.
        if (w[0] is "click" or "drag" or "show" && (w.Length < 2 || (target = Find(w[1])) == null))
        {
            Console.WriteLine("no object named " + (w.Length > 1 ? w[1] : "(none)"));
            return true;
        }
        try
        {
            return Execute(w, target);
        }
        catch (Exception e)
        {
            // Any failure, such as a missing argument or a number that won't parse, is logged and
            // the session goes on.
            Debug.LogException(e);
            return true;
        }
    }

    private static bool Execute(string[] w, GameObject target)
    {
        // Arguments by command are: wait frames; axis name value; key KeyCode down-or-other; drag
        // path dx dy frames; gui x y. Numbers use the invariant culture, so decimals take a point.
        switch (w[0])
        {
            case "wait":
                Wait(int.Parse(w[1]));
                break;
            case "axis":
                Engine.SetAxis(w[1], Number(w[2]));
                break;
            case "key":
                // Any second word other than "down" releases the key.
                Engine.SetKey(Enum.Parse<KeyCode>(w[1]), w[2] == "down");
                break;
            case "click":
                // A new default PointerEventData goes to each click handler on the target object
                // itself; handlers on its parents get nothing.
                Array.ForEach(target.GetComponents<IPointerClickHandler>(), h => h.OnPointerClick(new PointerEventData()));
                break;
            case "drag":
                Drag(target, new Vector2(Number(w[2]), Number(w[3])), int.Parse(w[4]));
                break;
            case "gui":
                Engine.ClickGUI(Number(w[1]), Number(w[2]));
                break;
            case "pause":
                // Pause and resume are sent back to back, with no frame run between them.
                Engine.Broadcast("OnApplicationPause", true);
                Engine.Broadcast("OnApplicationPause", false);
                break;
            case "gizmos":
                Engine.Broadcast("OnDrawGizmos");
                break;
            case "show":
                Console.Write(Show(target));
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                break;
        }
        return true;
    }

    public static void Wait(int frames)
    {
        // A count of zero or less runs no frames.
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    private static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    private static void Drag(GameObject target, Vector2 delta, int frames)
    {
        // One event object is shared by begin, every drag step and end. Its position is zero at
        // OnBeginDrag and then equals delta, so UIJoystick records a zero start and reports delta
        // normalized on each frame. A frame count of zero sends only begin and end.
        PointerEventData data = new PointerEventData();
        Array.ForEach(target.GetComponents<IBeginDragHandler>(), h => h.OnBeginDrag(data));
        data.position = delta;
        for (int i = 0; i < frames; i++)
        {
            Array.ForEach(target.GetComponents<IDragHandler>(), h => h.OnDrag(data));
            Engine.Frame();
        }
        Array.ForEach(target.GetComponents<IEndDragHandler>(), h => h.OnEndDrag(data));
    }

    public static GameObject Find(string path)
    {
        // A path such as "UI/UIProcess/txtTitle" names a chain of children. The first name may
        // match at any depth, roots are tried in the order the engine gives them, and the first
        // match wins.
        string[] names = path.Split('/');
        foreach (GameObject root in Engine.RootObjects())
        {
            GameObject found = Search(root.transform, names);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static GameObject Search(Transform t, string[] names)
    {
        // When t matches the first name, the rest of the path is followed from t, taking the first
        // child with each name. A dead end does not go back to try later siblings with the same
        // name.
        Transform found = t.name == names[0] ? t : null;
        for (int i = 1; i < names.Length && found != null; i++)
        {
            Transform next = null;
            for (int c = 0; c < found.childCount && next == null; c++)
            {
                next = found.GetChild(c).name == names[i] ? found.GetChild(c) : null;
            }
            found = next;
        }
        // If the chain failed from t, t's children are searched depth first for another starting
        // point.
        for (int c = 0; c < t.childCount && found == null; c++)
        {
            found = Search(t.GetChild(c), names)?.transform;
        }
        return found?.gameObject;
    }

    public static string Show(GameObject go)
    {
        Transform t = go.transform;
        // The header line is followed by one line per child, marked when inactive, and then by
        // each component with its members indented below it.
        string text = $"{go.name}: active {go.activeSelf}, position {t.position}, local {t.localPosition}, scale {t.localScale}\n";
        for (int i = 0; i < t.childCount; i++)
        {
            text += "  child " + t.GetChild(i).name + (t.GetChild(i).gameObject.activeSelf ? "" : " (inactive)") + "\n";
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            text += "  " + c.GetType().Name + "\n";
            // The walk goes up from the component's own type and stops at Component or Transform,
            // so members declared on those types or above them are left out.
            for (Type type = c.GetType(); type != typeof(Component) && type != typeof(Transform); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    text += $"    {f.Name} = {Format(f.GetValue(c), 0)}\n";
                }
                foreach (PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // Properties print only for types from the assembly that defines Component, so
                    // properties declared by game classes are skipped while their fields still
                    // print. Indexers and write-only properties are skipped too.
                    if (p.CanRead && p.GetIndexParameters().Length == 0 && type.Assembly == typeof(Component).Assembly)
                    {
                        text += $"    {p.Name} = {Format(p.GetValue(c), 0)}\n";
                    }
                }
            }
        }
        return text;
    }

    private static string Format(object value, int depth)
    {
        switch (value)
        {
            case null:
                return "null";
            case UnityEngine.Object o:
                return o == null ? "null" : o.name;
            case string s:
                return "\"" + s + "\"";
            // Strings and dictionaries are matched before IEnumerable because they are enumerable
            // too. Without that order, a string would print as its characters and a dictionary as
            // raw entries.
            case IDictionary d:
                string pairs = "";
                foreach (DictionaryEntry e in d)
                {
                    pairs += (pairs == "" ? "" : ", ") + e.Key + ": " + Format(e.Value, depth + 1);
                }
                return "{" + pairs + "}";
            case IEnumerable list:
                string items = "";
                foreach (object item in list)
                {
                    items += (items == "" ? "" : ", ") + Format(item, depth + 1);
                }
                return "[" + items + "]";
        }
        Type type = value.GetType();
        // Other serializable classes print their public fields, nested at most three levels deep;
        // for example a list of ItemAtr prints as [{score = 5}]. Structs, delegates, deeper levels
        // and everything else fall back to ToString.
        if (type.IsClass && type.IsSerializable && depth < 3 && !typeof(Delegate).IsAssignableFrom(type))
        {
            string fields = "";
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                fields += (fields == "" ? "" : ", ") + f.Name + " = " + Format(f.GetValue(value), depth + 1);
            }
            return "{" + fields + "}";
        }
        return value.ToString();
    }
}
