/*
 * Sets up the engine host and starts a scene. It then reads commands from standard input until the
 * input ends and hands each one to the matching Player action. Messages from bad commands are
 * printed, and reading goes on.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The engine's part: registers the scenes, starts one and plays the typed commands, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Reset();
        Host.SetPrefsFolder(Path.Combine(Path.GetTempPath(), "game-prefs"));
        Host.SetPlatform(RuntimePlatform.Android);
        Host.Echo = true;
        Scenes.Register();
        // With no argument, scene "0" is loaded directly. The frame after it runs once before the
        // first command is read.
        if (args.Length > 0) Scenes.StartWithKept(args[0]); else Host.LoadScene("0");
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps everything after the first space as one
            // argument, so a name with spaces arrives whole: "show Main Camera" gives command
            // "show" and argument "Main Camera".
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1] : "";
            try
            {
                switch (words[0])
                {
                    // With the invariant culture, "0.5" parses the same under any locale. Text
                    // such as "abc" throws FormatException, which the catch below prints.
                    case "wait": Player.Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                    case "tap": Player.Tap(arg); break;
                    case "hold": Player.Hold(arg); break;
                    case "press": Player.Press(arg); break;
                    case "drag": Player.Drag(arg); break;
                    case "release": Player.Release(); break;
                    case "key": Player.Key(arg); break;
                    case "show": Console.WriteLine(Player.Show(arg)); break;
                    default: Console.WriteLine("Unknown command " + words[0]); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                // Only argument and format errors are reported here, such as an inactive object or
                // an unknown key name. Any other exception leaves Main and ends the run.
                Console.WriteLine(e.Message);
            }
        }
    }
}
