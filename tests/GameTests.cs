/*
 * Plays the game end to end by loading scenes with Program.Load and sending the text commands a
 * player's actions map to ("wait", "click", "key", "pass", "drive", "hit", "ailap") through
 * Program.Do. Each test then checks scene objects, UI component state, PlayerPrefs, static fields
 * or what was written to Player.log. Small helpers find objects by name and read their Text,
 * Button or Image. Logged captures only the log output of one action, and Race and Win chain the
 * commands that start and finish a race. Engine and game state is static and carries over from one
 * test to the next, so tests seed or reset what they depend on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// The game keeps static state, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example host's scenes and commands, as a player would.</summary>
public class GameTests
{
    /// <summary>
    /// Program.Do's return value, an error text such as "no trigger complete", is dropped here, so
    /// tests that check it call Program.Do directly.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Do(command);
    }

    /// <summary>
    /// Tests read a null result as hidden or destroyed, and cast it to bool through Unity's
    /// implicit conversion, which gives false for null.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    static string Text(string name) => Find(name).GetComponent<Text>().text;

    static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;

    /// <summary>
    /// Returns the sprite's name, so assertions compare names like "sound_off" rather than sprite
    /// objects.
    /// </summary>
    static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;

    /// <summary>What the game logs to Player.log while act runs.</summary>
    static string Logged(Action act)
    {
        // Taking the length before act means only the bytes act appends are returned, not earlier
        // tests' output; a log that does not exist yet counts as length 0.
        long start = File.Exists("Player.log") ? new FileInfo("Player.log").Length : 0;
        act();
        using var log = File.OpenRead("Player.log");
        log.Position = start;
        return new StreamReader(log).ReadToEnd();
    }

    static void Race(int level, string difficulty)
    {
        // The first 0.1 s wait comes before any click, and the last lets the newly loaded race
        // scene advance before the caller inspects it.
        Program.Load(1);
        Do("wait 0.1", "click play", "click level_" + level, "click " + difficulty, "wait 0.1");
    }

    /// <summary>Passes the finish once a lap, 5 s apart, then waits for the win panel.</summary>
    static void Win(int laps)
    {
        // Win(3) passes the finish at 0, 5.1 and 10.2 s. The 5.1 s gaps clear the lockout in which
        // a repeated pass answers "no trigger complete". The final 1.6 s wait outlasts the win
        // panel's delay, which falls between 1.4 and 1.6 s.
        for (int lap = 1; lap < laps; lap++) Do("pass complete", "wait 5.1");
        Do("pass complete", "wait 1.6");
    }

    [Fact]
    public void LoadingFillsItsSliderThenLoadsTheMenu()
    {
        Program.Load(0);
        Do("wait 1");
        // After 1 s the slider holds 9.6 and the label shows "9%", so the percentage drops the
        // fraction.
        Assert.Equal(9.6f, Find("slider").GetComponent<Slider>().value, 3);
        Assert.Equal("9%", Text("percent"));
        // The scene is still 0 at 10 s and becomes 1 by 10.5 s.
        Do("wait 9");
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SoundMutesAndUnmutesAndAMutedGameComesBackMuted()
    {
        // AudioListener.volume is static and may have been left muted, so it is set to 1 before
        // the menu loads.
        AudioListener.volume = 1;
        Program.Load(1);
        Do("wait 0.1", "click Sound");
        Assert.Equal((0f, "sound_off"), (AudioListener.volume, Sprite("Sound")));
        Do("click Sound");
        Assert.Equal((1f, "sound_on"), (AudioListener.volume, Sprite("Sound")));
        // Mutes, enters a race, leaves through Pause then Menu, and waits 11 s, which covers the
        // more than 10 s the loading scene takes before the menu returns.
        Do("click Sound", "click play", "click level_1", "click easy", "click Pause", "click Menu", "wait 11");
        Assert.Equal((1, 0f, "sound_off"), (Application.loadedLevel, AudioListener.volume, Sprite("Sound")));
        Do("click Sound");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void EscapeAsksToQuitNoHidesTheQuestionYesQuits()
    {
        Program.Load(1);
        Assert.Contains("AdsManager.ShowApLovinRewardedVideo", Logged(() => Do("wait 0.1", "key Escape")));
        Assert.True(Find("quitshow"));
        Do("click quitno");
        Assert.Null(Find("quitshow"));
        Assert.False(Engine.quit);
        Do("key Escape", "click quityes");
        Assert.True(Engine.quit);
        // Engine.quit is static, so it is cleared so that later tests do not see a quit game.
        Engine.quit = false;
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Program.Load(1);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Logged(() => Do("click more")));
    }

    [Fact]
    public void MenuNavigatesBetweenTheMenuTheLevelsAndTheirDifficulties()
    {
        string[] modes = { "makm_mode", "mcac_mode", "jone_mode", "jimmy_mode", "mical_mode" };
        PlayerPrefs.SetInt("levels", 5);
        Program.Load(1);
        Do("wait 0.1", "click play");
        // Play swaps the menu and LiveMenu for the level selection, and back reverses it.
        Assert.Equal((true, false, false), ((bool)Find("selection"), (bool)Find("menu"), (bool)Find("LiveMenu")));
        Do("click back");
        Assert.Equal((false, true, true), ((bool)Find("selection"), (bool)Find("menu"), (bool)Find("LiveMenu")));
        // Choosing level 3 shows only the third mode panel and hides the selection. backmodes
        // hides every mode panel, and LevelSelection reopens the last one chosen.
        Do("click play", "click level_1", "click backmodes", "click level_3");
        Assert.Equal(new[] { "jone_mode" }, modes.Where(m => Find(m)));
        Assert.Null(Find("selection"));
        Do("click backmodes");
        Assert.DoesNotContain(modes, m => Find(m));
        Do("click LevelSelection");
        Assert.Equal(new[] { "jone_mode" }, modes.Where(m => Find(m)));
    }

    [Theory]
    [InlineData(5, "easy", 1)]
    [InlineData(2, "medium", 2)]
    [InlineData(3, "hard", 3)]
    public void ADifficultySetsTheLapsAndLoadsTheLevelsRace(int level, string difficulty, int laps)
    {
        PlayerPrefs.SetInt("levels", 5);
        // With "level"+n at 2, hard can be clicked. Lap counts are 1, 2 and 3 for easy, medium and
        // hard, and the race scene is level + 1, so level 5 loads scene 6.
        PlayerPrefs.SetInt("level" + level, 2);
        Race(level, difficulty);
        Assert.Equal((level + 1, laps, level), (Application.loadedLevel, main_manu.LapSystem, main_manu.levelNo));
    }

    [Fact]
    public void OfTwoLevelsPressedTheLastLoads()
    {
        PlayerPrefs.SetInt("levels", 2);
        Program.Load(1);
        // The level pressed last decides the race: level 1 on easy loads scene 2.
        Do("wait 0.1", "click play", "click level_2", "click backmodes", "click level_1", "click easy");
        Assert.Equal((2, 1), (Application.loadedLevel, main_manu.levelNo));
    }

    [Fact]
    public void LevelsOpenAsTheStoredLevelGrowsWhichOnlyAThreeLapWinRaises()
    {
        PlayerPrefs.SetInt("levels", 3);
        PlayerPrefs.SetInt("level3", 2);
        PlayerPrefs.SetInt("level1", 2);
        Program.Load(1);
        Do("wait 0.1", "click play");
        // With "levels" at 3, the buttons for levels 2 and 3 can be pressed while those for 4 and
        // 5 cannot.
        Assert.Equal(new[] { true, true, false, false }, new[] { 2, 3, 4, 5 }.Select(n => Interactable("level_" + n)));
        Race(3, "easy");
        // An easy win on level 3 leaves "levels" at 3, a three-lap win on level 3 raises it to 4,
        // and a three-lap win on level 1 leaves it at 4.
        Win(1);
        Assert.Equal(3, PlayerPrefs.GetInt("levels"));
        Race(3, "hard");
        Win(3);
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
        Race(1, "hard");
        Win(3);
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void EachWinOpensTheLevelsNextDifficultyUpToFive()
    {
        PlayerPrefs.SetInt("levels", 2);
        PlayerPrefs.SetInt("level2", 0);
        Program.Load(1);
        Do("wait 0.1", "click play", "click level_2");
        // At 0, only easy is open for the level.
        Assert.Equal((false, false), (Interactable("medium"), Interactable("hard")));
        Do("click easy");
        Win(1);
        // The easy win stores 1, which opens medium but not hard.
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        Program.Load(1);
        Do("wait 0.1", "click play", "click level_2");
        Assert.Equal((true, false), (Interactable("medium"), Interactable("hard")));

        // At 5 a win stores no higher value, and hard still loads level 2's scene, 3.
        PlayerPrefs.SetInt("level2", 5);
        Race(2, "easy");
        Win(1);
        Assert.Equal(5, PlayerPrefs.GetInt("level2"));
        // Five is more than the two buttons: the menu goes on.
        Race(2, "hard");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void TheCountdownHoldsBothCarsForFiveSeconds()
    {
        Race(1, "easy");
        var ai = Find("Opponent").GetComponent<RCCAICarController>();
        var brake = Find("brake").GetComponent<RCCUIController>();
        Do("wait 1.1");
        // At 1.1 s the "3" of the countdown shows and its sound plays.
        Assert.True(Find("Count_3") && Find("Sound_Three").GetComponent<AudioSource>().isPlaying);
        // The brake is zeroed here, yet by 4.1 s it reads 5 again, with the opponent's AI off and
        // "Go" shown; after 5.2 s the AI runs, "Go" is gone and a zeroed brake stays at 0.
        brake.input = 0;
        Do("wait 3");
        Assert.Equal((false, true, 5f), (ai.enabled, (bool)Find("Go"), brake.input));
        Do("wait 1");
        brake.input = 0;
        Do("wait 0.1");
        Assert.Equal((true, false, 0f), (ai.enabled, (bool)Find("Go"), brake.input));
    }

    [Theory]
    [InlineData("easy", "130", 200f)]
    [InlineData("medium", "160", 300f)]
    [InlineData("hard", "200", 400f)]
    public void EachDifficultyHasItsTopSpeeds(string difficulty, string player, float opponent)
    {
        PlayerPrefs.SetInt("level1", 2);
        Race(1, difficulty);
        // Driving at 300 after the countdown shows the player's cap for the difficulty (130, 160
        // or 200), and the opponent's maximum speed is 200, 300 or 400.
        Do("wait 5.1", "drive 300");
        Assert.Equal((player, opponent), (Text("Speed"), Find("Opponent").GetComponent<RCCAICarController>().maximumSpeed));
    }

    [Fact]
    public void LapsCountAtTheFinishAndTheLastShowsTheWinPanel()
    {
        PlayerPrefs.SetInt("level1", 2);
        Race(1, "medium");
        // Passing "aaa" removes "stopcube", so a second pass finds no trigger.
        Do("pass aaa");
        Assert.Null(Find("stopcube"));
        Assert.Equal("no trigger aaa", Program.Do("pass aaa"));
        Do("pass complete");
        Assert.Equal("1/2", Text("laps"));
        Assert.Equal("no trigger complete", Program.Do("pass complete"));
        // Lap 1 counts at 0 s, and a pass 4.9 s later would still be too soon. At 5.1 s lap 2
        // counts, and the win panel appears between 1.4 and 1.6 s after that, with the time scale
        // frozen at 0.
        Do("wait 4.9");
        Assert.Null(Find("finish"));
        Do("wait 0.2", "pass complete", "wait 1.4");
        Assert.Equal("2/2", Text("laps"));
        Assert.Null(Find("level_complete"));
        Assert.Contains("AdsManager.ShowUnityAddAndAdmob", Logged(() => Do("wait 0.2")));
        Assert.True(Find("level_complete"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheOpponentReachingTheLapTargetShowsTheFailPanel()
    {
        PlayerPrefs.SetInt("level1", 2);
        Race(1, "medium");
        // The countdown ends at 5.1 s. The first opponent lap shows nothing, and the second
        // reaches medium's two laps. The fail panel appears between 2.9 and 3.1 s after that.
        Do("wait 5.1", "ailap", "wait 3.1");
        Assert.Null(Find("level_fail"));
        Do("ailap", "wait 2.9");
        Assert.Null(Find("level_fail"));
        Assert.Contains("AdsManager.ShowHeyzappUnityAndAdmob", Logged(() => Do("wait 0.2")));
        Assert.True(Find("level_fail"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTheRaceAndItsSound()
    {
        Race(1, "easy");
        Assert.Contains("AdsManager.ShowHeyzapAdmobUnity", Logged(() => Do("wait 0.1", "click Pause")));
        // Pause sets the time scale to 0 and pauses audio, and Resume undoes both. Restart reloads
        // scene 2, destroying the old Player. Menu loads scene 0, also with time and sound
        // restored.
        Assert.Equal((true, 0f, true), ((bool)Find("level_pause"), Time.timeScale, AudioListener.pause));
        Do("click Resume");
        Assert.Equal((false, 1f, false), ((bool)Find("level_pause"), Time.timeScale, AudioListener.pause));
        var car = Find("Player");
        Do("click Pause", "click Restart");
        Assert.Equal((false, 2, 1f, false), ((bool)car, Application.loadedLevel, Time.timeScale, AudioListener.pause));
        Do("wait 0.1", "click Pause", "click Menu");
        Assert.Equal((0, 1f, false), (Application.loadedLevel, Time.timeScale, AudioListener.pause));
    }

    [Fact]
    public void NextMakesTheRaceHarderOrMovesToTheNextLevel()
    {
        PlayerPrefs.SetInt("levels", 5);
        PlayerPrefs.SetInt("level1", 2);
        PlayerPrefs.SetInt("level5", 2);
        Race(1, "easy");
        Win(1);
        Do("click Next");
        // Next after easy on level 1 reruns the same scene with 2 laps. After hard it moves to
        // level 2 with 1 lap, in scene 3. After hard on level 5 it asks for scene 7, which logs an
        // error and leaves scene 6 loaded.
        Assert.Equal((2, 2, 1), (Application.loadedLevel, main_manu.LapSystem, main_manu.levelNo));
        Race(1, "hard");
        Win(3);
        Do("click Next");
        Assert.Equal((3, 1, 2), (Application.loadedLevel, main_manu.LapSystem, main_manu.levelNo));
        Race(5, "hard");
        Win(3);
        Assert.Contains("Error: Scene 7", Logged(() => Do("click Next")));
        Assert.Equal(6, Application.loadedLevel);
    }

    [Theory]
    [InlineData(5, 2000000f)]
    [InlineData(20, 300000f)]
    [InlineData(30, 200000f)]
    [InlineData(40, 100000f)]
    [InlineData(55, 70000f)]
    [InlineData(100, 30000f)]
    public void AHitPushesTheCarBackHarderTheSlowerTheOpponent(int kmh, float force)
    {
        Race(1, "easy");
        Do("hit " + kmh);
        // Expected z velocity is the force divided by 1500, times 0.02, negated. At 20 km/h:
        // 300000 / 1500 × 0.02 = 4, so −4.
        Assert.Equal(-force / 1500f * 0.02f, Find("Player").GetComponent<Rigidbody>().velocity.z, 3);
    }

    [Fact]
    public void TheCameraEndsBehindAndAboveTheCarLookingAtIt()
    {
        Race(1, "easy");
        Do("wait 3");
        Transform camera = Find("Camera").transform, car = Find("Player").transform;
        Vector3 to = car.position - camera.position, look = camera.forward;
        // After 3 s the camera sits 10 units behind the car in z at height 5.
        Assert.Equal((-10f, 5f), ((float)Math.Round(to.z * -1, 1), (float)Math.Round(camera.position.y, 1)));
        // The forward vector's dot product with the unit direction to the car is 1, so the camera
        // points straight at it.
        Assert.Equal(1f, (look.x * to.x + look.y * to.y + look.z * to.z) / to.magnitude, 3);
    }

    [Fact]
    public void AWheelTurnsTenDegreesAFrame()
    {
        Race(1, "easy");
        Transform wheel = Find("wheel").transform;
        float before = wheel.eulerAngles.x;
        Engine.Frame(1f / 60f);
        // One 1/60 s frame adds 10°, and the modulo matches eulerAngles wrapping past 360.
        Assert.Equal((before + 10f) % 360f, wheel.eulerAngles.x, 3);
    }

    [Fact]
    public void TimedObjectActivatorActsAfterEachDelayWhileTimeRuns()
    {
        // An empty builder makes scene 9 hold only the objects this test creates, which
        // ReloadLevel then reloads.
        SceneManager.builders[9] = () => { };
        Program.Load(9);
        GameObject shown = new GameObject("shown"), hidden = new GameObject("hidden"), gone = new GameObject("gone");
        shown.SetActive(false);
        TimedObjectActivator.Entry Entry(GameObject target, TimedObjectActivator.Action action, float delay) =>
            new TimedObjectActivator.Entry { target = target, action = action, delay = delay };
        new GameObject("timer").AddComponent<TimedObjectActivator>().entries.entries = new[]
        {
            Entry(shown, TimedObjectActivator.Action.Activate, 1f),
            Entry(hidden, TimedObjectActivator.Action.Deactivate, 1f),
            Entry(gone, TimedObjectActivator.Action.Destroy, 2f),
            Entry(null, TimedObjectActivator.Action.ReloadLevel, 3f),
        };
        // With the time scale at 0, the 4 s wait fires no entry. After time resumes, the activate
        // and deactivate entries act by 1.1 s, the destroy entry by 2.1 s, and the reload by 3.1
        // s, which removes "shown" and keeps scene 9.
        Time.timeScale = 0;
        Do("wait 4");
        Assert.Equal((false, true, true), (shown.activeSelf, hidden.activeSelf, (bool)gone));
        Time.timeScale = 1;
        Do("wait 1.1");
        Assert.Equal((true, false, true), (shown.activeSelf, hidden.activeSelf, (bool)gone));
        Do("wait 1");
        Assert.False(gone);
        Do("wait 1");
        Assert.False(shown);
        Assert.Equal(9, Application.loadedLevel);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TimedObjectDestructorDestroysItsObjectAndDetachedChildrenOutliveIt(bool detach)
    {
        SceneManager.builders[9] = () => { };
        Program.Load(9);
        GameObject parent = new GameObject("parent"), child = new GameObject("child");
        child.transform.parent = parent.transform;
        // Program.Set writes the component's m_DetachChildren field. The parent is destroyed
        // between 0.9 and 1.1 s, and the child survives only when detached.
        Program.Set(parent.AddComponent<TimedObjectDestructor>(), "m_DetachChildren", detach);
        Do("wait 0.9");
        Assert.True(parent);
        Do("wait 0.2");
        Assert.Equal((false, detach), ((bool)parent, (bool)child));
    }

    [Fact]
    public void TheScreensAndDemoButtonsMakeTheirAdCalls()
    {
        // Each Logged call isolates the ad call of one screen or button.
        Assert.Contains("AdsManager.ShownativeaddLargeTopRight", Logged(() => { Program.Load(0); Do("wait 0.1"); }));
        Assert.Contains("AdsManager.ShowInterstitial", Logged(() => { Program.Load(1); Do("wait 0.1"); }));
        Assert.Contains("AdsManager.nativeadd", Logged(() => Do("click NativeLarge")));
        Assert.Contains("AdsManager.ShownativeaddsmallTopLeft", Logged(() => Do("click NativeSmall")));
        Assert.Contains("AdsManager.ShownativeaddsmallTopCentre", Logged(() => Do("click play", "click level_1", "click easy", "wait 0.1")));
    }
}
