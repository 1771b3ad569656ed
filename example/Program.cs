// The start: builds a level (intro when none is named), then reads commands from standard input
// (wait SECONDS, press X Y, move X Y, release, send OBJECT MESSAGE) and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public const float Frame = 0.02f;
    static readonly Dictionary<GameObject, string> seen = new Dictionary<GameObject, string>();
    static string level;
    static bool? cursor;

    public static void Main(string[] args)
    {
        Levels.Load(args.Length > 0 ? args[0] : "intro");
        Report();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
                continue;
            // A wait of S seconds runs round(S / Frame) frames in all: the loop runs one fewer,
            // and the frame after the command makes up the last, so wait 1 gives 49 here plus 1
            // below, 50 frames.
            if (word[0] == "wait")
                for (int i = (int)Math.Round(Number(word[1]) / Frame); i > 1; i--)
                    PlayerLoop.Frame(Frame);
            else if (word[0] == "press" || word[0] == "move")
                PlayerLoop.Mouse(Number(word[1]), Number(word[2]), true);
            else if (word[0] == "release")
                PlayerLoop.Mouse(Input.mousePosition.x, Input.mousePosition.y, false);
            else if (word[0] == "send")
            {
                // Starting due behaviours first means the named object gets the message only after
                // its Start.
                PlayerLoop.StartDue();
                // The first object with that name gets the message; if none has it, nothing is
                // sent.
                PlayerLoop.objects.FirstOrDefault(o => o.name == word[1])?.SendMessage(word[2]);
            }
            else
            {
                Console.WriteLine("unknown: " + line);
                // Skips the frame and the report, so bad input changes nothing.
                continue;
            }
            PlayerLoop.Frame(Frame);
            Report();
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same in any locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Prints the loaded level, each object whose state changed, and the cursor when it changed.</summary>
    static void Report()
    {
        if (level != Application.loadedLevelName)
        {
            level = Application.loadedLevelName;
            seen.Clear();
            Console.WriteLine("level " + level);
        }
        foreach (var o in PlayerLoop.objects)
        {
            // A missing Animator leaves a trailing space, which is trimmed only when printed.
            var state = $"{(o.activeSelf ? "shown" : "hidden")} at {o.transform.position} {o.GetComponent<Animator>()}";
            if (!seen.TryGetValue(o, out var old) || old != state)
                Console.WriteLine(o.name + ": " + state.TrimEnd());
            seen[o] = state;
        }
        if (cursor != Cursor.visible)
            Console.WriteLine("cursor " + (Cursor.visible ? "visible" : "hidden"));
        cursor = Cursor.visible;
    }
}
