/*
 * Gives every test a fresh engine through Host.Reset and catches everything written to Console.Out
 * in a StringWriter, which tests read through Printed; Dispose puts the earlier writer back.
 * Parallel test runs are switched off for the assembly, since Console.Out, Time.timeScale and
 * PlayerPrefs are static and shared by all tests. The helpers build hidden objects, tagged
 * colliders, a collider under a Player-tagged parent and named clips, and ExampleTests runs
 * Program.Main end to end.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the engine before each test and keeps what the engine prints.
/// </summary>
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        Host.Reset();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Printed => output.ToString();

    protected static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static Collider Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    }

    /// <summary>
    /// A collider on a child of the Player-tagged root.
    /// </summary>
    protected static Collider PlayerPart()
    {
        Collider part = Tagged("Untagged");
        part.transform.parent = new GameObject("Player") { tag = "Player" }.transform;
        return part;
    }

    protected static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}

public class ExampleTests : HostTest
{
    [Fact]
    public void J35_Example()
    {
        Program.Main();

        Assert.Contains("[scene] Level", Printed);
        Assert.Contains("Prompt: Fuel the Vehicle", Printed);
        Assert.Contains("[analytics] game_completed_easy", Printed);
        // EndsWith makes "Game complete" the very last line of the whole run.
        Assert.EndsWith("Game complete" + Environment.NewLine, Printed);
    }
}
