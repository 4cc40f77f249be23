/*
 * Checks the game end to end by feeding it the same text commands Player reads, capturing
 * everything printed to the console, and reading static fields and saved prefs directly. Each test
 * gets a new instance whose constructor empties the scene, resets static state and saved data,
 * points console output at a buffer, and opens the main menu; Run then clears that buffer so each
 * call returns only its own output. Game time moves only through those commands, so delays are
 * written as "wait" lines. One test instead starts the built program twice as a separate process
 * to show that the prefs file carries data between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so tests run one at a time, each from an empty scene and saved data, the main menu open.
public class GameTests
{
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // Destroy ignores the kept flag, so even objects kept across loads go.
        foreach (var g in Host.Scene.ToArray()) UnityEngine.Object.Destroy(g);
        // This static reference would otherwise outlive its object.
        SoundTheme.I = null;
        Host.quit = false;
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Player.Open();
    }

    string Run(params string[] lines)
    {
        // Keeps only what these lines print.
        output.GetStringBuilder().Clear();
        foreach (var line in lines) Player.Run(line);
        return output.ToString();
    }

    static GameObject Find(string name) => Host.Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    [Theory]
    [InlineData("OnClickPLayLevel", "Level", GameMode.STAGE)]
    [InlineData("OnClickPLayClassic", "GamePlay", GameMode.CLASSIC)]
    [InlineData("OnClickPLayChallenge", "GamePlay", GameMode.CHANGELLE)]
    [InlineData("OnClickBXH", "BXH", (GameMode)9)]
    public void MainMenuButtonsSetTheModeAndOpenTheirScene(string button, string scene, GameMode mode)
    {
        // 9 is no defined mode, so BXH, which sets none, must leave it there.
        Gameplay.GAMEMODE = (GameMode)9;
        Assert.Contains("scene " + scene, Run(button));
        Assert.Equal(mode, Gameplay.GAMEMODE);
    }

    [Fact]
    public void NamePromptRefusesAnEmptyNameAndIsNotAskedOnceANameIsSaved()
    {
        // A bare command passes an empty name, which is refused.
        Run("OnClickOK");
        Assert.NotNull(Find("NAMEINPUT"));
        // Reopening the main menu via the level menu must not ask again.
        Run("OnClickOK Ana Bell", "OnClickPLayLevel", "OnClickBack");
        Assert.Equal("Ana Bell", PlayerInfo.NAME.STR);
        Assert.Null(Find("NAMEINPUT"));
    }

    [Fact]
    public void EscapeTriesAnAdThenAsksAndOnlyYesQuits()
    {
        // Moves tadmob.time a minute back so a full-screen ad is due.
        tadmob.time = Time.time - 60;
        Assert.Contains("ad: full-screen", Run("key Escape"));
        Run("OnClickNo");
        Assert.Equal((null, false), (Find("TWBoard"), Host.quit));
        Assert.Contains("quit", Run("key Escape", "OnClickYes"));
    }

    [Theory]
    [InlineData("OnClickRate", "market://details?id=com.alnelin.game")]
    [InlineData("OnClickFace", "facebook.com/alnelin")]
    [InlineData("OnClickBigkool", "bigkool.net")]
    [InlineData("OnClickALNELIN", "alnelin.vn")]
    public void MenuLinksOpenTheirPages(string button, string line)
    {
        Assert.Contains(line, Run(button));
    }

    [Fact]
    public void LevelMenuPlaysStageStraightAwayAndXGoesBack()
    {
        Assert.Contains("scene MainMenu", Run("OnClickPLayLevel", "OnLickX", "OnClickPLayLevel"));
        Gameplay.GAMEMODE = GameMode.CLASSIC;
        // From the Level scene this goes straight to play and resets the mode to STAGE.
        Assert.Contains("scene GamePlay", Run("OnClickPLayLevel"));
        Assert.Equal(GameMode.STAGE, Gameplay.GAMEMODE);
    }

    [Fact]
    public void LevelIconOpensItsStageAndBackOpensTheMenu()
    {
        Assert.Contains("scene MainMenu", Run("OnClickPLayLevel", "OnClickBack", "OnClickPLayLevel"));
        Gameplay.GAMEMODE = GameMode.CLASSIC;
        Assert.Contains("scene GamePlay", Run("OnClick Level5"));
        Assert.Equal(("Level5", 5, GameMode.STAGE), (MadLevel.currentLevelName, Gameplay.STATIC_MAP_INDEX, Gameplay.GAMEMODE));
    }

    [Theory]
    [InlineData(10, "open market://")]
    [InlineData(20, "open https://www.facebook.com")]
    public void LevelsTenAndTwentyOpenOnlyOnceThePlayerAccepts(int level, string page)
    {
        SuperInt flag = level == 10 ? PlayerInfo.IS_RATE : PlayerInfo.IS_FACE;
        Assert.DoesNotContain("scene GamePlay", Run("OnClickPLayLevel", "OnClick Level" + level, "OnClickNo"));
        Assert.Equal((0, null), (flag.Get(), Find("TWBoard")));
        // Accepting opens the page and sets the flag; later clicks just play.
        Assert.Contains(page, Run("OnClick Level" + level, "OnClickYes"));
        Assert.Equal(1, flag.Get());
        Assert.Contains("scene GamePlay", Run("OnClick Level" + level));
    }

    [Fact]
    public void AWinRaisesTheHighestLevelAndStarsOnlyRise()
    {
        // Each tryToSetStars passes a win flag and a star count.
        Run("OnClickPLayLevel", "OnClick Level5", "tryToSetStars true 2", "CLickNext", "OnClick Level3", "tryToSetStars true 1",
            "CLickNext", "OnClick Level7", "tryToSetStars false 3");
        Func<string, string, bool> saved = MadLevelProfile.GetLevelBoolean;
        Assert.Equal(5, TLevel.MAXLEVE.Get());
        Assert.True(saved("Level5", "completed") && saved("Level5", "star_2") && saved("Level3", "star_1"));
        // Profile keys join level and property, e.g. Level5_star_2; stars never earned and lost
        // levels stay unset.
        Assert.False(saved("Level5", "star_3") || saved("Level3", "star_2") || saved("Level7", "completed"));
    }

    [Fact]
    public void EndScreenSavesANewBestBeforeShowingItAndCountsOnlyClassicWins()
    {
        Run("OnClickPLayClassic", "AddScore 40", "Win");
        Assert.Equal(("SCORE : 40", "BEST : 40", 1), (TextOf("score"), TextOf("best"), PlayerInfo.NUM_CLASSIC.Get()));
        Run("CLickReplay", "AddScore 10", "Lose");
        Assert.Equal(("SCORE : 10", "BEST : 40", null), (TextOf("score"), TextOf("best"), Find("next")));
        Gameplay.GAMEMODE = GameMode.STAGE;
        Gameplay.STATIC_MAP_INDEX = 0;
        // A stage win's Next opens the Level scene, moves the map index to 1 and counts no classic
        // win.
        Assert.Contains("scene Level", Run("CLickReplay", "Win", "CLickNext"));
        Assert.Equal((1, 1), (PlayerInfo.NUM_CLASSIC.Get(), Gameplay.STATIC_MAP_INDEX));
    }

    [Fact]
    public void PowerUpRaisesTheClampedMeterWithSoundEffectAndScoreThenDrains()
    {
        Run("OnClickPLayClassic");
        PowerManager.I.VALUE = 0.7f;
        Assert.Contains("sound pair5", Run("AddPowerUp 0,0,0"));
        Assert.Contains(Gameplay.I.SCORE, new[] { 36, 40 });
        Assert.NotNull(Find("e3(Clone)"));
        Run("AddPowerUp 0,0,0 5 1", "wait 2");
        Assert.InRange(PowerManager.I.VALUE_REAL, 0.98f, 1.01f);
        Assert.InRange(PowerManager.I.POWER_SPRITES[1].material.GetFloat("_Fill"), 1.03f, 1.07f);
        Assert.Contains("sound wrong", Run("AddPowerDown", "AddPowerUp 0,0,0 -5"));
        Assert.Equal(0, PowerManager.I.VALUE_REAL);
    }

    [Fact]
    public void EffectAppearsUnderTheManagerAndGoesAfterItsTimeout()
    {
        Run("OnClickPLayClassic");
        EffectManager.I.transform.position = new Vector3(10, 0, 0);
        Run("AddEffect e3 1,2,3 1 false", "AddEffect null 0,0,0", "AddEffect e4 1,2,3");
        // e3's local x is -9 = 1 - 10, so its 1 was a world position; e4's world x is 11 = 1 + 10,
        // so its 1 was local.
        Assert.Equal((-9f, 11f), (Find("e3(Clone)").transform.localPosition.x, Find("e4(Clone)").transform.position.x));
        Assert.Null(Find("null(Clone)"));
        Run("wait 1");
        // e3 goes after its 1-second timeout; e4, added with defaults, stays.
        Assert.Null(Find("e3(Clone)"));
        Assert.NotNull(Find("e4(Clone)"));
    }

    [Fact]
    public void ThemeIsOneAcrossScenesAndPlayDoesNotRestartIt()
    {
        Assert.DoesNotContain("play theme", Run("OnClickPLayLevel", "OnClickBack"));
        Assert.Single(Host.Scene, g => g.name == "SoundTheme");
        // A second SetPlay while playing prints nothing.
        Assert.Equal("pause theme\nplay theme\nstop theme\n", Run("SetPause", "SetPlay", "SetPlay", "SetStop"));
    }

    [Fact]
    public void BannerShowsOncePerRunAndFullScreenAdsWaitSixtySecondsUnderTheLimit()
    {
        // The ad singleton lives across tests, so it is reset here.
        SA_Singleton<UM_AdManager>.instance.IsInited = false;
        Assert.Single(Run("OnClickPLayLevel", "OnClickBack").Split('\n'), line => line.Contains("banner"));
        Assert.Contains("ad: full-screen", Run("wait 61", "Trytoaddfullads"));
        // With 20, about 39 seconds after the last ad is too soon and about 41 is enough.
        Assert.DoesNotContain("ad: full-screen", Run("wait 39", "Trytoaddfullads 20"));
        Assert.Contains("ad: full-screen", Run("wait 2", "Trytoaddfullads 20"));
        // With 1001 saved under this key no ad shows, even after 61 seconds.
        new SuperInt(10, "4tfd").SetAndSave(1001);
        Assert.DoesNotContain("ad: full-screen", Run("wait 61", "Trytoaddfullads"));
    }

    [Fact]
    public void SavedDataOutlivesTheProgram()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        Func<string, string> play = input =>
        {
            // Runs the built program as its own process in the temporary folder.
            var program = Process.Start(new ProcessStartInfo("dotnet", typeof(Player).Assembly.Location)
                { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true });
            program.StandardInput.Write(input);
            // Closing input ends Main's read loop, so it saves and exits.
            program.StandardInput.Close();
            return program.StandardOutput.ReadToEnd();
        };
        play("OnClickOK Ana\nOnClickPLayClassic\nAddScore 25\nWin\n");
        // The second run has only the file: no name prompt, and best is still 25.
        string second = play("show\nOnClickPLayClassic\nLose\nshow\n");
        Assert.DoesNotContain("NAMEINPUT", second);
        Assert.Contains("BEST : 25", second);
    }
}
