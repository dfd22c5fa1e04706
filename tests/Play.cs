using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Drives the game as a player does: the example's scenes, its commands, what the game prints.
static class Play
{
    public static void Begin(string scene)
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Engine.Begin(scene);
    }

    // Runs the commands and returns what was printed meanwhile.
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static T Get<T>(string path)
    {
        return Program.Find(path).GetComponent<T>();
    }

    public static bool Shown(string path)
    {
        try
        {
            return Program.Find(path);
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    public static string[] Children(string path)
    {
        Transform t = Program.Find(path).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).ToArray();
    }
}
