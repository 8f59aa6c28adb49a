using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the console host does: the scenes that example/ builds, the player loop, typed lines.
/// </summary>
static class Game
{
    /// <summary>What sounds, music and ads wrote since the boot.</summary>
    public static StringWriter Output;
    /// <summary>The screen printed after the last line.</summary>
    public static string Screen;

    public static GameManager GM => SingletonMono<GameManager>.I;
    public static DataManager Data => SingletonMono<DataManager>.I;

    /// <summary>Boots a new world; with keepPrefs, on the prefs file of the boot before it.</summary>
    public static void Boot(bool keepPrefs = false)
    {
        if (!keepPrefs) PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Console.SetOut(Output = new StringWriter());
        Scenes.Build();
        Run();
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines.DefaultIfEmpty(""))
        {
            Host.Run(line);
            Engine.RunUntilIdle();
            var screen = new StringWriter();
            Host.Print(screen);
            Screen = screen.ToString();
        }
    }

    public static string Shown => string.Join(",", UnityEngine.Object.FindObjectsOfType<View>().Select(v => v.gameObject.name));

    public static int Count(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;
}
