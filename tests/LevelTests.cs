/*
 * Plays the level scenes through Game: Play seeds the prefs a level reads, Run feeds drive, wait
 * and tap commands, and the asserts check named objects, prefs, UI texts and the current scene.
 * Timed outcomes are pinned by waits just before and just after the moment. Each Play or Start
 * begins from cleared prefs and a fresh log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Level and UnlockedLevel both get the level number, Vehicle picks which taxi shows, and 0.1
    /// seconds pass before the test's own commands.
    /// </summary>
    static void Play(int level, int vehicle = 1)
    {
        Start("Level" + level, ("Level", level), ("Vehicle", vehicle), ("UnlockedLevel", level));
        Run("wait 0.1");
    }

    [Fact]
    public void AFarePickedUpAndDroppedOffPaysAndLevel1CompletesThreeSecondsLater()
    {
        Play(1);
        Run("drive 0 30", "wait 1");
        Assert.True(Shown("Fare1 Drop Off") && Shown("Fare") && !Shown("Fare1 Pick Up"));
        Assert.False(Shown("Fare2") || Shown("Fare3"));
        Assert.True(Get<PassengerEnterAI>("Fare1 Walker1").isBusArrive);
        Run("wait 3");
        Assert.False(Shown("Fare1 Walker1") || Shown("Fare1 Walker2"));
        Run("drive 30 60", "wait 1");
        Assert.Equal(100, PlayerPrefs.GetInt("Earning"));
        Assert.Equal(" $ 100 ", Get<Text>("Earning").text);
        Assert.False(Shown("Fare1 Drop Off") || Shown("Fare"));
        Run("wait 1");
        var walker = GameObject.Find("Jordan");
        Assert.True(walker && walker.GetComponent<PassengerExitAI>() && !walker.GetComponent<PassengerEnterAI>());
        Run("wait 1.2");
        // Counted from the end of the second drive, the level is still running at 3.2 seconds (1
        // plus 1 plus 1.2) and Game Over has loaded by 3.7.
        Assert.True(Shown("Fare2") && Shown("Fare3") && !Shown("Fare1"));
        Assert.Equal("Level1", Scene);
        Run("wait 0.5");
        Assert.Equal("Game Over", Scene);
        Run("wait 0.1");
        Assert.True(Shown("Level Complete") && Shown("Next"));
        Assert.Equal(" 1 ", Get<Text>("Passengers").text);
    }

    [Fact]
    public void AFareUnreachedIn80SecondsIsMissedAndTheLastOneEndsInGameOver()
    {
        Play(4);
        // Left undelivered, the fare is not yet missed 80.4 seconds after the drive (1 plus 79.4)
        // and is missed by 80.7.
        Run("drive 0 30", "wait 1", "wait 79.4");
        Assert.False(Shown("Fare Missed"));
        Run("wait 0.3");
        var missed = GameObject.Find("Fare Missed");
        Assert.True(missed && !Shown("Fare") && !Shown("Fare1") && Shown("Fare2"));
        Run("wait 2");
        Assert.False(missed.activeSelf);
        Assert.Equal(2, missed.transform.localScale.x);
        Assert.Equal("Level4", Scene);
        Run("drive -30 30", "wait 81");
        Assert.Equal("Game Over", Scene);
        Run("wait 0.1");
        Assert.True(Shown("Game Over") && !Shown("Next"));
    }

    [Fact]
    public void TheLevelTimeRunningOutIsTimeUpOrLevelCompleteWithAFareDropped()
    {
        Play(1);
        // Undriven, Level1 still runs at 199.9 seconds (Play's 0.1 plus 199.8) and has ended by
        // 200.1, showing Time Up without Next.
        Run("wait 199.8");
        Assert.Equal("Level1", Scene);
        Run("wait 0.2", "wait 0.1");
        Assert.True(Shown("Time Up") && !Shown("Game Over") && !Shown("Next"));

        Play(4);
        Run("drive 0 30", "wait 1", "wait 80");
        Assert.True(Shown("Fare Missed"));
        // With a fare missed and none delivered, running out of time gives Time Up, and
        // UnlockedLevel stays at the 4 that Play seeded.
        Run("wait 121", "wait 0.1");
        Assert.True(Shown("Time Up") && !Shown("Level Complete") && !Shown("Next"));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));

        Play(4);
        // With a fare delivered, the same time-out gives Level Complete and Next.
        Run("drive 0 30", "wait 1", "drive 30 60", "wait 2");
        Assert.True(Shown("Jordan"));
        Run("wait 10");
        Assert.False(Shown("Jordan"));
        Run("wait 190");
        Assert.Equal("Game Over", Scene);
        Run("wait 0.1");
        Assert.True(Shown("Level Complete") && Shown("Next"));
    }

    [Fact]
    public void HittingAPedestrianFlashesHidesTheGroupAndEndsInGameOver()
    {
        Play(1);
        var group = GameObject.Find("Pedestrians");
        var damage = Get<RawImage>("Damage");
        Run("wait 2");
        Assert.True(damage.color.a < 0.01f);
        // A 0.0167-second wait after this drive is enough: the flash is at alpha 0.5, the whole
        // Pedestrians group is inactive and Game Over has loaded with no delay, saving GameOver as
        // the outcome.
        Run("drive 0 -20", "wait 0.0167");
        Assert.Equal(0.5f, damage.color.a);
        Assert.False(group.activeSelf);
        Assert.Equal(("Game Over", "GameOver"), (Scene, PlayerPrefs.GetString("GameOver")));
    }

    [Fact]
    public void PauseStopsTheTimersResumeRestartsThemRestartReloadsAndMenuLeavesWithTheChosenCar()
    {
        Play(1, vehicle: 2);
        Assert.True(Shown("Taxi2") && !Shown("Taxi1") && !Shown("Taxi3"));
        // Music 1 is the muted setting, as the main menu sound test shows, and the volume reads 0
        // after Resume.
        PlayerPrefs.SetInt("Music", 1);
        Run("drive 0 30", "wait 1", "tap Pause", "wait 5");
        var (level, fare) = (Get<Text>("Level Time").text, Get<Text>("Fare Time").text);
        Assert.True(Shown("Pause Menu"));
        Run("wait 5");
        Assert.Equal((level, fare), (Get<Text>("Level Time").text, Get<Text>("Fare Time").text));
        Run("tap Resume", "wait 1");
        Assert.NotEqual((level, fare), (Get<Text>("Level Time").text, Get<Text>("Fare Time").text));
        Assert.Equal(0, AudioListener.volume);
        // Held by reference, the manager tests false once destroyed, through Object's bool
        // conversion: it is alive 1.9 seconds after Restart and gone by 2.1.
        var manager = GameObject.Find("Game Manager");
        Run("tap Pause", "tap Restart");
        Assert.True(Shown("Loading(Clone)"));
        Run("wait 1.9");
        Assert.True(manager);
        Run("wait 0.2");
        Assert.False(manager);
        Assert.Equal("Level1", Scene);
        Run("wait 0.1", "tap Pause", "tap Menu");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void TheCamerasFollowTheCarAndTheDecorationsMove()
    {
        Play(1);
        Run("drive 10 50", "wait 4");
        Assert.Equal((10f, 44f), (GameObject.Find("Main Camera").transform.position.x, GameObject.Find("Main Camera").transform.position.z));
        // Precision 1 rounds both values to one decimal place; x and z above are compared exactly.
        Assert.Equal(2.5f, GameObject.Find("Main Camera").transform.position.y, 1);
        Assert.Equal((10f, 20f), (GameObject.Find("Arrow Camera").transform.position.x, GameObject.Find("Arrow Camera").transform.position.z));
        Assert.True(GameObject.Find("Arrow Camera").transform.position.y < -40);
        // At 90 degrees a second, 4.1 seconds (Play's 0.1 plus this wait) gives 369, or 9 after
        // the modulo; the expected angle counts no time for the drive.
        Assert.Equal(4.1 * 90 % 360, GameObject.Find("Fare1 Pick Up").transform.eulerAngles.y, 1);
        var pedestrian = Get<Animation>("Pedestrian");
        Assert.True(pedestrian.IsPlaying("Walk Animation") && pedestrian["Walk Animation"].speed == 3);

        Start("Main Menu");
        PlayerPrefs.SetFloat("Rotatespeed", 2);
        Run("wait 0.25");
        Assert.Equal(30, GameObject.Find("Steering Wheel").transform.eulerAngles.x, 1);
        Assert.Equal(1.5f, GameObject.Find("Play").transform.localScale.x, 1);
        Run("wait 0.25");
        Assert.Equal(2f, GameObject.Find("Play").transform.localScale.y, 1);
    }
}
