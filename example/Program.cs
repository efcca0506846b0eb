using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the game's scenes, loads the splash scene, and reads commands on standard
/// input that stand for the touch screen (see README).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.PrefsFolder = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs");
        Scenes.Register();
        Host.LoadFirstScene(Scenes.First);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                if (!Commands.Run(line)) break;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException)
            {
                Console.WriteLine("? " + e.Message);
            }
        }
        // Unity writes PlayerPrefs to disk when the application quits.
        PlayerPrefs.Save();
    }
}
