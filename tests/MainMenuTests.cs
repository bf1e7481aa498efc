/*
 * Exercises the main menu on a first launch: play buttons, banner and ad, the rate and exit
 * dialogs, help, the developer page link and the remove-ads purchase. Checks read the text Run
 * returns, which holds only what the given commands printed, and whether named objects are found.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MainMenuTests : StartTests
{
    [Theory]
    [InlineData("PlayBtn")]
    [InlineData("GoForHunt")]
    public void PlayLoadsLevelSelectionAfterPointThreeSeconds(string button)
    {
        // 0.28 seconds falls just short of the 0.3-second delay and 0.32 just past it, pinning the
        // load between them.
        Run("click " + button, "wait 0.28");
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.04");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuShowsBannerAndAdOnlyWhileAdsAreOn()
    {
        // Carriage returns are stripped so the two lines match under either newline convention.
        Assert.Contains("banner shown\nad 0 shown", Run().Replace("\r", ""));

        PlayerPrefsX.SetBool("sms_unlock_remove_ads", true);
        // Restarting with a fresh ConsoliAds instance lets startup see the stored flag.
        ConsoliAds.Instance = new ConsoliAds();
        Program.Start();
        string entry = Run();
        Assert.DoesNotContain("banner", entry);
        Assert.DoesNotContain("ad 0", entry);
    }

    [Fact]
    public void RateDialogRatesMailsOrCloses()
    {
        string yes = Run("click RateUs", "click RateUsYes");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplegames.monster.truck.racing", yes);
        Assert.True(PlayerPrefs.HasKey("RatingDate"));
        Assert.False(Shown("RateUsDialouge"));

        // Clearing prefs removes RatingDate, so the No path can be shown not to set it.
        PlayerPrefs.DeleteAll();
        string no = Run("click RateUs", "click RateUsNo");
        Assert.Contains("open mailto:" + ConsoliAds.Instance.supportEmail + "?subject=Feeback&body=", no);
        Assert.False(PlayerPrefs.HasKey("RatingDate"));

        string later = Run("click RateUs", "click RateUsLater");
        Assert.DoesNotContain("open", later);
        Assert.False(Shown("RateUsDialouge"));
    }

    [Fact]
    public void MoreFunOpensDeveloperPage()
    {
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", Run("click MoreFun"));
        Assert.True(PlayerPrefs.HasKey("RatingDate"));
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Run("key Escape");
        Assert.True(Shown("ExitDialouge"));
        Run("click ExitNo");
        Assert.False(Shown("ExitDialouge"));
        Assert.Contains("quit", Run("key Escape", "click ExitYes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void HelpHidesBannerUntilClosed()
    {
        Assert.Contains("banner hidden", Run("click Help"));
        Assert.Contains("banner shown", Run("click CrossHelp"));
        Assert.False(Shown("HelpDialouge"));
    }

    [Fact]
    public void OnlyAPaidRemoveAdsPurchaseTurnsTheAdsOff()
    {
        // While the store answers unpaid, clicking Remove_Ads must leave the ads on.
        Assert.DoesNotContain("banner hidden", Run("click Remove_Ads", "wait 0.02"));
        Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads", false));

        StoreInventory.answerPaid = true;
        Run("click Remove_Ads");
        Assert.True(PlayerPrefsX.GetBool("sms_unlock_remove_ads", false));
        Assert.Contains("banner hidden", Run("wait 0.02"));
        // Drive plays level 1 with three unlocks; pausing it must then show no ad 2.
        Drive(1, 3);
        Assert.DoesNotContain("ad 2", Run("click BtnPause", "wait 0.3"));
        Assert.True(Shown("PauseMenu"));
    }
}
