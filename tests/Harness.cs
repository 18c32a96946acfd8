// Runs each test on the example's own scenes, with a PlayerPrefs file of its own; the stand-in's
// state is static, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string prefsPath = Path.GetTempFileName();
    protected readonly List<string> seen = new List<string>();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
        PlayerPrefs.Reload();
    }

    /// <summary>Saves the given PlayerPrefs (int, float or string values), then starts the game at a scene.</summary>
    protected void Start(int scene, params (string key, object value)[] prefs)
    {
        foreach (var (key, value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
        PlayerPrefs.Save();
        Host.Output = seen.Add;
        Host.Start(scene);
    }

    protected void Play(params string[] commands)
    {
        foreach (string command in commands) Host.Do(command);
    }

    protected static T Get<T>(string objectName) where T : Component => Host.Find<T>(objectName);

    protected static void NoErrors() => Assert.Empty(Engine.errors);

    public void Dispose() => File.Delete(prefsPath);
}
