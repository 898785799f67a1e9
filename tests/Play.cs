using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game on the host as a player does, on a fresh save folder, and records what it logs.</summary>
public abstract class Play : IDisposable
{
    protected readonly List<string> log = new List<string>();
    protected readonly string data = Path.Combine(Path.GetTempPath(), "spacerace-tests", Guid.NewGuid().ToString("N"));

    protected Play()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Debug.Logged += log.Add;
        Engine.Reset(data);
        Scenes.Register();
    }

    public void Dispose()
    {
        Debug.Logged -= log.Add;
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Assert.Equal(0, Engine.ErrorCount);
    }

    protected void Start(string scene) => Program.Start(data, scene);
    protected void Press(string target, string argument = "") => Assert.True(Program.Act((target + " " + argument).Trim()));
    protected static void Run(float seconds) => Engine.Run(seconds);
    protected bool Logged(string text) => log.Exists(l => l.Contains(text));
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static void Prefs(string key, int value) => PlayerPrefs.SetInt(key, value);

    /// <summary>The menu of a returning English-speaking player who has done the tutorial.</summary>
    protected UImain Menu(int gold = 0)
    {
        Prefs("Firstdenglu", 1); Prefs("StartDenglu", 1); Prefs("GameTutorial", 1); Prefs("_gold", gold);
        PlayerPrefs.SetString("YUYANNAGE", "EN");
        Start("MainUI");
        Run(1.5f);
        return UImain.instece;
    }

    /// <summary>A career race of the given level, after the tutorial, on its scene, with the wager panel up.</summary>
    protected UICombat Race(int level = 10, int place = 2)
    {
        Prefs("GameTutorial", 1); Prefs("LevelNum", level); Prefs("guamlashu", place);
        if (!PlayerPrefs.HasKey("airshipNub")) Prefs("airshipNub", 0);
        PlayerPrefs.SetString("YUYANNAGE", "EN");
        var doc = new System.Xml.XmlDocument();
        doc.LoadXml(((TextAsset)Resources.Load("XML/Level-" + level)).text);
        Start(doc.SelectSingleNode("Level/LevelName").InnerText);
        Run(0.1f);
        return UICombat.instance;
    }

    /// <summary>Presses start and lets the countdown run out.</summary>
    protected UICombat Go(UICombat ui)
    {
        Press("UICombat.Startgame");
        Run(5.1f);
        return ui;
    }
}
