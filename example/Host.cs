// The host's part of play: Unity's buttons and screen, as typed commands that Program reads and
// the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly Dictionary<string, (GameObject button, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>A scene's own button, named after its object or as given, which answers only while that object is active.</summary>
    public static void Button(GameObject button, Action click, string name = null) => buttons[name ?? button.name] = (button, click);

    /// <summary>
    /// Presses a button: a scene's own, else a public method of a script on an active object,
    /// called with arg where it takes one. False when nothing answers.
    /// </summary>
    public static bool Tap(string name, string arg = null)
    {
        if (buttons.TryGetValue(name, out var own))
        {
            if (!own.button || !own.button.activeInHierarchy) return false;
            own.click();
            return true;
        }
        foreach (var script in Active().SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            var parameters = method?.GetParameters();
            if (method == null || parameters.Length != (arg == null ? 0 : 1)) continue;
            var args = arg == null ? null : new[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
        return false;
    }

    /// <summary>Prints the open scene's active objects with what they show, then the saved PlayerPrefs.</summary>
    public static void Show()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name);
        foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Print(root, "  ");
        Console.WriteLine("PlayerPrefs " + string.Join(" ", PlayerPrefs.Saved.Select(p => p.Key + "=" + p.Value)));
    }

    static void Print(GameObject o, string indent)
    {
        if (!o.activeSelf) return;
        var shows = o.GetComponents<Component>().Select(Describe).Where(s => s != null);
        Console.WriteLine(indent + string.Join(" ", shows.Prepend(o.name)));
        foreach (Transform child in o.transform) Print(child.gameObject, indent + "  ");
    }

    static string Describe(Component c) => c switch
    {
        Text text => "\"" + text.text.Replace("\n", "\\n") + "\"",
        Image image when image.enabled => "[" + image.sprite?.name + "]",
        SpriteRenderer sprite => FormattableString.Invariant($"at ({sprite.transform.position.x:0.##}, {sprite.transform.position.y:0.##}) layer {sprite.sortingLayerName}") + (sprite.enabled ? "" : " hidden"),
        Animator animator => "{" + string.Join(", ", animator.parameters.Select(p => p.Key + "=" + p.Value)) + "}",
        _ => null,
    };

    static IEnumerable<GameObject> Active() =>
        SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Active);

    static IEnumerable<GameObject> Active(GameObject o) =>
        o.activeSelf ? o.transform.Cast<Transform>().SelectMany(c => Active(c.gameObject)).Prepend(o) : Enumerable.Empty<GameObject>();
}
