using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and reads what the game logs.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        EngineLoop.ClearScene();
        TimeManager.scale = 1;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        EngineLoop.ClearScene();
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++) EngineLoop.RunFrame(0.02f);
    }

    /// <summary>Adds T to a new object whose fields are set before it is activated, as a scene loads it.</summary>
    protected static T Make<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent);
        T component = go.AddComponent<T>();
        setup?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    protected int Count(string text)
    {
        int count = 0;
        for (int i = log.ToString().IndexOf(text); i >= 0; i = log.ToString().IndexOf(text, i + 1)) count++;
        return count;
    }
}
