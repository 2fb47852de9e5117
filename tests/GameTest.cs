using System;
using System.IO;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test boots the game through the host, on its own save file, and drives it with
/// the host's commands; a script exception fails the test.</summary>
public abstract class GameTest : IDisposable
{
    readonly string save = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected Host host;

    protected GameTest()
    {
        BtnClick.enableClick = true;
        PreviewLabs.PlayerPrefs.FilePath = save;
    }

    /// <summary>Starts the game; guided marks the store guide as done.</summary>
    protected void Boot(bool guided = true)
    {
        PreviewLabs.PlayerPrefs.SetBool(GuideMenu.GuidedMenuStr, guided);
        host = new Host();
    }

    protected string Do(params string[] commands)
    {
        return string.Concat(commands.Select(c => host.Do(c)));
    }

    /// <summary>What the commands make the game print: the SDK stand-in's lines among them.</summary>
    protected string Printed(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>Runs frames until the condition holds, for at most the given game seconds.</summary>
    protected void Until(Func<bool> condition, float seconds = 10)
    {
        for (float t = 0; !condition(); t += EngineLoop.FrameTime)
        {
            Assert.True(t < seconds, "timed out");
            EngineLoop.Step();
        }
    }

    /// <summary>From the menu into map 1 at its saved level, past the loading bar.</summary>
    protected void StartMatch()
    {
        Do("click Play", "click Map1", "click Play", "wait 1");
        Assert.Equal("map1", SceneManager.GetActiveScene().name);
    }

    protected static GameObject Shown(string path)
    {
        return Host.Find(path, go => true);
    }

    protected static string Text(string path)
    {
        return Shown(path).GetComponent<UILabel>().text;
    }

    protected static PlayerR Player
    {
        get { return PlayerRManager.player; }
    }

    protected static WeaponR Gun(GUNS gun)
    {
        return GameR.weaponManager.GetWeapon((int)gun);
    }

    public void Dispose()
    {
        InAppPurchasing.store = product => false;
        File.Delete(save);
        Assert.Empty(EngineLoop.errors);
    }
}
