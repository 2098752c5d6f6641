using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's player loop is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene builds, as the start command does, from empty PlayerPrefs.</summary>
public abstract class Play
{
    static Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "dressup-tests-playerprefs.txt"));
        Scenes.Register();
    }

    protected Play() => PlayerPrefs.DeleteAll();

    protected static DressupController Game => DressupController.instance;

    protected static int Saved(string key) => PlayerPrefs.GetInt(key, 0);

    protected static void Tap(string name, string arg = null) => Assert.True(Host.Tap(name, arg), "nothing answers tap " + name);

    protected static T Field<T>(object script, string name) => (T)script.GetType().GetField(name).GetValue(script);

    protected static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Counts the interstitials shown while the action runs.</summary>
    protected static int Interstitials(Action action)
    {
        int shown = 0;
        Action count = () => shown++;
        AndroidAdMob.Client.OnInterstitialOpened += count;
        try { action(); }
        finally { AndroidAdMob.Client.OnInterstitialOpened -= count; }
        return shown;
    }

    protected static void OpenSelection()
    {
        PlayerLoop.Open("GirlSelectionScene");
        Tap("girlsSelectionMenu");
        PlayerLoop.Frame();
    }

    /// <summary>Starts a round, from a fresh scene until the customer wears a dress (1) or separates (2) where asked.</summary>
    protected static void StartRound(int dressOrSingle = 0)
    {
        for (int tries = 0; tries < 50; tries++)
        {
            OpenSelection();
            Tap("NextToScene", "2");
            for (int frames = 0; frames < 200 && !Game.gamePlayScene.activeSelf; frames++) PlayerLoop.Frame();
            Assert.True(Game.gamePlayScene.activeSelf);
            if (dressOrSingle == 0 || Game.randomDressOrSingle == dressOrSingle) return;
        }
        Assert.Fail("no customer wore " + dressOrSingle);
    }

    /// <summary>Presses pickers until the named parts match the customer's; the eyes are made not to match unless named.</summary>
    protected static void Dress(params string[] parts)
    {
        foreach (var part in parts.Where(p => p != "clothes").Concat(parts.Contains("clothes")
                     ? Game.randomDressOrSingle == 1 ? new[] { "Dress" } : new[] { "Shirt", "Pants" }
                     : new string[0]))
            Pick(part, true);
        if (!parts.Contains("Eye")) Pick("Eye", false);
    }

    static void Pick(string part, bool match)
    {
        var picker = new[] { "Dresses", "Eyes" }.FirstOrDefault(p => p.StartsWith(part)) ?? part;
        var mine = Field<Image>(Game, part.ToLower() + "Image");
        var customer = Field<Image>(Game, "_Customer" + part + "Image");
        for (int presses = 0; presses < 5 && (mine.sprite.name == customer.sprite.name) != match; presses++) Tap("Select" + picker);
        Assert.Equal(match, mine.sprite.name == customer.sprite.name);
    }
}
