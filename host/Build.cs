/*
 * Creates the GameObjects of the host's scenes and prefabs. Go makes a named object, optionally
 * under a parent. Ui adds a RectTransform and a chosen component and returns that component.
 * Toggle, Many and Children build named rows of objects on top of these. The static click clip is
 * handed to every button that Ui creates, so it has to be set before the first Button is built, as
 * the Main scene does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers with which the host builds the objects of its scenes and prefabs.
/// </summary>
public static class Build
{
    public static AudioClip click;

    public static GameObject Go(string name, Transform parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null)
        {
            // Passing false keeps the new object's local position, rotation and scale at their
            // defaults under the parent, instead of changing them to keep a world pose.
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static GameObject Go(string name, Transform parent, Vector3 position, params Type[] types)
    {
        GameObject go = Go(name, parent, types);
        go.transform.localPosition = position;
        return go;
    }

    public static T Ui<T>(string name, Transform parent, params Type[] more) where T : Component
    {
        List<Type> types = new List<Type> { typeof(RectTransform), typeof(T) };
        types.AddRange(more);
        // An object built with a Button also gets UIButtonAudio, and the next step gives it the
        // click clip current at this moment.
        if (types.Contains(typeof(Button)))
        {
            types.Add(typeof(UIButtonAudio));
        }
        GameObject go = Go(name, parent, types.ToArray());
        if (go.GetComponent<UIButtonAudio>() != null)
        {
            go.GetComponent<UIButtonAudio>().aClip = click;
        }
        return go.GetComponent<T>();
    }

    public static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static Text Label(string name, Transform parent) => Ui<Text>(name, parent);

    public static Toggle Toggle(string name, Transform parent, ToggleGroup group, bool lockable)
    {
        Toggle toggle = Ui<Toggle>(name, parent);
        toggle.group = group;
        if (lockable)
        {
            Go("unlocked", toggle.transform, typeof(RectTransform));
            Go("locked", toggle.transform, typeof(RectTransform));
        }
        return toggle;
    }

    public static List<T> Many<T>(string prefix, int count, Func<string, T> make)
    {
        List<T> all = new List<T>();
        for (int i = 0; i < count; i++)
        {
            // Names run prefix0, prefix1 and so on; a count of zero gives an empty list.
            all.Add(make(prefix + i));
        }
        return all;
    }

    public static void Children(Transform parent, string prefix, int count, params Type[] types)
    {
        Many(prefix, count, n => Go(n, parent, types));
    }
}
