/*
 * Checks the in-level dialog flow of GameDialogs: the mission dialog, pause and resume, the time
 * limit, success rewards with scene loads, and failure. It reads active flags, Time.timeScale,
 * PlayerPrefs and the TimeController's text. Timer looks up the TimeController on the
 * MainCamera-tagged object each time it is read, so it follows whichever scene Level last built.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : GameTest
{
    static TimeController Timer => GameObject.FindWithTag("MainCamera").GetComponent<TimeController>();

    [Fact]
    public void MissionDialogHoldsTimerUntilPlayShowsControls()
    {
        GameDialogs d = Level(3);
        Assert.True(d.missiondialog.activeSelf && !d.gearpad.activeSelf && !d.btn_Paused.activeSelf);
        // While the mission dialog is open, a full second passes with the timer still full; half a
        // second after Play it reads one less.
        Host.Run(1);
        Assert.Equal("80/80", Timer.timeTM.text);
        d.Play();
        Host.Run(0.5f);
        Assert.Equal("79/80", Timer.timeTM.text);
        Assert.True(!d.missiondialog.activeSelf && d.gearpad.activeSelf && d.racepad.activeSelf && d.map.activeSelf && d.joy_stick.activeSelf);
        PlayerPrefs.SetInt("truckNo", 1);
        // With truckNo 1, Play in scene 5 shows arrow[1] and hides the map.
        d = Level(5);
        d.Play();
        Assert.True(d.arrow[1].activeSelf && !d.arrow[0].activeSelf && !d.map.activeSelf);
    }

    [Fact]
    public void PauseButtonAndAndroidEscapeStopTimeAndResumeRestores()
    {
        GameDialogs d = Level(3);
        d.Play();
        Host.Click(d.btn_Paused);
        Assert.True(d.paused.activeSelf && !d.gearpad.activeSelf && TimeController.isGamePaused);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("MoPub showBanner", Host.Logs);
        d.Btn_Resume();
        Assert.True(!d.paused.activeSelf && d.gearpad.activeSelf && d.btn_Paused.activeSelf && !TimeController.isGamePaused);
        Assert.Equal(1, Time.timeScale);
        // On Android, Escape must pause the same way as the pause button.
        Host.SetPlatform(RuntimePlatform.Android);
        Host.Press(KeyCode.Escape);
        Assert.True(d.paused.activeSelf && !d.btn_Paused.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TimerRunsOutOnceIntoTimesUp()
    {
        GameDialogs d = Level(3);
        d.Play();
        // 80.1 seconds is just past the 80 shown in the timer text. The extra second afterwards
        // checks that the times-up sound plays only once.
        Host.Run(80.1f);
        Assert.True(d.timesup.activeSelf && TimeController.isTimeOver && !d.gearpad.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Run(1);
        Assert.Single(d.audio.oneShots);
    }

    [Fact]
    public void SuccessRaisesSavesAndNextRestartMainLoad()
    {
        // LevelOpen is raised to the scene number but not lowered: 2 becomes 5 here, while 7 stays
        // 7 below. The first success turns Cash 1000 into 3000 with PocketMoney 100. The second
        // leaves Cash at 5000 and brings PocketMoney to 200.
        PlayerPrefs.SetInt("LevelOpen", 2);
        PlayerPrefs.SetInt("Cash", 1000);
        GameDialogs d = Level(5);
        d.Dia_Success();
        Assert.True(d.success.activeSelf && d.allBG.activeSelf && !d.gearpad.activeSelf);
        Assert.Equal((5, 3000, 100, 0f), (PlayerPrefs.GetInt("LevelOpen"), PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("PocketMoney"), Time.timeScale));
        PlayerPrefs.SetInt("LevelOpen", 7);
        PlayerPrefs.SetInt("Cash", 5000);
        d.Dia_Success();
        Assert.Equal((7, 5000, 200), (PlayerPrefs.GetInt("LevelOpen"), PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("PocketMoney")));
        // Next loads scene 6 from scene 5. Restart reloads scene 3 and sets GamePlayAd to 1. Main
        // loads scene 0.
        d.Btn_Next();
        Host.Frame();
        Assert.Equal(6, Application.loadedLevel);
        Level(3).Btn_Restart();
        Host.Frame();
        Assert.Equal((3, 1), (Application.loadedLevel, PlayerPrefs.GetInt("GamePlayAd")));
        Level(3).Btn_Main();
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FailedAndGameOverHideControlsAndStopTimer()
    {
        GameDialogs d = Level(3);
        d.Play();
        // Failing freezes the timer at 80/80 but leaves Time.timeScale at 1, unlike times up.
        d.Dia_Failed();
        Host.Run(1);
        Assert.True(d.failed.activeSelf && !d.gearpad.activeSelf && !d.btn_Paused.activeSelf);
        Assert.Equal(("80/80", 1f), (Timer.timeTM.text, Time.timeScale));
        d.Dia_GameOver();
        Assert.True(d.gameover.activeSelf && d.allBG.activeSelf);
    }
}
