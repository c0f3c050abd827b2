using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game as the example program makes it, played by the example's moves.
/// </summary>
public class Play
{
    public readonly string Started;

    public Play(string prefs = null)
    {
        Host.Reset();
        PlayerPrefs.path = prefs ?? Path.GetTempFileName();
        Scene.Build();
        Started = Do("wait 0.1");
    }

    /// <summary>Runs the moves, one a line, and returns what the game printed; no script may fail.</summary>
    public string Do(string moves) { return Do(() => { foreach (var line in moves.Split('\n')) Moves.Run(line); }); }

    /// <summary>Runs a step the moves can't make, and returns what the game printed; no script may fail.</summary>
    public string Do(Action step)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            step();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("error:", output.ToString());
        return output.ToString();
    }

    public static GameNavigationController Nav { get { return GameNavigationController.Instance; } }
    public string Stack { get { return string.Join(" > ", Nav.panelStack); } }
    public GameObject Top { get { return Nav.TopPanel.gameObject; } }

    /// <summary>The named object of the top screen, shown or hidden.</summary>
    public GameObject Find(string name) { return Find(Top, name); }

    public static GameObject Find(GameObject root, string name) { return Moves.Below(root).FirstOrDefault(go => go.name == name); }

    public bool Shown(string name) { return Find(name).activeInHierarchy; }
    public float Alpha(string name) { return Find(name).GetComponent<UITexture>().alpha; }
    public bool Collider(string name) { return Find(name).GetComponent<BoxCollider>().enabled; }
}
