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
        typeof(Stats).GetField("date", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new Date(1, Season.Spring));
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

    /// <summary>Starts the game, then hands MiniGamesManager these steps the way the stove does; a name such as
    /// "Tomato,Orange" gives the step several ingredients.</summary>
    protected void PlaySteps(params (ActionType action, string name, int count)[] steps)
    {
        StartGame();
        var holder = new GameObject();
        holder.AddComponent<CurrentIngredientToCook>().SetCurrentIngredient(steps.Select(s => new CookingStep
        {
            action = s.action,
            cookingIng = s.name.Split(',').Select(n => new CookingIngredient { name = n, count = s.count, fileIndex = 2 }).ToList()
        }).ToList());
        UnityEngine.Object.DontDestroyOnLoad(holder);
        UnityEngine.SceneManagement.SceneManager.LoadScene("MiniGames");
        Host.RunFrames(2);
    }

    protected static int Count(string prefix) { return Host.Roots.Count(r => r.name.StartsWith(prefix)); }

    protected static bool Active(string name)
    {
        try { Find(name); return true; } catch (ArgumentException) { return false; }
    }

    protected static GameObject Find(string name) { return Commands.Find(name); }

    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    protected static bool Logged(string part) { return Host.Log.Any(l => l.Contains(part)); }
}
