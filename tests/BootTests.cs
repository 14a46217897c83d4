// J01-J05: the boot path from the logo to the start screen.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void ScenesFlowFromTheLogoToTheStartScreen()
    {
        using var game = new GameRun();
        var printed = game.Do("wait 12");
        Assert.Equal(new[] { "scene LogoScreen", "scene LoadScreen", "scene StartScreen" }, printed.Where(l => l.StartsWith("scene")));
        Assert.Equal("StartScreen", Application.loadedLevelName);
        Assert.Equal(67, GameRun.Find<LevelsInfo>().levels.Length);
        GameObject stars = GameObject.FindWithTag("StScrSt");
        Assert.Equal(110, stars.transform.GetComponentsInChildren<MeshRenderer>().Count(r => !r.enabled));  // combined into the group
        Assert.True(stars.renderer.enabled);
        Assert.False(GameObject.FindWithTag("MpScrSt1").renderer.enabled);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheKeyboardHookSwallowsAltEnterToToggleFullscreenAndMutesOnAltTab()
    {
        using var game = new GameRun().ToStartScreen();
        Assert.Contains("StartScreen 800x600 window", game.Do("key Alt+Return", "wait 0.1", "screen"));
        Assert.False(GameRun.Find<TTrdg>().tglfullscr);
        Assert.Contains("StartScreen 1024x768 fullscreen", game.Do("key Alt+Return", "wait 0.1", "screen"));
        game.Do("key Alt+Tab");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void SplashPicturesAreDecodedAndSetTheBackground()
    {
        using var game = new GameRun();
        game.Do("wait 0.1");
        Color bg = UnityEngine.Camera.main.backgroundColor;  // pixel (0,0) of fsdata/splash1.jpg: (51, 102, 153)
        Assert.InRange(bg.r, 0.17f, 0.23f);
        Assert.InRange(bg.g, 0.37f, 0.43f);
        Assert.InRange(bg.b, 0.57f, 0.63f);
    }

    [Fact]
    public void SettingsAreWrittenWithDefaultsThenKept()
    {
        using var game = new GameRun();
        game.Do("wait 0.1");
        Assert.Equal(new[] { "True", "True", "0.4", "0.35", "65552" }, File.ReadAllLines("Data/ste.dat"));
        var account = GameRun.Find<TTrdg>();
        account.mskvol = 0.7f;
        account.tglcursor = false;
        account.SvSt();
        account.mskvol = 0;
        account.tglcursor = true;
        account.SvLd();
        Assert.Equal(0.7f, account.mskvol);
        Assert.False(account.tglcursor);
    }

    [Fact]
    public void ASecondCopyRaisesTheFirstWindowAndEndsItself()
    {
        string copy = Path.Combine(Path.GetTempPath(), "terrafarmers-" + Guid.NewGuid().ToString("N"));
        foreach (string f in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(copy, Path.GetRelativePath(AppContext.BaseDirectory, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        using var game = new GameRun(copy);
        game.Do("wait 0.1");
        var second = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(copy, "Player.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        });
        second.StandardInput.WriteLine("wait 5");
        string err = second.StandardError.ReadToEnd();
        Assert.True(second.WaitForExit(60000));
        Assert.NotEqual(0, second.ExitCode);
        Assert.Contains("ShowWindow(0x10010, 9)", err);
        Assert.Contains("SetForegroundWindow(0x10010)", err);
        Assert.Equal("LogoScreen", Application.loadedLevelName);
    }
}
