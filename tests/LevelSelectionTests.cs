/*
 * Drives the level-selection scene, reached by clicking PlayBtn and waiting 0.3 seconds, through
 * its rate dialog, level buttons and the Next button's loading sequence, checking shown objects,
 * button colors, printed opens and loaded scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : StartTests
{
    [Fact]
    public void RateUsControllerRatesMailsOrCloses()
    {
        Run("click PlayBtn", "wait 0.3");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplegames.monster.truck.parking", Run("click RateUs", "click RateUsYes"));
        Assert.False(Shown("RateUsDialouge"));
        Assert.Contains("open mailto:support@examplegames.example?subject=Feeback&body=", Run("click RateUs", "click RateUsNo"));
        // Run returns only what these clicks printed, so Later must print no open at all.
        Assert.DoesNotContain("open", Run("click RateUs", "click RateUsLater"));
        Assert.False(Shown("RateUsDialouge"));
    }

    [Fact]
    public void UnlockedLevelsAreSelectableAndLockedOnesRefused()
    {
        Run("click PlayBtn", "wait 0.3");
        LevelSelection selection = Object.FindObjectOfType<LevelSelection>();
        Assert.Equal(selection.normalColor, GameObject.Find("2").GetComponent<Image>().color);
        Assert.False(Shown("Lock2") || Shown("Lock3"));
        Assert.True(Shown("Lock4"));

        Run("click 3");
        Assert.Equal(selection.pressedColor, GameObject.Find("3").GetComponent<Image>().color);
        Assert.Equal(selection.normalColor, GameObject.Find("1").GetComponent<Image>().color);
        Assert.True(Shown("InfoImage3"));
        Assert.False(Shown("InfoImage1"));
        // A first launch seeds three unlocks, so level 4 stays locked and its click is refused.
        Assert.Contains("click 4 refused", Run("click 4"));

        Run("click Back", "wait 0.02");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void NextShowsLoadingBarsThenTheChosenLevelAfterSevenSeconds()
    {
        // Each change is pinned between two waits: Bar1 appears between 0.46 and 0.56 seconds
        // after Next, Bar4 between 1.20 and 1.30.
        Run("click PlayBtn", "wait 0.3", "click 3", "click Next", "wait 0.46");
        Assert.Equal(3, Game_Manager.Instance.currentLevel);
        Assert.True(Shown("loading"));
        Assert.False(Shown("Bar1"));
        Run("wait 0.1");
        Assert.True(Shown("Bar1"));
        Run("wait 0.64");
        Assert.False(Shown("Bar4"));
        Run("wait 0.1");
        Assert.True(Shown("Bar4"));
        // At 6.96 seconds scene 1 is still loaded; by 7.00 scene 2 is, showing the chosen level.
        Run("wait 5.66");
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 0.04");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Shown("Level3"));
    }
}
