using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a cleared world with the example's scenes.</summary>
public abstract class World : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());

    protected World()
    {
        Host.Reset();
        Host.Echo = false;
        Host.PrefsFolder = prefs;
        Stats.SetLanguages(Languages.French);
        Scenes.Register();
    }

    public void Dispose() { if (Directory.Exists(prefs)) Directory.Delete(prefs, true); }

    /// <summary>Plays from the splash scene until the Game scene is active.</summary>
    protected void StartGame()
    {
        Host.LoadFirstScene(Scenes.First);
        for (int i = 0; i < 600 && Host.ActiveSceneName != "Game"; i++) Host.RunFrame();
        Host.RunFrames(2);
        Assert.Equal("Game", Host.ActiveSceneName);
    }

    protected static GameObject Find(string name) { return Commands.Find(name); }

    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    protected static bool Logged(string part) { return Host.Log.Any(l => l.Contains(part)); }
}
