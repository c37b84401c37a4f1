/*
 * Drives the game from text commands. The static constructor registers each scene builder in
 * Engine.scenes by name, and Run splits a line on spaces and sends it to Engine, PlayerPrefs,
 * PlayFab or the helpers here. Frames paces engine frames in real time, Drag touches through an
 * input source across one frame, Call invokes public methods by reflection, and Show prints the
 * active object tree. Scene builders set device, which Drag uses when no source is named.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using PlayFab;
using PlayFab.ClientModels;
using TouchScript.Behaviors.Visualizer;
using TouchScript.InputSources;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the Unity player: the commands a person gives, and what the screen shows.
/// </summary>
public static class Host
{
    /// <summary>The device's own touch input in the current scene, set by its builder.</summary>
    public static InputSource device;

    static Host()
    {
        Engine.scenes["Root"] = Scenes.Root;
        Engine.scenes["Menu"] = () => { };
        Engine.scenes["Game"] = Scenes.Game;
        Engine.scenes["Colors"] = TouchScenes.Colors;
        Engine.scenes["Checkers"] = TouchScenes.Checkers;
        Engine.scenes["Cube"] = TouchScenes.Cube;
    }

    public static void Run(string line)
    {
        // Trimming '\r' keeps a Windows line ending off the last word. Split keeps empty words, so
        // the double space in 'drag 1  2 3 4' leaves an empty word that fails to parse.
        var words = line.Trim(' ', '\r').Split(' ');
        // Invariant culture makes '0.5' parse the same under any locale; a missing word throws
        // IndexOutOfRangeException, which the catch below reports.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "frames": Frames((int)Number(1)); break;
                case "drag": Drag(new Vector2(Number(1), Number(2)), new Vector2(Number(3), Number(4)), words.Length > 5 ? words[5] : null); break;
                case "key": Engine.ReleaseKey(Enum.Parse<KeyCode>(words[1])); break;
                case "call": Call(words[1], words[2], words.Length > 3 ? words[3] : null); break;
                case "background": Engine.Background(); break;
                // Rejoining with single spaces gives back the value exactly, because Split left
                // one empty word per extra space: 'pref name a  b' stores 'a  b', and with no
                // value the key gets an empty string.
                case "pref": PlayerPrefs.SetString(words[1], string.Join(" ", words.Skip(2))); break;
                case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1]); break;
                case "login":
                    PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = words[1] },
                        result => Console.WriteLine("Signed in as " + result.PlayFabId), error => Console.WriteLine(error.ErrorMessage));
                    break;
                case "load": Engine.LoadScene(words[1]); break;
                case "show": Console.Write(Show()); break;
                default: Console.WriteLine("Unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("Cannot run '" + line + "': " + e.Message);
        }
    }

    /// <summary>Runs frames about 16 ms apart in real time, since the game times itself by the clock.</summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            var clock = Stopwatch.StartNew();
            Engine.Frame();
            // Sleeps for the rest of the 16 ms, so a 5 ms frame sleeps 11. Math.Max matters: a 17
            // ms frame would give -1, which Thread.Sleep takes as wait forever.
            Thread.Sleep(Math.Max(0, 16 - (int)clock.ElapsedMilliseconds));
        }
    }

    /// <summary>Touches at one point, moves to another, holds one frame and lets go.</summary>
    static void Drag(Vector2 from, Vector2 to, string source)
    {
        // GameObject.Find sees only active objects, so an inactive or missing name gives the error
        // below.
        var input = source == null ? device : GameObject.Find(source)?.GetComponent<InputSource>();
        if (input == null)
        {
            Console.WriteLine("No input source " + source);
            return;
        }
        var touch = input.BeginTouch(from);
        input.MoveTouch(touch, to);
        Frames(1);
        input.EndTouch(touch);
    }

    /// <summary>Runs the public method on the named object's scripts, as a button does.</summary>
    static void Call(string objectName, string method, string argument)
    {
        var types = argument == null ? Type.EmptyTypes : new[] { typeof(string) };
        bool found = false;
        // A missing object gives an empty array and so the not-found message; every script with a
        // matching method runs, not just the first.
        foreach (var script in GameObject.Find(objectName)?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0])
        {
            var m = script.GetType().GetMethod(method, types);
            if (m == null)
                continue;
            found = true;
            try
            {
                m.Invoke(script, argument == null ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever the method threw, so the inner exception is logged and the
                // loop goes on to the next script.
                UnityEngine.Debug.LogException(e.InnerException);
            }
        }
        if (!found)
            Console.WriteLine("No active object " + objectName + " with " + method);
    }

    /// <summary>Each active object, indented under its parent, with what a player would see of it.</summary>
    public static string Show()
    {
        var text = new StringBuilder();
        foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
            Show(root, "", text);
        return text.ToString();
    }

    static void Show(Transform t, string indent, StringBuilder text)
    {
        // Skipping an inactive object also skips its whole subtree.
        if (!t.gameObject.activeSelf)
            return;
        var g = t.gameObject;
        text.Append(indent + g.name + " " + t.position);
        if (t.localScale != Vector3.one)
            text.Append(" scale " + t.localScale);
        // Checking where two axes land treats q and -q as the same rotation, and Unity's
        // approximate Vector3 equality hides tiny float error.
        if (t.rotation * Vector3.right != Vector3.right || t.rotation * Vector3.up != Vector3.up)
            text.Append(" rotation " + t.rotation);
        var label = g.GetComponent<Text>();
        if (label != null)
            text.Append(" text \"" + label.text.Replace("\n", "\\n") + "\" " + (Color32)label.color);
        var renderer = g.GetComponent<MeshRenderer>();
        if (renderer != null && renderer.sharedMaterial != null)
            text.Append(" colour " + (Color32)renderer.sharedMaterial.color);
        var line = g.GetComponent<LineRenderer>();
        if (line != null)
            text.Append(" line " + line.positionCount + ":" + string.Concat(Enumerable.Range(0, line.positionCount).Select(i => " " + line.GetPosition(i))));
        var proxy = g.GetComponent<TouchProxy>();
        if (proxy != null)
            text.Append(proxy.Shown ? " proxy shown" : " proxy hidden");
        text.AppendLine();
        foreach (Transform child in t)
            Show(child, indent + "  ", text);
    }
}
