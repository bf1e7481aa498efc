using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, on a first launch, and drives it with its commands.
/// </summary>
public abstract class StartTests
{
    StringWriter screen = new StringWriter();

    protected StartTests()
    {
        Console.SetOut(screen);
        PlayerPrefs.DeleteAll();
        ConsoliAds.Instance = new ConsoliAds();
        StoreInventory.answerPaid = false;
        Program.Start();
    }

    /// <summary>
    /// Runs the commands and returns what was printed since the last call.
    /// </summary>
    protected string Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        string printed = screen.ToString();
        screen.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>
    /// Restarts the game, sets the unlocked levels and plays the level from scene 1; returns as
    /// scene 2 loads.
    /// </summary>
    protected void Play(int level, int unlocks)
    {
        Program.Start();
        PlayerPrefs.SetInt("Unlocks", unlocks);
        Run("click PlayBtn", "wait 0.3", "click " + level, "click Next", "wait 7");
    }

    /// <summary>
    /// Plays the level and dismisses its info, so the countdown runs.
    /// </summary>
    protected void Drive(int level, int unlocks)
    {
        Play(level, unlocks);
        Run("wait 0.4", "click hideInfo");
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
