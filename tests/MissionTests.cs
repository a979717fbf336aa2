/*
 * Plays the mission scenes by commands and checks the typed objective, the health and cash
 * readouts, and when a level counts as complete. It reads the selected level's content through
 * Level().
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The mission level, played through the start's Mission scene.
/// </summary>
public class MissionTests : PlayTest
{
    /// <summary>
    /// Read on each call, so it reflects whichever Mission scene was loaded last.
    /// </summary>
    static LevelManager.LevelContent Level()
    {
        LevelManager manager = Get<LevelManager>("LevelManager");
        return manager.levels[manager.selectedLevelNo];
    }

    [Fact]
    public void ObjectiveIsTypedLetterByLetterThenOk()
    {
        string shown = Play("scene Mission", "LevelManager CoroutineMissionObjective", "wait 0.3");
        Assert.Contains("sound: typewriter", shown);
        Assert.True(Get<Text>("LevelObjTxt").text.Length > 5);
        // xUnit's StartsWith takes the expected start first, so this checks that the shown text is
        // a prefix of the full objective.
        Assert.StartsWith(Get<Text>("LevelObjTxt").text, Level().levelObjectiveText);
        Assert.NotEqual(Level().levelObjectiveText, Get<Text>("LevelObjTxt").text);
        Assert.False(Shown("OkButton"));
        Play("wait 2");
        Assert.Equal(Level().levelObjectiveText, Get<Text>("LevelObjTxt").text);
        Assert.True(Shown("OkButton"));
    }

    [Fact]
    public void HudFollowsHealthAndCash()
    {
        Constants.SetTotalCash(70);
        Play("scene Mission", "wait 0.1");
        Get<PlayerDamage>("Player").playerHealth = 55;
        Play("wait 0.1");
        Assert.Equal("55", Get<Text>("HealthTxt").text);
        Assert.Equal("70", Get<Text>("CashTxt").text);
    }

    [Fact]
    public void LevelCompletesAtItsTotal()
    {
        // The panel is still hidden 2.4 seconds after the third task and shown by 2.6. The task
        // counter is then back at 0.
        Play("scene Mission 1", "wait 0.1", "LevelManager TaskCompleted", "LevelManager TaskCompleted", "LevelManager TaskCompleted", "wait 2.4");
        Assert.Equal("3", Get<Text>("RmpgKillTxt").text);
        Assert.False(Shown("LevelCompletePanel"));
        Play("wait 0.2");
        Assert.True(Shown("LevelCompletePanel"));
        Assert.False(Shown("Arrow"));
        Assert.Equal(0, Level().taskCounter);
    }

    [Fact]
    public void TimedLevelCompletesOnlyWithTimeLeft()
    {
        Play("scene Mission 2", "wait 0.1", "LevelManager TaskCompleted", "LevelManager TaskCompleted", "wait 3");
        Assert.False(Level().isTimer);
        Assert.True(Shown("LevelCompletePanel"));

        // With the timer at 0, two tasks no longer complete mission 2. Restoring 60 seconds and
        // adding a third task still shows no panel, though the counter reaches 3.
        Play("scene Mission 2", "wait 0.1");
        Level().timerCounter = 0;
        Play("LevelManager TaskCompleted", "LevelManager TaskCompleted", "wait 3");
        Assert.False(Shown("LevelCompletePanel"));
        Level().timerCounter = 60;
        Play("LevelManager TaskCompleted", "wait 3");
        Assert.False(Shown("LevelCompletePanel"));
        Assert.Equal(3, Level().taskCounter);
    }

    [Fact]
    public void HostageIsReleasedBeforeTheLongerWait()
    {
        // The cage goes as soon as the task is done, while the panel waits between 3.9 and 4.1
        // seconds.
        Play("scene Mission 3", "wait 0.1", "LevelManager TaskCompleted");
        Assert.False(Shown("Cage"));
        Play("wait 3.9");
        Assert.False(Shown("LevelCompletePanel"));
        Play("wait 0.2");
        Assert.True(Shown("LevelCompletePanel"));
    }
}
