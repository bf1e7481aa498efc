/*
 * Checks that a first launch seeds three unlocked levels with ads on.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : StartTests
{
    [Fact]
    public void FirstLaunchUnlocksThreeLevelsWithAdsOn()
    {
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocks"));
        Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads", true));

        // A restart must keep an existing unlock count.
        PlayerPrefs.SetInt("Unlocks", 5);
        Program.Start();
        Assert.Equal(5, PlayerPrefs.GetInt("Unlocks"));
    }
}
