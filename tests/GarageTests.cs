/*
 * Drives the example scene through Scene.Run as typed lines and asserts on the lines that
 * Scene.Screen prints, one per shown object. SceneTest deletes the saved prefs file and captures
 * console output before each test; Start rebuilds the scene, saves the given prefs and runs one
 * frame, so the scripts' Start methods see those prefs. Prefs set during a test last into later
 * Starts in the same test, which several tests use to check what a fresh start restores.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the example's scene with no saved progress and reads the screen as a player would.
public class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    public SceneTest()
    {
        // The same relative file the PlayerPrefs class reads; tests run one at a time, so none of
        // them sees another's prefs.
        File.Delete("PlayerPrefs.txt");
        // Debug.Log, print, OpenURL and LoadScene messages all land in log for the assertions.
        Console.SetOut(log);
    }

    // A start of the game: the scene, then its first frame; prefs set here are those saved before it.
    protected static string[] Start(params (string key, int value)[] prefs)
    {
        Scene.Build();
        foreach (var p in prefs)
        {
            // Set after Build, which clears the cached prefs, and before the first frame, so each
            // Start reads them.
            PlayerPrefs.SetInt(p.key, p.value);
        }
        return Do("frames 1");
    }

    protected static string[] Do(params string[] lines)
    {
        foreach (var line in lines)
        {
            Scene.Run(line);
        }
        // Split into lines, so Assert.Contains and DoesNotContain on the array match whole lines:
        // "left" matches only an enabled left button, never "left (disabled)".
        return Scene.Screen().Split('\n');
    }

}

public class GarageTests : SceneTest
{
    /// <summary>
    /// Reaches the live scoremaneger through FindObjectOfType and sets its coins directly.
    /// </summary>
    static void Coins(int coins) => UnityEngine.Object.FindObjectOfType<scoremaneger>().setcoin(coins);

    [Fact]
    public void BrowseMovesTheNextCarOntoTheMainCubeAndTheLastOneBack()
    {
        Assert.Contains("left (disabled)", Start());
        // Forty frames at 0.05 seconds each are two seconds of scene time, enough for the swap to
        // finish as asserted.
        var screen = Do("right", "frames 40");
        Assert.Contains("car1 at (0, 0, 0.5) rot (0, 60, 0)", screen);
        Assert.Contains("car0 at (-10, 0, 10) rot (0, 60, 0)", screen);
        Assert.Contains("left", screen);
        screen = Do("right", "frames 40", "right", "frames 40", "right", "frames 40");
        // After three more presses car4, the last of the five, stands on the main cube, and right
        // is disabled.
        Assert.Contains("car4 at (0, 0, 0.5) rot (0, 240, 0)", screen);
        Assert.Contains("right (disabled)", screen);
    }

    [Fact]
    public void BuyTakesThePriceOnlyWithCoinsEnoughThenGoesOn()
    {
        Start();
        var screen = Do("right", "frames 40", "buy");
        // With 200 coins the 400-coin car1 stays locked; with 500, buying leaves 100, and a second
        // buy opens the panel and saves selected.
        Assert.Contains("Price \"400\"", screen);
        Assert.Contains("lockimg [locksp]", screen);
        Assert.Contains("coins \"200\"", screen);
        Coins(500);
        screen = Do("buy");
        Assert.Contains("coins \"100\"", screen);
        Assert.Contains("lockimg [unlocksp]", screen);
        Assert.DoesNotContain("scenemanegpanel", screen);
        Assert.Contains("scenemanegpanel", Do("buy"));
        Assert.Equal(1, PlayerPrefs.GetInt("selected"));
    }

    [Fact]
    public void WatchedVideosCountDownAndUnlockTheCar()
    {
        Start();
        Assert.Contains("vidtext \"5\"", Do("right", "frames 40"));
        for (int left = 4; left > 0; left--)
        {
            // The Advertisement class here reports every video as finished, so each showvid lowers
            // the count by one until the fifth unlocks the car.
            Assert.Contains($"vidtext \"{left}\"", Do("showvid"));
        }
        var screen = Do("showvid", "frames 1");
        Assert.Contains("lockimg [unlocksp]", screen);
        Assert.DoesNotContain("vidpanel", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("selected"));
    }

    [Fact]
    public void PanelButtonsSwitchPanelsAndExitOrEscapeQuit()
    {
        Start();
        // car0 is free, so buy opens the scene panel at once.
        Assert.Contains("levelpanel", Do("buy", "gameplay"));
        var screen = Do("levelseback");
        Assert.Contains("mainpanel", screen);
        Assert.DoesNotContain("levelpanel", screen);
        screen = Do("buy", "gameplay1");
        Assert.Contains("levelpanel1", screen);
        Assert.DoesNotContain("scenemanegpanel", screen);
        Assert.Contains("mainpanel", Do("levelseback", "buy", "sceneback"));
        Do("openurl");
        Assert.Contains("OpenURL https://play.example/store/apps/more", log.ToString());
        Assert.False(Engine.quit);
        Do("exit");
        Assert.True(Engine.quit);
        Start();
        // Runs one frame with Escape down.
        Do("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelButtonsLoadTheirModesSceneBehindTheLoadingScreen()
    {
        Start();
        // The bar reads 0 on the click's frame and 1 after three more; one frame later the loading
        // screen is gone.
        Assert.Contains("LoadingBar 0", Do("buy", "gameplay", "level 1"));
        Assert.Contains("LoadingBar 1", Do("frames 3"));
        Assert.DoesNotContain("LoadingScene", Do("frames 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelselection"));
        Do("levelseback", "buy", "gameplay1", "level1 1", "frames 4");
        Assert.Equal(1, PlayerPrefs.GetInt("levelselection1"));
        Assert.Contains("LoadScene 1\n", log.ToString());
        Assert.Contains("LoadScene 2\n", log.ToString());
    }

    [Fact]
    public void ComingBackFromALevelOpensThatModesLevelPanel()
    {
        // Static fields survive Scene.Build, and the start is asserted to reset them to 0.
        Gameplay.nextcheck = 1;
        var screen = Start();
        Assert.Contains("levelpanel", screen);
        Assert.DoesNotContain("mainpanel", screen);
        Assert.Equal(0, Gameplay.nextcheck);
        Gameplay1.nextcheck1 = 1;
        Assert.Contains("levelpanel1", Start());
        Assert.Equal(0, Gameplay1.nextcheck1);
    }

    [Fact]
    public void TheFreeCarThenTheSelectedOneStandsOnTheMainCubeAtTheNextStart()
    {
        var screen = Start();
        Assert.Contains("car0 at (0, 0, 0.5)", screen);
        Assert.Contains("lockimg [unlocksp]", screen);
        Coins(500);
        Do("right", "frames 40", "buy");
        Assert.Contains("car1 at (0, 0, 0.5)", Start());
    }

    [Fact]
    public void CoinsStartAtTheInitialScoreAndSetcoinChangesThem()
    {
        Assert.Contains("coins \"200\"", Start());
        Coins(350);
        Assert.Contains("coins \"350\"", Do("frames 1"));
    }

    [Fact]
    public void OnlyLevelsUnlockedInPrefsTakeClicks()
    {
        Start(("level1", 1), ("level13", 1));
        var screen = Do("buy", "gameplay");
        Assert.Contains("level 1 [levelsp]", screen);
        Assert.Contains("level 2 [levelsp]", screen);
        Assert.Contains("level 3 [lockimage] (disabled)", screen);
        // Clicking the disabled level 3 only runs a frame, so no loading screen appears.
        Assert.DoesNotContain("LoadingScene", Do("level 3"));
        Assert.Contains("LoadingScene", Do("level 2"));
        screen = Do("frames 4", "levelseback", "buy", "gameplay1");
        Assert.Contains("level1 4 [levelsp]", screen);
        Assert.Contains("level1 2 [lockimage1] (disabled)", screen);
    }

    [Fact]
    public void AfterLevelTwoTheRateButtonShowsTheRatingWindowOnce()
    {
        Start(("level1", 1), ("level2", 1));
        Assert.DoesNotContain("rateus", Do("buy", "gameplay", "level 3", "rate"));
        Assert.False(PlayerPrefs.HasKey("IsUserRated"));
        // Level 3 did not bring the window, but after level 2 the rate button shows it and saves
        // IsUserRated; a further click logs "already rated".
        Assert.Contains("rateus", Do("level 2", "rate"));
        Assert.True(PlayerPrefs.HasKey("IsUserRated"));
        Assert.Contains("rateus", Do("rate"));
        Assert.Contains("already rated\n", log.ToString());
    }

    [Fact]
    public void SmallScriptsDoWhatTheirStartAndUpdateSay()
    {
        var screen = Start();
        Assert.Contains("utethle at (0, 2, 0)", screen);
        Assert.Contains("rock at (0, 0, 49.96)", screen);
        // Matches whole lines only, so an object line with extra text such as rotation does not
        // count.
        Assert.DoesNotContain("rotate", screen);
        Assert.DoesNotContain("lerp", screen);
    }
}
