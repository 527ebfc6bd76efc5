/*
 * Xunit tests that call Host directly. Each test starts with no objects, no quit flag and empty
 * prefs, then loads a level, feeds frame lines and checks the level, the opened URL, the labels
 * and the saved prefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
    public Tests()
    {
        Host.objects.Clear();
        Application.quit = false;
        // Setting this to null makes the next PlayerPrefs call reread the file, and the line below
        // deletes that file, so every test starts with empty prefs.
        PlayerPrefs.values = null;
        File.Delete("PlayerPrefs.txt");
    }

    /// <summary>
    /// For GameOverScene the indices follow the order of the Create calls: 0 play again, 1 score, 2
    /// share, 3 console, 4 mute.
    /// </summary>
    private static GUIText Label(int index)
    {
        return Host.objects[index].components[0].guiText;
    }

    [Fact]
    public void LoadingScreenOpensStoreOnceThenLoadsOceanscene()
    {
        Host.Load("LoadingScene");
        Host.Frame("tap 400 240");
        Assert.Equal("market://details?id=com.example.game", Application.url);
        // Clearing the URL makes any second opening visible to the assertion below.
        Application.url = null;
        Host.Frame("tap 400 240", TouchPhase.Stationary);
        // After these frames the clock is 0.02 + 0.02 + 4.9 = 4.94 s past the load, and the next
        // wait brings it to 5.04 s.
        Host.Frame("wait 4.9");
        Assert.Null(Application.url);
        Assert.Equal("LoadingScene", Host.level);
        Host.Frame("wait 0.1");
        Assert.Equal("Oceanscene", Host.level);
        Assert.IsType<PublicVarsScript>(Assert.Single(Host.objects).components[0]);
    }

    [Fact]
    public void BestScoreIsStoredOnFirstRunAndShown()
    {
        Host.Load("GameOverScene");
        Assert.Equal("Best Score 0", Label(1).text);
        Assert.Contains("BestScore=0", File.ReadAllLines("PlayerPrefs.txt"));
        PlayerPrefs.SetInt("BestScore", 42);
        Host.Load("GameOverScene");
        Assert.Equal("Best Score 42", Label(1).text);
    }

    [Fact]
    public void TapsAndBackKeyOnGameOver()
    {
        Host.Load("GameOverScene");
        // The point (100, 400) lies outside every element of the level.
        Host.Frame("tap 100 400");
        Assert.Equal("GameOverScene", Host.level);
        Assert.False(Application.quit);
        Host.Frame("back");
        Assert.True(Application.quit);
        // Frame does not check quit, so a tap inside play again (300–500, 200–260) still loads a
        // level.
        Host.Frame("tap 400 230");
        Assert.Equal("LoadingScene", Host.level);
    }

    [Fact]
    public void ShareIsRetriedUntilItSucceedsThenNotAgain()
    {
        Host.Load("GameOverScene");
        InteractiveConsole console = (InteractiveConsole)Host.objects[3].components[0];
        // The point (400, 130) is on the share texture. The stub's first ShareButton only logs in
        // and returns false, so the empty frames that follow retry the share.
        Host.Frame("tap 400 130");
        Assert.Equal(0, console.shares);
        Host.Frame("");
        Assert.Equal(1, console.shares);
        Host.Frame("");
        Assert.Equal(1, console.shares);
    }

    [Fact]
    public void MuteTogglesAndIsReadBackOnNextLoad()
    {
        Host.Load("GameOverScene");
        Assert.Equal("Mute OFF", Label(4).text);
        Assert.Equal(Color.red, Label(4).color);
        Assert.Equal("False", PlayerPrefs.GetString("Mute"));
        // The point (700, 450) lies inside the mute label (600–800, 420–480).
        Host.Frame("tap 700 450");
        Assert.Equal("Mute ON", Label(4).text);
        Assert.Equal(Color.green, Label(4).color);
        Assert.Contains("Mute=True", File.ReadAllLines("PlayerPrefs.txt"));
        // Clearing the cached prefs forces the next load to read Mute from the file.
        PlayerPrefs.values = null;
        Host.Load("GameOverScene");
        Assert.Equal("Mute ON", Label(4).text);
    }
}
