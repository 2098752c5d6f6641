// Starts the game, the part Unity plays: opens HomeScene, or the scene named as the first argument,
// and plays it from commands on standard input, one a line, each followed by one frame.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
PlayerLoop.Open(args.Length > 0 ? args[0] : "HomeScene");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        if (words[0] == "tap" && words.Length is 2 or 3)
        {
            if (!Host.Tap(words[1], words.Length == 3 ? words[2] : null)) Console.WriteLine("nothing answers tap " + words[1]);
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            PlayerLoop.Run(seconds);
        else if (words[0] == "show" && words.Length == 1)
            Host.Show();
        else
            Console.WriteLine("unknown command: " + line);
        PlayerLoop.Frame();
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
