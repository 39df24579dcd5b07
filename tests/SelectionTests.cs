/*
 * Drives the Taxi Selection and Level Selection scenes: browsing three taxis, buying one from
 * TotalEarning, the free cash ad, and opening and loading levels by UnlockedLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SelectionTests
{
    /// <summary>
    /// The checked taxi must show both its object and its specs; any other taxi must lack at least
    /// one of the two.
    /// </summary>
    static void ShowsTaxi(int number)
    {
        for (int taxi = 1; taxi <= 3; taxi++)
            Assert.Equal(taxi == number, Shown("Taxi" + taxi) && Shown("Taxi" + taxi + " Specs"));
    }

    [Fact]
    public void TaxisBrowseWithWrapAroundTheArrowsSpecsAndCameraFollowingAndTheEarningShown()
    {
        Start("Taxi Selection", ("TotalEarning", 250));
        Run("wait 0.1");
        Assert.Equal(" $ 250", Get<Text>("Total Earning").text);
        Assert.True(!Shown("Left") && Shown("Right"));
        Run("tap Right");
        ShowsTaxi(2);
        Assert.True(Shown("Left") && Shown("Right"));
        Run("tap Right");
        ShowsTaxi(3);
        Assert.True(Shown("Left") && !Shown("Right"));
        Run("wait 2");
        Assert.Equal(40, Camera.main.transform.position.x, 0.5);
        // The arrows hide at the ends, so wrap-around is reached by calling CarChange directly:
        // right from 3 gives 1, left from 1 gives 3.
        var change = Camera.main.GetComponent<CarChange>();
        change.RightFun();
        ShowsTaxi(1);
        change.LeftFun();
        ShowsTaxi(3);
        Run("tap Left");
        ShowsTaxi(2);
    }

    [Fact]
    public void BuyingNeedsTheCashThenYesPaysAndOwnsAndNextTakesOnlyAnOwnedTaxi()
    {
        Start("Taxi Selection", ("TotalEarning", 400));
        Run("wait 0.1", "tap Right");
        // At 400 the taxi cannot be bought, and Next stays put for a taxi not owned.
        Assert.True(Shown("Buy") && !Shown("Owned"));
        Run("tap Buy");
        Assert.True(Shown("Insufficient Cash") && !Shown("Unlock Dialog"));
        Run("tap OK", "tap Next");
        Assert.False(Shown("Insufficient Cash"));
        Assert.Equal("Taxi Selection", Scene);
        // Raised mid-scene; the next Buy reads the new total without a reload.
        PlayerPrefs.SetInt("TotalEarning", 600);
        Run("tap Buy", "tap No");
        Assert.False(Shown("Unlock Dialog"));
        Run("tap Buy");
        Assert.True(Shown("Unlock Dialog"));
        Run("tap Yes");
        // The price is 500: 600 less 500 leaves 100.
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("Vehicle2")));
        Assert.True(Shown("Owned") && !Shown("Buy") && !Shown("Unlock Dialog"));
        Run("tap Next");
        Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
        Assert.Equal("Level Selection", Scene);
    }

    [Fact]
    public void FreeCashAsksForTheAdAndIsHiddenWhenPurchased()
    {
        Start("Taxi Selection", ("freeCash", 1));
        // Asking for the ad clears freeCash to 0 and sets FreeCashAdds to 1.
        Run("tap Free Cash");
        Assert.Contains("UnityAdsHelper: show ad", Log);
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("freeCash"), PlayerPrefs.GetInt("FreeCashAdds")));

        Start("Taxi Selection", ("Purchasing", 1));
        Run("wait 0.1");
        Assert.False(Shown("Free Cash"));
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevelsAndLoadsOnlyThose()
    {
        Start("Level Selection", ("Vehicle", 1));
        Run("wait 0.1");
        // With no UnlockedLevel saved the scene stores 1, so Level2 is locked and tapping it does
        // nothing until Unlock Level raises the value to 2.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.True(!Shown("Level1 Lock") && Shown("Level2 Lock"));
        Run("tap Level2");
        Assert.Equal("Level Selection", Scene);
        Run("tap Unlock Level");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.False(Shown("Level2 Lock"));
        Run("tap Level2");
        Assert.Equal("Level2", Scene);

        Start("Level Selection", ("UnlockedLevel", 12));
        // Twelve opened levels let Level12 load, and Level is saved as 12.
        Run("wait 0.1", "tap Level12");
        Assert.Equal(("Level12", 12), (Scene, PlayerPrefs.GetInt("Level")));

        Start("Level Selection");
        Run("tap Back");
        Assert.Equal("Taxi Selection", Scene);
    }
}
