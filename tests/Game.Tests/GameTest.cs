using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A clean scene for each test; with Boot(), the game as the start boots it, against the server
/// stand-in in-process on a free loopback port.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameServer.Server server;
    protected readonly List<string> log = new List<string>();

    protected GameTest()
    {
        PlayerLoop.Reset();
        Application.logMessageReceived += (text, stack, type) => { lock (log) log.Add(text); };
    }

    /// <summary>Boots against a server whose start state the setup may change first.</summary>
    protected void Boot(Action<JsonObject> setup = null)
    {
        server = new GameServer.Server();
        if (setup != null) setup(server.Player);
        server.Start(0);
        Launcher.Boot();
        GameCenter.loginMng.Quaue_Port = server.Port;
        // The worn equipment is the last of the login data.
        RunUntil(() => GameCenter.inventoryMng.EquipDictionary.Count > 0);
    }

    protected static void Frames(int count = 1, float deltaTime = 0.05f)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Step(deltaTime);
    }

    /// <summary>
    /// Runs short frames until the condition holds (the server's reply was handled), so that little
    /// game time passes however long the server takes.
    /// </summary>
    protected static void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 4000; i++)
        {
            PlayerLoop.Step(0.005f);
            if (condition()) return;
            Thread.Sleep(1);
        }
        throw new TimeoutException("condition not met");
    }

    /// <summary>Sends a request through the button and waits for the server's answer.</summary>
    protected void ClickAndWait(string name, Func<bool> condition)
    {
        Assert.True(PlayerLoop.Click(name), "no " + name);
        RunUntil(condition);
    }

    protected static string Text(string path)
    {
        return PlayerLoop.FindActive(path).GetComponent<UILabel>().text;
    }

    protected static bool Shown(string path)
    {
        return PlayerLoop.FindActive(path) != null;
    }

    public void Dispose()
    {
        if (server != null) server.Stop();
        if (GameCenter.netClient != null) GameCenter.netClient.Close();
        PlayerLoop.Reset();
    }
}
