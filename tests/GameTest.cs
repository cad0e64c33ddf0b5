using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example host does, from scene 0 on a fresh engine, with the saved values
/// given as key=value lines, and reads back what a player would see.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter output = new StringWriter();

    protected void Start(params string[] saved)
    {
        File.WriteAllLines(prefs, saved);
        Restart();
    }

    protected void Restart()
    {
        GameManager.instant = null;
        AudioManager.instance = null;
        Console.SetOut(output);
        Host.Start(prefs);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Do(command);
        }
    }

    protected static GameManager Saved => GameManager.instant;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static GameObject Shown(string name) => GameObject.Find(name);
    protected static string Text(string name) => Shown(name).GetComponent<Text>().text;
    protected static int Calls(string method) => AndroidJavaObject.calls.Count(c => c == method);
    protected int Sounds(string name) => output.ToString().Split('\n').Count(l => l.Trim() == "sound: " + name);

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
