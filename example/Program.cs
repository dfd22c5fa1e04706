/*
 * Turns text into play. Main registers the scene builders, begins at the intro scene and runs a
 * first frame so that scene's scripts start. It then passes each input line to Command until input
 * ends or the game quits. Command acts on live objects, either through Find, which follows a name
 * path over the active objects of all loaded scenes, or through reflection in Call. It then runs
 * one more frame so the scripts' updates see the change, and Show and State print the active tree
 * with one short readout per component.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Starts the game at its intro scene and does the engine's part: reads a player's commands, one a
/// line, turns them into clicks, keys and calls, and runs one frame after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Begin(Scenes.Intro);
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Command(string line)
    {
        // At most three parts, the last keeping its spaces, so 'type Form/Name Big Tree' sets the
        // text to 'Big Tree'; an empty line falls through to the help text.
        string[] words = line.Trim().Split(' ', 3);
        string first = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Frames total round(S / step) counting the trailing one: 'wait 1' gives
                    // round(10), the loop runs i = 1..9 and the trailing frame is the tenth; 'wait
                    // 0.04' rounds to 0 and gets only that one frame.
                    for (int i = 1; i < Math.Round(Number(first) / Engine.step) && !Engine.quit; i++)
                        Engine.Frame();
                    break;
                case "key":
                    // The key is down in the frame run here and up in the trailing frame, so
                    // GetKeyDown and GetKeyUp each see it once.
                    Engine.Press(Enum.Parse<KeyCode>(first));
                    Engine.Frame();
                    break;
                case "call":
                    Call(first, rest);
                    break;
                case "click":
                    Button button = Find(first).GetComponent<Button>();
                    // Calls the listeners directly, but refuses a button that is not interactable.
                    if (button.interactable)
                        button.onClick.Invoke();
                    else
                        Console.WriteLine(first + " is not interactable");
                    break;
                case "tap":
                    foreach (IPointerClickHandler handler in Find(first).GetComponents<IPointerClickHandler>())
                        handler.OnPointerClick(new PointerEventData());
                    break;
                case "type":
                    Find(first).GetComponent<InputField>().text = rest;
                    break;
                case "slide":
                    Find(first).GetComponent<Slider>().value = Number(rest);
                    break;
                case "show":
                    foreach (GameObject g in first == "" ? Engine.Roots.ToList() : new List<GameObject> { Find(first) })
                        Show(g, "");
                    break;
                case "save":
                    Console.WriteLine(SaveGameManager.saveGame());
                    break;
                case "load":
                    SaveGameManager.loadGame(File.ReadAllText(first));
                    break;
                case "pref":
                    Console.WriteLine(first + " = " + Pref(first));
                    break;
                default:
                    Console.WriteLine("Commands: wait S, key K, call Type.Method [arg], click PATH, tap PATH, type PATH TEXT, slide PATH V, show [PATH], save, load FILE, pref KEY");
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps what the called method throws, so the inner exception carries the
            // useful message; a failing command never stops the loop.
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
        // Every command ends with one more frame, even those that ran frames of their own, unless
        // the game asked to quit.
        if (!Engine.quit)
            Engine.Frame();
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // The active object at a path of names joined by '/', from a scene's root.
    public static GameObject Find(string path)
    {
        IEnumerable<GameObject> level = Engine.Roots;
        GameObject found = null;
        // Each name is sought only among the active children of the last match, or among the roots
        // at first. Of two active siblings with one name, only the first is reachable, and an
        // inactive object anywhere on the path makes the lookup fail.
        foreach (string name in path.Split('/'))
        {
            found = level.FirstOrDefault(g => g.activeSelf && g.name == name);
            if (!found)
                throw new ArgumentException("no active object at " + path);
            level = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject);
        }
        return found;
    }

    // A public method of the first active component of the type, as a button wired in the scene calls it.
    static void Call(string typeAndMethod, string arg)
    {
        // Split on every dot, so the type must be named without a namespace.
        string[] names = typeAndMethod.Split('.');
        Type type = typeof(ApplicationManager).Assembly.GetType(names[0]) ?? throw new ArgumentException("no type " + names[0]);
        // Searches active objects parents first, roots in load order, and also matches subclasses;
        // a disabled component on an active object still counts.
        Component target = Engine.Active().SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType)
            ?? throw new ArgumentException("no active " + names[0]);
        MethodInfo method = type.GetMethod(names[1]);
        // The one argument is converted to each parameter's type, so 'call T.M 0.5' hands a float
        // parameter 0.5f, and a method without parameters ignores it.
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(target, args);
    }

    static string Pref(string key)
    {
        // Stored values carry no type, so a value is tried as a string, then a float, then an int;
        // a stored empty string or 0f prints as 0.
        if (!PlayerPrefs.HasKey(key))
            return "(none)";
        if (PlayerPrefs.GetString(key) != "")
            return "\"" + PlayerPrefs.GetString(key) + "\"";
        return PlayerPrefs.GetFloat(key) != 0 ? PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString();
    }

    static void Show(GameObject g, string indent)
    {
        if (!g.activeSelf)
            return;
        Console.WriteLine(indent + g.name + string.Concat(g.GetComponents<Component>().Select(State).Where(s => s != "").Select(s => "  [" + s + "]")));
        for (int i = 0; i < g.transform.childCount; i++)
            Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }

    static string State(Component c)
    {
        string off = c is Behaviour b && !b.enabled ? " (disabled)" : "";
        switch (c)
        {
            case Transform t:
                // Either part appears only when non-zero, so a root at the origin with no turn
                // adds nothing and Show prints only its name.
                return (t.position.magnitude > 0 ? "at " + t.position : "") + (t.eulerAngles.magnitude > 0 ? " turned " + t.eulerAngles : "");
            case Text text:
                return "Text \"" + text.text + "\"" + off;
            case Image image:
                return "Image " + (image.sprite ? image.sprite.name + " " : "") + image.color + off;
            case Button button:
                return button.interactable ? "Button" : "Button (not interactable)";
            case Slider slider:
                return "Slider " + slider.value.ToString(CultureInfo.InvariantCulture) + " of " + slider.minValue + ".." + slider.maxValue;
            case InputField field:
                return "InputField \"" + field.text + "\"";
            case Camera camera:
                return "Camera " + (camera.enabled ? "on" : "off") + (camera.targetTexture && camera.targetTexture.material ? ", rendered " + camera.targetTexture.material : "");
            case Animator animator:
                return "Animator " + (animator.state ?? "idle") + (animator.triggers.Count > 0 ? ", triggers " + string.Join(",", animator.triggers) : "") + off;
            case Renderer renderer:
                return "Renderer " + renderer.material.color;
            case Light light:
                return "Light " + light.color + off;
            case Animation animation:
                return animation.isPlaying ? "Animation playing" : "Animation";
            case AudioSource audio:
                return "AudioSource" + (audio.lastPlayed ? ", played " + audio.lastPlayed.name : "");
            default:
                return c.GetType().Name + off;
        }
    }
}
