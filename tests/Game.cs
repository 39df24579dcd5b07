using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes as the player does, each test from a clean slate: no preferences, full
/// time scale and the scene to begin with loaded. What prints is kept in Log.
/// </summary>
static class Game
{
    static StringWriter log;
    public static string Log => log.ToString();
    public static string Scene => Host.SceneName;

    public static void Start(string scene, params (string key, object value)[] prefs)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
            if (value is int number) PlayerPrefs.SetInt(key, number);
            else PlayerPrefs.SetString(key, (string)value);
        Time.timeScale = 1;
        Console.SetOut(log = new StringWriter());
        Load(scene);
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
