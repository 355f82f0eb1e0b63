// The start: registers both scene builders, opens scene 0 and reads one command per line from
// stdin until its end (see README for the commands).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Program
{
    public static void Main()
    {
        // Builders are registered before the first scene is loaded.
        Scenes.Register();
        Engine.LoadScene(0);
        // One frame runs right after loading, before any command is read.
        Engine.Frame(Scenes.FrameLength);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without echo.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Console.WriteLine(Command(line));
        }
    }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public static string Command(string line)
    {
        // The verb ends at the first space; e.g. "wait 1.5" gives verb wait and arg 1.5, and a
        // line with no space gives an empty arg.
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
        string result = "";
        switch (verb)
        {
            case "click":
                // A successful click prints an empty line; either way one frame then runs.
                result = Scenes.Click(arg) ? "" : "cannot click " + arg;
                Engine.Frame(Scenes.FrameLength);
                break;
            case "key":
                // Enum.Parse throws for a name that is not a KeyCode member.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                Engine.Frame(Scenes.FrameLength);
                break;
            case "wait":
                // Parsed with the invariant culture, so the decimal separator is "." whatever the
                // system locale.
                Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture), Scenes.FrameLength);
                break;
            case "show":
                // show and prefs only read state and run no frame.
                result = Scenes.Show(arg);
                break;
            case "prefs":
                result = string.Join("\n", Engine.Prefs().Select(p => p.Key + " = " + p.Value));
                break;
            default:
                result = "commands: click NAME, key Escape, wait SECONDS, show NAME, prefs";
                break;
        }
        return result;
    }
}
