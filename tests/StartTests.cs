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
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        screen.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return screen.ToString();
    }
}
