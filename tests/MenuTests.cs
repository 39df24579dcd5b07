/*
 * Checks the splash and main menu scenes: scene changes bracketed by waits, shown objects and
 * dialogs, prefs read back after a reload, and lines the scene code prints, which Game collects in
 * Log.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void SplashLogsItsScreenAndBringsTheMainMenuAfter235Seconds()
    {
        Start("Splash");
        // The change to Main Menu falls between 2.3 and 2.4 seconds.
        Run("wait 2.3");
        Assert.Equal("Splash", Scene);
        Assert.Contains("GoogleAnalytics: screen Splash", Log);
        Run("wait 0.1");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void PurchasingControllerDestroysAddsWhileUnpaidAndOutlivesTheSceneLoad()
    {
        Start("Splash");
        // Kept by reference, so the check after Main Menu loads is on this same object.
        var controller = GameObject.Find("Purchasing Controller");
        Run("wait 0.1");
        // Adds is gone within 0.1 seconds with Purchasing unset, and stays with Purchasing 1.
        Assert.False(Shown("Adds"));
        Run("wait 2.4");
        Assert.Equal("Main Menu", Scene);
        Assert.True(controller && controller.activeInHierarchy);

        Start("Splash", ("Purchasing", 1));
        Run("wait 0.1");
        Assert.True(Shown("Adds"));
    }

    [Fact]
    public void PlayShowsLoadingThenTheInterstitialAndTaxiSelectionAfter2SecondsOrAtOnceWhenPurchased()
    {
        Start("Main Menu");
        Run("tap Play");
        Assert.True(Shown("Loading"));
        Run("wait 1.9");
        Assert.Equal("Main Menu", Scene);
        Run("wait 0.2");
        Assert.Equal("Taxi Selection", Scene);
        Assert.Contains("AdmobAd: show interstitial", Log);

        // Start installs a fresh log, so DoesNotContain sees only this run.
        Start("Main Menu", ("Purchasing", 1));
        Run("tap Play");
        Assert.Equal("Taxi Selection", Scene);
        Assert.DoesNotContain("AdmobAd: show interstitial", Log);
    }

    [Fact]
    public void SoundIconsMuteAndUnmuteAndTheMenuStartsAsLeft()
    {
        Start("Main Menu");
        Run("tap Sound On");
        Assert.Equal((1, 0f), (PlayerPrefs.GetInt("Music"), AudioListener.volume));
        Assert.True(Shown("Sound Off") && !Shown("Sound On"));
        // Load, unlike Start, keeps the prefs, so the 0 read after reloading comes from the saved
        // Music 1.
        AudioListener.volume = 1;
        Load("Main Menu");
        Run("wait 0.1");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("Sound Off") && !Shown("Sound On"));
        Run("tap Sound Off");
        Assert.Equal((0, 1f), (PlayerPrefs.GetInt("Music"), AudioListener.volume));
        Assert.True(Shown("Sound On") && !Shown("Sound Off"));
    }

    [Fact]
    public void QualityTicksOneLevelAndIsReadBackOnTheNextLoad()
    {
        Start("Main Menu");
        Run("wait 0.1", "tap Quality");
        Assert.True(Shown("Quality Dialog") && Shown("Low Tick"));
        // Each button saves its quality level less 2 in Settings: Medium gives 3 and 1, High 4 and
        // 2, Low 2 and 0.
        foreach (var (button, level) in new[] { ("Medium", 3), ("High", 4), ("Low", 2) })
        {
            Run("tap " + button);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
            Assert.Equal(level - 2, PlayerPrefs.GetInt("Settings"));
            foreach (var tick in new[] { "Low", "Medium", "High" }) Assert.Equal(tick == button, Shown(tick + " Tick"));
        }
        Run("tap High", "tap Close");
        Assert.False(Shown("Quality Dialog"));
        // Zeroed first, so reading 4 after the reload shows it restored from Settings 2, plus 2.
        QualitySettings.SetQualityLevel(0);
        Load("Main Menu");
        Run("wait 0.1", "tap Quality");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.True(Shown("High Tick") && !Shown("Low Tick"));
    }

    [Fact]
    public void MoreAppsAndRateUsOpenTheirStoreAddresses()
    {
        Start("Main Menu");
        // Each button prints an OpenURL line with its store page address.
        Run("tap More Apps", "tap Rate Us");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=ExampleStudio&hl=en", Log);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.cityride", Log);
    }
}
