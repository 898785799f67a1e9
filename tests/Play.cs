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
        Assert.Equal(0, Engine.ErrorCount);
    }

    protected void Start(string scene) => Program.Start(data, scene);
    protected void Press(string target, string argument = "") => Assert.True(Program.Act((target + " " + argument).Trim()));
    protected static void Run(float seconds) => Engine.Run(seconds);
    protected bool Logged(string text) => log.Exists(l => l.Contains(text));
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
