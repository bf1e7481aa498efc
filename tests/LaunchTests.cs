using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchTests
{
    [Fact]
    public void FirstLaunchUnlocksThreeLevelsWithAdsOn()
    {
        PlayerPrefs.DeleteAll();
        Engine.scenes[0] = () => new GameObject("LockInApps").AddComponent<LockInApps>();
        Engine.LoadLevel(0);
        Engine.Frame(0.02f);
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocks"));
        Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads", true));

        PlayerPrefs.SetInt("Unlocks", 5);
        Engine.LoadLevel(0);
        Engine.Frame(0.02f);
        Assert.Equal(5, PlayerPrefs.GetInt("Unlocks"));
    }
}
