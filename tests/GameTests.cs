/*
 * Plays the game through Host.Do and Engine.Frame as a player would, one test at a time, because
 * the scenes, objects, input and the host's Quit flag all live in static fields. Each test
 * instance points PlayerPrefs at its own new temp file and sends Console output to a StringWriter,
 * so stored values start empty and printed lines such as "Vibrate" or "Quit" can be asserted. Open
 * stands for a launch: it rereads the file and loads the splash, and Launch adds the three seconds
 * after which the splash moves on. With a fresh file the first launch goes to the tutorial and
 * later ones to the main menu, so most tests reach the menu with two Launches, change stored
 * values between launches, then type commands and check the scene, the stored values and the
 * placeholder sprite names.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does: through the host's scenes and typed commands, with the
/// PlayerPrefs in a fresh file of each test's own.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// A GUID name gives each test a file that no other test or earlier run wrote; Dispose deletes
    /// it again.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The scene builders sit in static dictionaries, so they are registered once for the whole
    /// run, before any test instance exists.
    /// </summary>
    static GameTests() { Host.Register(); }

    public GameTests()
    {
        PlayerPrefs.File = prefs;
        // The engine and host print with Console.WriteLine, so Debug.Log, Handheld.Vibrate,
        // Application.Quit and OpenURL all end up in this writer.
        Console.SetOut(output);
    }

    public void Dispose() { File.Delete(prefs); }

    /// <summary>A launch: the stored values are read anew and the splash opens.</summary>
    void Open()
    {
        // Setting File drops the cached values, so the file is read again as at a launch; the
        // frame then builds the splash and runs its Starts.
        PlayerPrefs.File = prefs;
        SceneManager.LoadScene("Splash");
        Engine.Frame();
    }

    void Launch()
    {
        Open();
        Do("wait 3");
    }

    /// <summary>The second launch opens the menu.</summary>
    void Menu()
    {
        Launch();
        // With a fresh file the first launch ends in the tutorial, so only the second reaches the
        // main menu.
        Launch();
    }

    static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
    }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }
    static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    /// <summary>
    /// Throws if the object is missing, and GameObject.Find also gives null for an inactive object.
    /// </summary>
    static string Sprite(string name) { return GameObject.Find(name).GetComponent<Image>().sprite.name; }
    static Animator Anim(string name) { return GameObject.Find(name).GetComponent<Animator>(); }
    static float Pref(string key) { return PlayerPrefs.GetFloat(key); }

    [Fact]
    public void FirstLaunchOpensTheTutorialAndLaterOnesTheMenu()
    {
        Open();
        // 2.9 s is 174 frames, still the splash; 0.1 s more is 6 frames, 180 in all, and the
        // splash has left.
        Do("wait 2.9");
        Assert.Equal("Splash", Scene);
        Do("wait 0.1");
        Assert.Equal("Trail Scane", Scene);
        // Of these 37 keys, Kays shows 37 − 22 = 15 as playable.
        Assert.Equal(37, PlayerPrefs.GetInt("Kays"));
        // A stored 23 is a score of 0 on the menu, which subtracts 23.
        Assert.Equal(23, Pref("High Score"));

        // Sound 1 means muted: the next launch's splash starts with its AudioSource disabled.
        PlayerPrefs.SetFloat("Sound", 1);
        Open();
        Assert.False(Find<AudioSource>().enabled);
        Do("wait 3");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void TutorialWaitsForAControlThenPlaysSlower()
    {
        Launch();
        Transform player = GameObject.Find("Player").transform, tool = GameObject.Find("Tool").transform;
        // Until a control is chosen, a touch moves neither the player nor the tool.
        Do("touch 540 1500", "wait 1");
        Assert.Equal(-3, player.position.y);
        Assert.Equal(4, tool.position.y);

        Do("click TrailScaneManager.Con2", "wait 0.5");
        Assert.Equal(1, Pref("Control"));
        Assert.Equal(0.7f, Find<LevelManegar>().GameSpeed);
        // Pixel 1500 of 1920 is 2.8125 units above the centre, and Control 1 adds one.
        Assert.Equal(3.8125f, GameObject.Find("Player Target(Clone)").transform.position.y, 3);
        Assert.True(player.position.y > -3);
        Assert.True(tool.position.y < 4);
        // The control buttons are gone once a control is chosen; Find gives null whether the
        // object is inactive or destroyed.
        Assert.Null(GameObject.Find("ConButtons"));

        // After the retry the control buttons can be found again, and skipping leaves for the
        // menu.
        Do("click TrailScaneManager.RetrayButton");
        Assert.NotNull(GameObject.Find("ConButtons"));
        Do("click TrailScaneManager.SkipTrailButt");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void MenuShowsTheHighScoreAndLocksScoreModeUntilLevelFiveIsDone()
    {
        Launch();
        // 30 stored before the second launch shows as 30 − 23 = 7.
        PlayerPrefs.SetFloat("High Score", 30);
        Launch();
        Assert.Equal("High Score : 7", Find<MainMenu>().HighScore.text);
        Assert.Equal("OpenLevelLocked", Sprite("StartOpenLevelButton"));
        Assert.True(GameObject.Find("TrailText").activeSelf);
        Assert.Equal(1, Anim("Title").speed);
        // Reloading the menu directly, without the splash, leaves the title animation at speed 3,
        // where a launch leaves it at 1.
        SceneManager.LoadScene("Main Menu");
        Engine.Frame();
        Assert.Equal(3, Anim("Title").speed);

        // 2 marks LE5 done: the button shows the open sprite and TrailText can no longer be found.
        PlayerPrefs.SetFloat("LE5", 2);
        Launch();
        Assert.Equal("OpenLevel", Sprite("StartOpenLevelButton"));
        Assert.Null(GameObject.Find("TrailText"));
        Assert.Equal(1, Anim("Title").speed);
    }

    [Fact]
    public void SoundToggleMutesTheAudioAndTheClick()
    {
        Menu();
        AudioSource click = Find<MainMenu>().ClickSoundClip;
        // The second click checks that a muted ClickSound neither enables nor plays its source.
        Do("click MainMenu.Sound", "click MainMenu.ClickSound");
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal("SoundOff", Sprite("SoundButton"));
        Assert.False(click.enabled);
        Assert.False(click.isPlaying);

        Do("click MainMenu.Sound", "click MainMenu.ClickSound");
        Assert.Equal(0, Pref("Sound"));
        Assert.Equal("SoundOn", Sprite("SoundButton"));
        Assert.True(click.enabled);
        Assert.True(click.isPlaying);
    }

    [Fact]
    public void VibrationToggleFlipsTheSettingAndItsSprite()
    {
        Menu();
        // Vaipration is 1 after the launches, so one click stores 0 and the next 1, each with its
        // sprite.
        Do("click MainMenu.vaibration");
        Assert.Equal(0, Pref("Vaipration"));
        Assert.Equal("SettingVaibrationFalse", Sprite("Vaibration"));
        Do("click MainMenu.vaibration");
        Assert.Equal(1, Pref("Vaipration"));
        Assert.Equal("SettingVaibrationTrue", Sprite("Vaibration"));
    }

    [Fact]
    public void ControlChoiceWritesAndRedrawsOnlyOnAChange()
    {
        Menu();
        Assert.Equal("Con1True", Sprite("Control1"));
        Do("click MainMenu.Con2");
        Assert.Equal(1, Pref("Control"));
        Assert.Equal("Con1False", Sprite("Control1"));
        Assert.Equal("Con2True", Sprite("Control2"));

        // Clearing the sprite shows whether a click redraws: choosing the control already chosen
        // leaves it null.
        GameObject.Find("Control2").GetComponent<Image>().sprite = null;
        Do("click MainMenu.Con2");
        Assert.Null(GameObject.Find("Control2").GetComponent<Image>().sprite);
        Do("click MainMenu.Con1");
        Assert.Equal(0, Pref("Control"));
        Assert.Equal("Con2False", Sprite("Control2"));
    }

    [Fact]
    public void BackClosesTheExitDialogThenSettingsElseOpensTheExitDialog()
    {
        Menu();
        // With both closed, back opens the exit dialog; with settings then opened as well, the
        // next back closes only the exit dialog.
        Do("back", "click MainMenu.Setting", "back");
        Assert.False(Anim("ExitMenu").GetBool("Exit Menu Anim"));
        Assert.True(Anim("Setting").GetBool("Setting Menu Anim"));
        Do("back");
        Assert.False(Anim("Setting").GetBool("Setting Menu Anim"));
        Do("back");
        Assert.True(Anim("ExitMenu").GetBool("Exit Menu Anim"));
        Do("click MainMenu.NoButtExit");
        Assert.False(Anim("ExitMenu").GetBool("Exit Menu Anim"));
        Do("click MainMenu.YesButtExit");
        // Application.Quit prints "Quit" and raises quitting, which also sets Host.Quit.
        Assert.Contains("Quit", output.ToString());
    }

    [Fact]
    public void MenuOpensLevelSelectionCreatorsAndTheStore()
    {
        Menu();
        Do("click MainMenu.RateUs");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", output.ToString());
        // OpenURL only prints, so the store link appears in the output.
        Do("click MainMenu.Solsano");
        Assert.Equal("Creators", Scene);
        Launch();
        Do("click MainMenu.LevelSelectionButton");
        Assert.Equal("Level Selection", Scene);
    }

    [Fact]
    public void ScoreModeNeedsLevelFiveDoneAndAKey()
    {
        Menu();
        // Without LE5 done the menu only logs a message and stays.
        Do("click MainMenu.StartLevelOpenScore");
        Assert.Equal("Main Menu", Scene);
        Assert.Contains("You Shoud End Level 5", output.ToString());

        PlayerPrefs.SetFloat("LE5", 2);
        // 22 keys leave none playable, so the click opens the ad panel instead of the score mode.
        PlayerPrefs.SetInt("Kays", 22);
        Launch();
        Do("click MainMenu.StartLevelOpenScore");
        Assert.Equal("Main Menu", Scene);
        Assert.True(Anim("Power Ad Panel").GetBool("Ad Power Panel"));

        // 23 keys are one playable key: the score mode opens and spends it, back to 22.
        PlayerPrefs.SetInt("Kays", 23);
        Launch();
        Do("click MainMenu.StartLevelOpenScore");
        Assert.Equal("Level", Scene);
        Assert.Equal(22, PlayerPrefs.GetInt("Kays"));
    }

    [Fact]
    public void FinishedKeyAdRefillsTheKeysAndSkippedGivesNothing()
    {
        Launch();
        PlayerPrefs.SetFloat("LE5", 2);
        PlayerPrefs.SetInt("Kays", 22);
        Launch();
        // "ad Skipped" covers the next Show only and the result then returns to Finished, so the
        // second click refills 22 to 37, shown as 15.
        Do("click MainMenu.StartLevelOpenScore", "ad Skipped", "click PowerAdPanel.ShowAdVedio");
        Assert.Equal(22, PlayerPrefs.GetInt("Kays"));
        Assert.True(Anim("Power Ad Panel").GetBool("Ad Power Panel"));

        Do("click PowerAdPanel.ShowAdVedio");
        Assert.Equal(37, PlayerPrefs.GetInt("Kays"));
        Assert.Equal("15", GameObject.Find("KaysText").GetComponent<Text>().text);
        Assert.False(Anim("Power Ad Panel").GetBool("Ad Power Panel"));
    }

    [Fact]
    public void LevelSelectionOpensOnlyOpenLevelsAndResetsTheDeaths()
    {
        Menu();
        PlayerPrefs.SetFloat("Times Of Daing On One Level", 5);
        // LE2 is still 0, locked, so OpenLevel logs and leaves the deaths at 5; LE1 is open by
        // then and loads, which resets them.
        Do("click MainMenu.LevelSelectionButton", "click LevelsSelectionManager.OpenLevel LE2");
        Assert.Equal("Level Selection", Scene);
        Assert.Equal(5, Pref("Times Of Daing On One Level"));
        Do("click LevelsSelectionManager.OpenLevel LE1");
        Assert.Equal("LE1", Scene);
        Assert.Equal(0, Pref("Times Of Daing On One Level"));
    }

    void Level(string name)
    {
        Menu();
        Do("click MainMenu.LevelSelectionButton", "click LevelsSelectionManager.OpenLevel " + name);
    }

    [Fact]
    public void PlayerFollowsTheTouchWhileTrapsMoveAndTheLevelCounts()
    {
        Level("LE1");
        Transform player = GameObject.Find("Player").transform, trap = GameObject.Find("Trap").transform;
        float trapY = trap.position.y;
        // 540 pixels right of the centre is 2.8125 units, so the player heads right; 0.08 s is 5
        // frames.
        Do("touch 1080 960", "wait 0.08");
        float x = player.position.x;
        Assert.True(x > 0);
        // A lifted finger leaves the target where it was, and the dot goes on to it.
        Do("lift", "wait 1");
        Assert.True(player.position.x > x);
        // LE1's traps fall 2 units a second, and the level is 40 long.
        Assert.Equal(trapY - 2.2f, trap.position.y, 1);
        Assert.Equal("5%", Find<LevelsSelectionManager>().NespaText.text);
    }

    [Fact]
    public void DeathOnATrapEndsTheRunAndTheThirdOffersASlowerReplay()
    {
        Level("LE1");
        Do("wait 1");
        int shown = Find<LevelsSelectionManager>().NespaShow;
        Assert.True(shown > 0);
        // The Player receives OnTriggerEnter2D with the trap's collider, and afterwards it can no
        // longer be found.
        Do("hit Player Trap");
        Assert.True(Find<LevelManegar>().GameOverPanel.activeSelf);
        Assert.Equal(0, Find<LevelManegar>().GameSpeed);
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal(1, Pref("Times Of Daing On One Level"));
        // The progress shown at the death becomes bestLE1.
        Assert.Equal(shown, PlayerPrefs.GetInt("bestLE1"));
        Assert.Contains("Vibrate", output.ToString());
        Assert.False(Anim("Game Speed Less Panel").GetBool("Game Speed Less Anim"));

        PlayerPrefs.SetFloat("Vaipration", 0);
        output.GetStringBuilder().Clear();
        // Two more deaths make three, which shows the slower-replay panel; each replay restarts
        // the count at 0, so the best stays.
        Do("click LevelManegar.ReplayButt", "hit Player Trap", "click LevelManegar.ReplayButt", "hit Player Trap");
        Assert.DoesNotContain("Vibrate", output.ToString());
        Assert.Equal(shown, PlayerPrefs.GetInt("bestLE1"));
        Assert.True(Anim("Game Speed Less Panel").GetBool("Game Speed Less Anim"));
    }

    [Fact]
    public void FinishedSlowerReplayAdReplaysOnceAtSevenTenths()
    {
        Level("LE1");
        // With two deaths stored, this one is the third; the skipped ad changes nothing, and the
        // finished one hides the panel, plays at 0.7 and adds a key, 37 to 38.
        PlayerPrefs.SetFloat("Times Of Daing On One Level", 2);
        Do("hit Player Trap", "ad Skipped", "click PowerAdPanel.ShowAdVedioGameSpeedLess");
        Assert.True(Find<LevelManegar>().GameOverPanel.activeSelf);
        Assert.Equal(37, PlayerPrefs.GetInt("Kays"));
        Do("click PowerAdPanel.ShowAdVedioGameSpeedLess");
        Assert.False(Find<LevelManegar>().GameOverPanel.activeSelf);
        Assert.Equal(0.7f, Find<LevelManegar>().GameSpeed);
        Assert.Equal(38, PlayerPrefs.GetInt("Kays"));
        // The stored 0.7 was set back to 1 when the slower play started, so a plain replay runs at
        // full speed.
        Do("click LevelManegar.ReplayButt");
        Assert.Equal(1, Find<LevelManegar>().GameSpeed);
    }

    [Fact]
    public void WinningOpensTheNextLevelAndTheFifthUnlocksScoreMode()
    {
        // LE2 is already done and stays 2 after the win; bestLE1 becomes 100.
        PlayerPrefs.SetFloat("LE2", 2);
        Level("LE1");
        Do("hit Player WinPanel");
        Assert.Equal(2, Pref("LE1"));
        Assert.Equal(2, Pref("LE2"));
        Assert.Equal(100, PlayerPrefs.GetInt("bestLE1"));

        // A stored 1 opens LE5 without playing the levels before it; its win marks it done and
        // unlocks the score mode.
        PlayerPrefs.SetFloat("LE5", 1);
        Level("LE5");
        Do("hit Player WinPanel");
        Launch();
        Assert.Equal("OpenLevel", Sprite("StartOpenLevelButton"));
    }

    [Fact]
    public void ScoreModeChainsTrapsAndRaisesTheHighScore()
    {
        PlayerPrefs.SetFloat("LE5", 2);
        Menu();
        // The trap's contact with InstTrap spawns one trap clone and scores a point: 23 + 1 = 24.
        Do("click MainMenu.StartLevelOpenScore", "hit Trap InstTrap");
        Assert.Equal(1, Engine.Objects.Count(o => o.name.EndsWith("Trap(Clone)")));
        Assert.Equal(24, Pref("High Score"));
        // The wide trap's contact yields a BackGround clone rather than a trap, and KillPanel
        // removes the hand-placed Trap; that clone's own contact then spawns the second trap and
        // raises the score to 25.
        Do("hit Wide Trap InstTrap", "hit Trap KillPanel");
        Assert.Null(GameObject.Find("Trap"));
        Do("hit BackGround(Clone) InstTrap");
        Assert.Equal(2, Engine.Objects.Count(o => o.name.EndsWith("Trap(Clone)")));
        Assert.Equal(25, Pref("High Score"));

        // No slower replay in the score mode, however often the player dies.
        PlayerPrefs.SetFloat("Times Of Daing On One Level", 5);
        Do("hit Player Trap");
        Assert.False(Anim("Game Speed Less Panel").GetBool("Game Speed Less Anim"));
        // The replay restarts the score, so one trap gives 24, below the stored 25.
        Do("click LevelManegar.ReplayButt", "hit Trap InstTrap");
        Assert.Equal(25, Pref("High Score"));
        Launch();
        // 25 − 23 = 2.
        Assert.Equal("High Score : 2", Find<MainMenu>().HighScore.text);
    }
}
