/*
 * Checks the Game Over result scene: Results seeds the outcome and level with 200 earned and 50 in
 * total, then each test checks the totals, which result objects show, and where the buttons lead.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ResultsTests
{
    static void Results(string outcome, int level, int unlocked = 20) =>
        Start("Game Over", ("GameOver", outcome), ("Level", level), ("UnlockedLevel", unlocked), ("Earning", 200), ("TotalEarning", 50), ("Vehicle", 1));

    [Fact]
    public void LevelCompleteAddsTheEarningsOpensTheNextLevelOnceAndNextLoadsItAfter2Seconds()
    {
        Results("LevelComplete", 3, unlocked: 3);
        Run("wait 0.1");
        // 50 plus 200 gives 250, and completing level 3 with 3 unlocked opens level 4.
        Assert.Equal((250, 4), (PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("UnlockedLevel")));
        Assert.Equal(" $ 200", Get<Text>("Earning").text);
        Assert.True(Shown("Level Complete") && Shown("Next"));
        Run("tap Next", "wait 1.9");
        Assert.Equal("Game Over", Scene);
        Run("wait 0.2");
        Assert.Equal(("Level4", 4), (Scene, PlayerPrefs.GetInt("Level")));

        // Completing the lower level 2 leaves UnlockedLevel at 3.
        Results("LevelComplete", 2, unlocked: 3);
        Run("wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void TheLastLevelAndAGameOverShowNoNext()
    {
        Results("LevelComplete", 20);
        Run("wait 0.1");
        Assert.True(Shown("Level Complete") && !Shown("Next"));

        Results("GameOver", 5);
        Run("wait 0.1");
        Assert.True(Shown("Game Over") && !Shown("Next") && !Shown("Level Complete"));
        // A game over still adds the 200, giving 250.
        Assert.Equal(250, PlayerPrefs.GetInt("TotalEarning"));
    }

    [Fact]
    public void RestartReloadsTheLevelAndMenuLoadsTheMainMenu()
    {
        Results("GameOver", 5);
        Run("tap Restart");
        Assert.True(Shown("Loading"));
        // Restart loads Level5 after the loading screen, by 2.1 seconds; Menu below loads at once.
        Run("wait 2.1");
        Assert.Equal("Level5", Scene);

        Results("GameOver", 5);
        Run("tap Menu");
        Assert.Equal("Main Menu", Scene);
    }
}
