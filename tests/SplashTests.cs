using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests
{
    [Fact]
    public void SplashAsksForTheMainMenuAfter235Seconds()
    {
        Host.Scenes["Splash"] = () => new GameObject("Splash").AddComponent<Splash>();
        Host.Scenes["Main Menu"] = () => { };
        SceneManager.LoadScene("Splash");
        Host.Frame();
        for (int i = 0; i < 138; i++) Host.Frame();
        Assert.Equal("Splash", Host.SceneName);
        for (int i = 0; i < 6; i++) Host.Frame();
        Assert.Equal("Main Menu", Host.SceneName);
    }
}
