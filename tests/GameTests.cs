// Drives the game through the start (example/), with its commands and scenes, and reads what it
// prints. The engine's state is static, so the tests run one at a time, each from a fresh start.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the whole program from the menu with a list of commands and asserts on what it
/// printed. The output is cut at scene or show headers to check states in the order they happened.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Loads whichever level is preselected: level1 on a fresh start, level3 once OpenLevel2And3
    /// has run, level10 when level10 is saved. The load comes between 2.9 and 3.0 seconds after
    /// DisplayLoading, so three seconds are enough.
    /// </summary>
    static readonly string[] ToLevel1 = { "Play", "DisplayLoading", "wait 3" };
    /// <summary>
    /// As a step it runs at the first read, after the menu has loaded and before level selection
    /// does.
    /// </summary>
    static readonly Action OpenLevel2And3 = () => { PlayerPrefs.SetInt("level2", 1); PlayerPrefs.SetInt("level3", 1); };

    /// <summary>
    /// Feeds the commands to the program; an Action among them runs when the program reads up to
    /// it, for a test that needs a field in a given state.
    /// </summary>
    class Steps : TextReader
    {
        /// <summary>
        /// Holds command strings and Actions in the order given.
        /// </summary>
        readonly Queue<object> steps;

        public Steps(object[] steps)
        {
            this.steps = new Queue<object>(steps);
        }

        /// <summary>
        /// Runs every Action at the head of the queue, then returns the next command. Returning
        /// null ends Main's loop, so an Action placed last runs only if the program reads once
        /// more.
        /// </summary>
        public override string ReadLine()
        {
            while (steps.Count > 0 && steps.Peek() is Action action)
            {
                steps.Dequeue();
                action();
            }
            return steps.Count > 0 ? (string)steps.Dequeue() : null;
        }
    }

    /// <summary>
    /// A fresh start: what a run keeps (PlayerPrefs, time, the scripts' static fields) is cleared
    /// first.
    /// </summary>
    static string Play(params object[] steps)
    {
        // Static state outlives a run in one test process. Each field a run changes is reset here,
        // including the two script flags, so ad setup and the interstitial behave as on a first
        // run.
        PlayerPrefs.DeleteAll();
        Time.time = 0;
        Time.timeScale = 1;
        Application.quitting = false;
        LevelSelection.adShowed = false;
        adInitialize.initializeOnce = true;
        StringWriter output = new StringWriter();
        // Captures everything Debug.Log and the host print, while Steps takes the place of
        // standard input.
        Console.SetOut(output);
        Console.SetIn(new Steps(steps));
        // Returns when the steps run out or the game quits.
        Program.Main();
        return output.ToString();
    }

    /// <summary>
    /// What the last show printed for the named object.
    /// </summary>
    static string Shown(string output, string name)
    {
        // Picks the last matching line and fails the test through Last when there is none. The
        // space after the name keeps Level1 from matching Level10's line.
        return output.Split('\n').Last(line => line.StartsWith(name + " active") || line.StartsWith(name + " inactive"));
    }

    static int Count(string output, string line)
    {
        // Matches whole lines after trimming, so a longer line that starts with the text does not
        // count.
        return output.Split('\n').Count(l => l.Trim() == line);
    }

    [Fact]
    public void StartSetsUpAdsOnceShowsBannerPlaysMusicAndSettingsDefaultOn()
    {
        // Play followed by escape loads the menu twice. The banner and music count twice, while ad
        // setup counts once.
        string output = Play("show", "Play", "escape");
        Assert.StartsWith("scene: MainMenu", output);
        Assert.Equal(1, Count(output, "ads: initAdmobBanner test-BannerId"));
        Assert.Equal(1, Count(output, "ads: initSmallNativeAd test-smallNativeID 280x80 Top"));
        Assert.Equal(2, Count(output, "ads: showBanner"));
        Assert.Equal(2, Count(output, "MusicAudio plays"));
        Assert.Equal("soundButton active interactable=True sprite=SoundOn", Shown(output, "soundButton"));
        Assert.Equal("musicButton active interactable=True sprite=MusicOn", Shown(output, "musicButton"));
        Assert.Equal("vibrateButton active interactable=True sprite=vibrationOn", Shown(output, "vibrateButton"));
    }

    [Fact]
    public void MenuButtonsOpenAndCloseDialogsShareAndQuit()
    {
        // Each Play starts over from the menu.
        string output = Play("Setting", "show");
        Assert.Equal("settingDialog active", Shown(output, "settingDialog"));
        Assert.Equal("MainMenu inactive", Shown(output, "MainMenu"));

        output = Play("Setting", "SettingBack", "Exit", "show");
        Assert.Equal("settingDialog inactive", Shown(output, "settingDialog"));
        Assert.Equal("closeDialog active", Shown(output, "closeDialog"));
        Assert.Contains("ads: QuitAD", output);

        // No closes the quit dialog, and More and Share log their links. Yes quits, so the
        // trailing Play is never read and the output ends with quit.
        output = Play("Exit", "No", "More", "Share", "show", "Yes", "Play");
        Assert.Equal("closeDialog inactive", Shown(output, "closeDialog"));
        Assert.Equal("MainMenu active", Shown(output, "MainMenu"));
        Assert.Contains("open url https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en", output);
        Assert.Contains("share Mountain Bicycle Racing https://play.google.com/store/apps/details?id=com.example.bicycle.racing.offroad", output);
        Assert.EndsWith("quit\n", output);

        Assert.Contains("scene: LevelSelection", Play("Play"));
    }

    [Fact]
    public void EscapeOpensTheQuitDialogClosesItAndLeavesSettings()
    {
        // A first escape opens the quit dialog and a second closes it. From settings, escape
        // returns to the main menu without opening it.
        string output = Play("escape", "show");
        Assert.Equal("closeDialog active", Shown(output, "closeDialog"));

        output = Play("escape", "escape", "show");
        Assert.Equal("closeDialog inactive", Shown(output, "closeDialog"));
        Assert.Equal("MainMenu active", Shown(output, "MainMenu"));

        output = Play("Setting", "escape", "show");
        Assert.Equal("settingDialog inactive", Shown(output, "settingDialog"));
        Assert.Equal("closeDialog inactive", Shown(output, "closeDialog"));
        Assert.Equal("MainMenu active", Shown(output, "MainMenu"));
    }

    [Fact]
    public void SteeringChoiceIsSavedAndItsMarkerShownOnTheNextVisit()
    {
        // visits[0] is the empty text before the first header and visits[1] is the first menu.
        // visits[2] and visits[3] are the menus reached by escaping from level selection.
        string output = Play("UseButtons", "Play", "escape", "show", "UseAccelerometer", "Play", "escape", "show");
        string[] visits = output.Split("scene: MainMenu");
        Assert.Equal("ButtonSelected active", Shown(visits[2], "ButtonSelected"));
        Assert.Equal("TiltSelected inactive", Shown(visits[2], "TiltSelected"));
        Assert.Equal("TiltSelected active", Shown(visits[3], "TiltSelected"));
        Assert.Equal("ButtonSelected inactive", Shown(visits[3], "ButtonSelected"));
    }

    [Fact]
    public void SettingsMuteMusicNowSoundsNextSceneAndVibrationBuzzesWhenTurnedOn()
    {
        // The level commands are spread after the settings commands. VibrationChange twice turns
        // vibration off and then on, which buzzes once.
        string output = Play(["MusicChange", "SoundChange", "show", "VibrationChange", "VibrationChange", .. ToLevel1]);
        Assert.Equal("MusicAudio active mute=True", Shown(output, "MusicAudio"));
        Assert.Equal("musicButton active interactable=True sprite=MusicOff", Shown(output, "musicButton"));
        Assert.Equal("soundButton active interactable=True sprite=SoundOff", Shown(output, "soundButton"));
        // Turning sound off leaves the menu's SoundsController unmuted; the next scene plays it
        // muted.
        Assert.Equal("SoundsController active mute=False", Shown(output, "SoundsController"));
        Assert.Equal(1, Count(output, "vibrate"));
        Assert.Contains("scene: level1\nads: hideBanner\nads: HideAdmobInterstitial\nSoundsController plays, muted", output);

        output = Play("MusicChange", "MusicChange", "show");
        Assert.Equal("MusicAudio active mute=False", Shown(output, "MusicAudio"));
    }

    [Fact]
    public void FailedLevelBuzzesOnlyWhileVibrationIsOn()
    {
        // Vibration is on at start, so failing buzzes once; turned off, failing does not buzz.
        Assert.Equal(1, Count(Play([.. ToLevel1, "enter Ground"]), "vibrate"));
        Assert.Equal(0, Count(Play(["VibrationChange", .. ToLevel1, "enter Ground"]), "vibrate"));
    }

    [Fact]
    public void LevelSelectLocksLevelsAndLoadsTheChosenOneAfterLoading()
    {
        // After the first 0.1 s wait, Level2Btn is refused. After DisplayLoading, the panel shows
        // and the interstitial is asked for between 0.9 and 1.0 s, and level1 loads between 2.9
        // and 3.0 s.
        string output = Play("Play", "wait 0.1", "Level2Btn", "show", "DisplayLoading", "wait 0.9", "show", "wait 0.1", "show", "wait 1.9", "show", "wait 0.1");
        // shows[n] holds what was printed after the nth show, up to the next one.
        string[] shows = output.Split("\nLevelSelection timeScale=");
        Assert.Contains("Level2 is locked", shows[0]);
        Assert.Equal("Level1 active interactable=True sprite=selected", Shown(shows[1], "Level1"));
        Assert.Equal("Level2 active interactable=False sprite=UnSelected", Shown(shows[1], "Level2"));
        Assert.Equal("l2 active", Shown(shows[1], "l2"));
        Assert.DoesNotContain("ads: ShowInterstitail", shows[1]);
        Assert.Equal("LordingPanel active", Shown(shows[2], "LordingPanel"));
        Assert.Contains("ads: ShowInterstitail", shows[2]);
        Assert.DoesNotContain("scene: level1", shows[3]);
        Assert.Contains("scene: level1", shows[4]);
    }

    [Fact]
    public void UnlockedLevelsAreOpenAndTheHighestIsPreselected()
    {
        // Levels 2 and 3 are open before level selection loads, so Level3 is preselected and its
        // marker hidden. Picking Level2 moves the selection without locking Level3.
        string output = Play(OpenLevel2And3, "Play", "wait 0.1", "show", "Level2Btn", "show");
        string[] shows = output.Split("LevelSelection timeScale=1");
        Assert.Equal("Level3 active interactable=True sprite=selected", Shown(shows[1], "Level3"));
        Assert.Equal("l3 inactive", Shown(shows[1], "l3"));
        Assert.Equal("Level4 active interactable=False sprite=UnSelected", Shown(shows[1], "Level4"));
        Assert.Equal("Level2 active interactable=True sprite=selected", Shown(shows[2], "Level2"));
        Assert.Equal("Level3 active interactable=True sprite=UnSelected", Shown(shows[2], "Level3"));
        Assert.Equal("Level1 active interactable=True sprite=UnSelected", Shown(shows[2], "Level1"));
    }

    [Fact]
    public void InterstitialIsAskedForOncePerRun()
    {
        // Two trips to level1 in one run, but only one interstitial.
        string output = Play([.. ToLevel1, "Home", .. ToLevel1]);
        Assert.Equal(2, Count(output, "scene: level1"));
        Assert.Equal(1, Count(output, "ads: ShowInterstitail"));
    }

    [Fact]
    public void EscapeLeavesLevelSelectOnlyWhileNotLoading()
    {
        // Escape from level selection loads the menu a second time, but once loading has begun it
        // is ignored and the level still loads.
        Assert.Equal(2, Count(Play("Play", "escape"), "scene: MainMenu"));
        string output = Play("Play", "DisplayLoading", "escape", "wait 3");
        Assert.Equal(1, Count(output, "scene: MainMenu"));
        Assert.Contains("scene: level1", output);
    }

    [Fact]
    public void PauseFreezesTheLevelAndResumeGoesOn()
    {
        // Pause stops time, swaps the canvas for the pause dialog, and shows the banner before the
        // pause ad.
        string output = Play([.. ToLevel1, "Pause", "show"]);
        Assert.Contains("level1 timeScale=0", output);
        Assert.Equal("pauseDialog active", Shown(output, "pauseDialog"));
        Assert.Equal("mainCanvas inactive", Shown(output, "mainCanvas"));
        Assert.Contains("ads: showBanner\nads: PauseAD", output);

        // After Resume, escape pauses again (shows[1] starts "0"), and a second escape resumes
        // (shows[2] starts "1").
        output = Play([.. ToLevel1, "Pause", "Resume", "escape", "show", "escape", "show"]);
        string[] shows = output.Split("\nlevel1 timeScale=");
        Assert.StartsWith("0", shows[1]);
        Assert.Equal("pauseDialog active", Shown(shows[1], "pauseDialog"));
        Assert.StartsWith("1", shows[2]);
        Assert.Equal("pauseDialog inactive", Shown(shows[2], "pauseDialog"));
        Assert.Equal("mainCanvas active", Shown(shows[2], "mainCanvas"));
    }

    [Fact]
    public void EscapeCannotPauseAWonOrFailedLevel()
    {
        // After a win or a fail, escape does not pause.
        Assert.DoesNotContain("ads: PauseAD", Play([.. ToLevel1, "enter Goal", "escape"]));
        Assert.DoesNotContain("ads: PauseAD", Play([.. ToLevel1, "enter Ground", "escape"]));
    }

    [Fact]
    public void ReachingTheGoalWinsAndOpensTheNextLevel()
    {
        // Winning stops time and unlocks level 2. After PlayNextLevel and a 0.1 s wait, level
        // selection shows Level2 open and preselected.
        string output = Play([.. ToLevel1, "enter Goal", "show", "PlayNextLevel", "wait 0.1", "show"]);
        Assert.Contains("level1 timeScale=0", output);
        Assert.Equal("levelCompletePanel active", Shown(output, "levelCompletePanel"));
        Assert.Contains("ads: LevelCompleteAD", output);
        Assert.Equal("Level2 active interactable=True sprite=selected", Shown(output, "Level2"));
        Assert.Equal("l2 inactive", Shown(output, "l2"));
    }

    [Fact]
    public void WinningLevel10UnlocksNothing()
    {
        // Only level10 is saved, so level10 loads. Winning it adds no key, checked for level1 to
        // level11 except level10.
        string output = Play([() => { PlayerPrefs.SetInt("level10", 1); }, .. ToLevel1, "enter Goal"]);
        Assert.Contains("scene: level10", output);
        Assert.Contains("ads: LevelCompleteAD", output);
        Assert.All(Enumerable.Range(1, 11).Where(i => i != 10), i => Assert.False(PlayerPrefs.HasKey("level" + i)));
    }

    [Fact]
    public void TouchingTheGroundFailsTheLevelOnce()
    {
        // A second enter Ground prints the failure and its ad no second time.
        string output = Play([.. ToLevel1, "enter Ground", "enter Ground", "show"]);
        Assert.Contains("level1 timeScale=0", output);
        Assert.Equal("levelFailedPanel active", Shown(output, "levelFailedPanel"));
        Assert.Equal(1, Count(output, "levelFailed"));
        Assert.Equal(1, Count(output, "ads: LevelFailAd"));
    }

    [Fact]
    public void HittingTheGroundFailsOneSecondLaterUnlessWonFirst()
    {
        // Hitting the ground fails the level 1.0 s later, not at 0.9 s. A win within that second
        // prevents the failure even after 2 s more.
        string output = Play([.. ToLevel1, "hit Ground", "wait 0.9", "show", "wait 0.1", "show"]);
        string[] shows = output.Split("\nlevel1 timeScale=");
        Assert.Equal("levelFailedPanel inactive", Shown(shows[1], "levelFailedPanel"));
        Assert.Equal("levelFailedPanel active", Shown(shows[2], "levelFailedPanel"));

        output = Play([.. ToLevel1, "hit Ground", "enter Goal", "wait 2", "show"]);
        Assert.Equal("levelFailedPanel inactive", Shown(output, "levelFailedPanel"));
        Assert.Equal("levelCompletePanel active", Shown(output, "levelCompletePanel"));
    }

    [Fact]
    public void TimerCountsDownStopsWhilePausedAndFailsAtZero()
    {
        // After 5.5 s, 54.5 s remain and secs reads 54. Five paused seconds move nothing because
        // timeScale is 0. After 54.4 s more, 0.1 s remains and the level has not failed; 0.2 s
        // later the timer has run out.
        string output = Play([.. ToLevel1, "wait 5.5", "show", "Pause", "wait 5", "Resume", "show", "wait 54.4", "show", "wait 0.2", "show"]);
        string[] shows = output.Split("\nlevel1 timeScale=");
        Assert.Equal("secs active text=54", Shown(shows[1], "secs"));
        Assert.Equal("mins active text=00", Shown(shows[1], "mins"));
        Assert.Equal("secs active text=54", Shown(shows[2], "secs"));
        Assert.Equal("levelFailedPanel inactive", Shown(shows[3], "levelFailedPanel"));
        Assert.Equal("levelFailedPanel active", Shown(shows[4], "levelFailedPanel"));
        Assert.Equal("secs active text=00", Shown(shows[4], "secs"));
    }

    [Fact]
    public void TimeoutFailsEvenWhileCompletedButWaiting()
    {
        // The Action sets the flag between commands. enter Ground then does not fail the level,
        // but the 60 s timer still does.
        string output = Play([.. ToLevel1, () => { game_Manager.instance.completedButWaiting = true; }, "enter Ground", "show", "wait 61", "show"]);
        string[] shows = output.Split("\nlevel1 timeScale=");
        Assert.Equal("levelFailedPanel inactive", Shown(shows[1], "levelFailedPanel"));
        Assert.Equal("levelFailedPanel active", Shown(shows[2], "levelFailedPanel"));
    }

    [Fact]
    public void HomeGoesToTheMenuAndReloadRestartsTheLevel()
    {
        // level3 loads twice. 1.5 s into the reloaded level, secs reads 58 and timeScale is back
        // to 1, so Reload restarts the timer from 60 and undoes the win's pause.
        string output = Play([OpenLevel2And3, .. ToLevel1, "wait 5", "enter Goal", "Reload", "wait 1.5", "show"]);
        Assert.Equal(2, Count(output, "scene: level3"));
        Assert.Contains("level3 timeScale=1", output);
        Assert.Equal("levelCompletePanel inactive", Shown(output, "levelCompletePanel"));
        Assert.Equal("mainCanvas active", Shown(output, "mainCanvas"));
        Assert.Equal("secs active text=58", Shown(output, "secs"));

        // Home from a failed level loads the menu a second time.
        Assert.Equal(2, Count(Play([.. ToLevel1, "enter Ground", "Home"]), "scene: MainMenu"));
    }

    [Fact]
    public void ChangeCamCyclesInnerRightLeftAndMain()
    {
        // Each changeCam moves mainCam to the next spot: inner, right, left, then back to
        // mainPosition.
        string output = Play([.. ToLevel1, "changeCam", "show", "changeCam", "show", "changeCam", "show", "changeCam", "show"]);
        string[] shows = output.Split("\nlevel1 timeScale=");
        Assert.Equal("mainCam active position=(0, 1, 1)", Shown(shows[1], "mainCam"));
        Assert.Equal("mainCam active position=(5, 3, 0)", Shown(shows[2], "mainCam"));
        Assert.Equal("mainCam active position=(-5, 3, 0)", Shown(shows[3], "mainCam"));
        Assert.Equal("mainCam active position=(0, 5, -10)", Shown(shows[4], "mainCam"));
    }

    [Fact]
    public void SoundsPlayAtLoadAndOutsideTheMenuEveryTenSecondsFromOne()
    {
        // In the menu the sounds play once at load and not again within 12 s.
        Assert.Equal(1, Count(Play("wait 12"), "SoundsController plays"));

        // In the level, sounds play once at load, again 1.0 s later, not before 10.9 s, and again
        // at 11.0 s.
        string output = Play([.. ToLevel1, "wait 0.9", "show", "wait 0.1", "show", "wait 9.9", "show", "wait 0.1"]);
        // Keeps only what follows the level load, so the menu's play is not counted.
        string level = output.Split("scene: level1")[1];
        string[] shows = level.Split("\nlevel1 timeScale=");
        Assert.Equal(1, Count(shows[0], "SoundsController plays"));
        Assert.Equal(1, Count(shows[1], "SoundsController plays"));
        Assert.Equal(0, Count(shows[2], "SoundsController plays"));
        Assert.Equal(1, Count(shows[3], "SoundsController plays"));
    }

    [Fact]
    public void AdButtonsReachTheAdService()
    {
        Dictionary<string, string> calls = new Dictionary<string, string>
        {
            ["hideInterstitial"] = "HideAdmobInterstitial",
            ["requestAdmobRewarded"] = "RequestRewardBasedVideo test-admobRewardedVideo",
            ["showAdmobRewarded"] = "ShowRewardBasedVideo",
            ["showSmallNativeAd"] = "showNativeAds small",
            ["showmediumNativeAd"] = "showNativeAds medium",
            ["showlargeNativeAd"] = "showNativeAds large",
            ["showAdmobBanner"] = "showBanner",
            ["hideSmallNativeAd"] = "hideSmallNativeAd",
            ["hideMediumNativeAd"] = "hideMediumNativeAd",
            ["hideLargeNativeAd"] = "hideLargeNativeAd",
            ["hideAdmobBanner"] = "hideBanner",
            ["showAdmobInterstitial"] = "ShowInterstitail",
            ["showUnityAD"] = "ShowUnityADS",
            ["showHeyzap"] = "heyzapShow",
            ["showTestSuite"] = "showTestSuite",
        };
        // The keys are the commands, and the expected log is the values in the same enumeration
        // order.
        string output = Play(calls.Keys.ToArray());
        // Cuts at the start-up showBanner and drops that line, keeping only later ad lines. Each
        // command must therefore log exactly one ad line, in order.
        string[] afterStart = output.Substring(output.IndexOf("ads: showBanner")).Split('\n').Skip(1).Where(line => line.StartsWith("ads: ")).ToArray();
        Assert.Equal(calls.Values.Select(call => "ads: " + call), afterStart);
    }
}
