/*
 * Plays the car-service level by commands and checks the state it leaves: scene objects, the car's
 * freeze, static counters and saved settings. The player drives through triggers and collisions.
 * Timed events are bracketed by a wait just short of the moment and a further wait just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The car-service level, played through the start's Level scene.
/// </summary>
public class LevelTests : PlayTest
{
    /// <summary>
    /// Toggling GameOver is how the tests count showings of the game-over screen, and those
    /// showings drive the rate-us counter.
    /// </summary>
    const string ShowGameOver = "GameOver SetActive true";
    const string HideGameOver = "GameOver SetActive false";

    [Fact]
    public void RateUsShowsOnEveryThirdShowingUntilRated()
    {
        // Two showings leave the counter at 2. The third resets it to 0 and shows Rate_us, so the
        // prompt comes on every third showing.
        Play("scene Level", "wait 0.1", ShowGameOver, HideGameOver, ShowGameOver, HideGameOver);
        Assert.Equal(2, PlayerPrefs.GetInt("rate_us_popUp"));
        Assert.False(Shown("Rate_us"));
        Play(ShowGameOver);
        Assert.Equal(0, PlayerPrefs.GetInt("rate_us_popUp"));
        Assert.True(Shown("Rate_us"));

        // Once rate_us_status is 1, three more showings keep the counter at 0 and the prompt
        // hidden.
        PlayerPrefs.SetInt("rate_us_status", 1);
        Play("Rate_us SetActive false", HideGameOver, ShowGameOver, HideGameOver, ShowGameOver, HideGameOver, ShowGameOver);
        Assert.Equal(0, PlayerPrefs.GetInt("rate_us_popUp"));
        Assert.False(Shown("Rate_us"));
    }

    [Fact]
    public void PanelButtons()
    {
        // The camera is switched off and the time scale zeroed by hand so that Resume can be seen
        // restoring both.
        Play("scene Level", "PausePanel SetActive true", "MainCamera SetActive false", "wait 0.1");
        Time.timeScale = 0;
        Play("PausePanel Resume", "PausePanel VehicleSettingsClicked", "PausePanel StoreBtnClicked");
        Assert.True(Shown("MainCamera"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("ControlSettings"));
        Assert.True(Shown("Store"));

        GameObject player = Obj("Player");
        Time.timeScale = 0;
        // Replay reloads Level, so the Player found afterwards is a new object. Replay and Home
        // both set the time scale back to 1.
        Assert.Contains("scene loaded: Level", Play("GameOver Replay"));
        Assert.NotSame(player, Obj("Player"));
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Assert.Contains("scene loaded: MainMenu", Play("GameOver Home"));
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TrafficCarTakesARandomColourAndItsSpinStops()
    {
        // At 4.9 seconds the body wears one of the car's listed materials and the spin tweens
        // still run. By 5.1 all of them have stopped.
        Play("scene Level", "wait 4.9");
        CarColorChange car = Get<CarColorChange>("TrafficCar");
        Assert.Contains(Get<MeshRenderer>("TrafficCarBody").material, car.CarColorList);
        Assert.All(car.tweenRotaionList, tween => Assert.True(tween.enabled));
        Play("wait 0.2");
        Assert.All(car.tweenRotaionList, tween => Assert.False(tween.enabled));
    }

    [Fact]
    public void SettingsAndWallet()
    {
        Assert.True(Constants.isSoundOn());
        Assert.True(Constants.isMusicOn());
        Assert.Equal("tilt", Constants.GetVehicleControl());
        Constants.SetVehicleControl("steering");
        Assert.Equal("steering", Constants.GetVehicleControl());

        // SetTotalCash and SetTotalScore add to the stored sums. 50 + 30 - 20 leaves 60, and
        // spending 100 from 60 stops at 0. Scores of 10 + 5 give 15.
        Constants.SetTotalCash(50);
        Constants.SetTotalCash(30);
        Constants.ConsumeTotalCash(20);
        Assert.Equal(60, Constants.GetTotalCash());
        Constants.ConsumeTotalCash(100);
        Assert.Equal(0, Constants.GetTotalCash());
        Constants.SetTotalScore(10);
        Constants.SetTotalScore(5);
        Assert.Equal(15, Constants.GetTotalScore());

        Play("scene Level", "wait 0.1");
        Assert.Contains("sound: green_ring", Play("Player OnTriggerEnter GreenPointer_1"));
        // A value of 1 turns sound and music off. After that, rings, crashes and stars play no
        // sound.
        Constants.setSound(1);
        Constants.setMusic(1);
        Assert.False(Constants.isSoundOn());
        Assert.False(Constants.isMusicOn());
        Assert.DoesNotContain("sound:", Play("Player OnTriggerEnter GreenPointer_2", "Player OnCollisionEnter Hurdle", "Player OnTriggerEnter Star"));
    }

    [Fact]
    public void CrashFreezesTheCarAndShowsThePopUpLater()
    {
        // The crash at 0.1 seconds plays its sound and freezes the car at once. The pop-up is
        // still hidden 1.9 seconds after the crash and shown by 2.1.
        string shown = Play("scene Level", "wait 0.1", "Player OnCollisionEnter Hurdle", "wait 1.9");
        Assert.Contains("sound: car_crash", shown);
        Assert.True(Frozen());
        Assert.True(Shown("CrashedImg"));
        Assert.False(Shown("VehiclesBtn"));
        Assert.False(Shown("CrashPopUP"));
        Assert.True(UIManager.isPlayerDieOnce);
        Play("wait 0.2");
        Assert.True(Shown("CrashPopUP"));
    }

    [Fact]
    public void ContinueAfterACrashWithARewardedVideo()
    {
        // The rewarded video undoes the crash: pop-up and crash image hidden, car free again and
        // the vehicles button back.
        Play("scene Level", "wait 0.1", "Player OnCollisionEnter Hurdle", "wait 2.1", "CrashPopUP WatchVideoToContinue");
        Assert.False(Shown("CrashPopUP"));
        Assert.False(Shown("CrashedImg"));
        Assert.False(Frozen());
        Assert.True(Shown("VehiclesBtn"));
    }

    [Fact]
    public void GiveUpAfterACrash()
    {
        Play("scene Level", "wait 0.1", "Player OnCollisionEnter Hurdle", "wait 2.1", "CrashPopUP MsgChange \"Out of luck\"");
        Assert.Equal("Out of luck", Get<Text>("CrashMsg").text);
        Play("CrashPopUP BackBtn");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("CrashPopUP"));
    }

    [Fact]
    public void StationsRunInOrderToTheFinalDestination()
    {
        Play("scene Level", "wait 0.1");
        string[] stations = { "Paint", "Washing", "Lifter", "Oil", "Engine" };
        foreach (string station in stations)
        {
            // Only the current station's yellow ring is active, and the rings follow the order of
            // the stations array.
            Assert.Equal(new[] { "YellowRing_" + station }, Get<Level>("Level").TaskList.Where(t => t.activeSelf).Select(t => t.name));
            // Each station keeps the car frozen with its timer shown at 4.9 seconds after
            // entering, and releases it by 5.1.
            Play("Player OnTriggerEnter YellowRing_" + station, "wait 4.9");
            Assert.True(Frozen());
            Assert.True(Shown("TaskTimer"));
            Play("wait 0.2");
            Assert.False(Frozen());
            Assert.False(Shown("TaskTimer"));
        }
        // After the last station the car stands at speed 0 and the final destination appears.
        // Reaching it holds the car at the asserted position for about 6 seconds before
        // LevelComplete shows.
        Assert.Equal(0, Get<VehicleControl>("Player").speed);
        Assert.True(Shown("FinalDestination"));
        Play("Player OnTriggerEnter FinalDestination", "wait 5.9");
        Assert.True(Frozen());
        Assert.Equal("(-5.01, 0.50, -69.74)", Obj("Player").transform.localPosition.ToString());
        Assert.False(Shown("LevelComplete"));
        Play("wait 0.2");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void LeavingAStationStopsItsTimerAndLeavingTheLifterUnparentsTheCar()
    {
        // Leaving the paint ring 1.1 seconds in leaves its label at "1". Five seconds later the
        // car is still frozen and the ring still shown.
        Play("scene Level", "wait 0.1", "Player OnTriggerEnter YellowRing_Paint", "wait 1.1", "Player OnTriggerExit YellowRing_Paint", "wait 5");
        Assert.True(Frozen());
        Assert.Equal("1", Get<Text>("TaskTimer_lbl").text);
        Assert.True(Shown("YellowRing_Paint"));

        Obj("Player").transform.parent = Obj("Lifter").transform;
        Play("YellowRing_Lifter SetActive true", "Player OnTriggerExit YellowRing_Lifter");
        Assert.Null(Obj("Player").transform.parent);
    }

    [Fact]
    public void GatesOpenAndClose()
    {
        // The tween stub clamps its factor to 0 or 1, so after 1.1 seconds the gate values sit
        // exactly at their ends. Gate 2 waits for its own trigger, and leaving gate 1 lowers it.
        Play("scene Level", "wait 0.1", "Player OnTriggerEnter Gate_1", "wait 1.1");
        Assert.Equal(3, Obj("GateBar_1").transform.localPosition.y);
        Assert.Equal(90, Obj("TrafficGate_1").transform.localEulerAngles.z);
        Assert.Equal(0, Obj("GateBar_2").transform.localPosition.y);
        Play("Player OnTriggerExit Gate_1", "Player OnTriggerEnter Gate_2", "wait 1.1");
        Assert.Equal(0, Obj("GateBar_1").transform.localPosition.y);
        Assert.Equal(0, Obj("TrafficGate_1").transform.localEulerAngles.z);
        Assert.Equal(3, Obj("GateBar_2").transform.localPosition.y);
    }

    [Fact]
    public void RingsCountOnceAndStarsArePickedUp()
    {
        // The first trigger destroys the ring, so the repeat is not counted.
        Assert.Contains("sound: green_ring", Play("scene Level", "wait 0.1", "Player OnTriggerEnter GreenPointer_1", "Player OnTriggerEnter GreenPointer_1"));
        Assert.Equal(1, UIManager.RingCrossingCounter);
        Assert.Null(Obj("GreenPointer_1"));

        Assert.Contains("sound: star", Play("Player OnTriggerEnter Star"));
        Assert.Equal("(0.00, 1.00, 20.00)", Obj("StarParticles(Clone)").transform.position.ToString());
        Assert.Null(Obj("StarPickup"));
        Assert.Equal(1, UIController.LevelStar);
        Assert.True(UIManager.isStarCollect);
    }

    [Fact]
    public void LevelCompleteRewards()
    {
        // On level 3 the bonuses are 100 for the level, 50 for the star and 10 for the rings,
        // summing to 160, which also becomes the total score. Levels up to 4 are unlocked.
        Play("scene Level 3", "wait 0.1", "Player OnTriggerEnter GreenPointer_1", "Player OnTriggerEnter GreenPointer_2",
            "Player OnTriggerEnter Star", "LevelComplete SetActive true", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetFloat("Energy"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStars3"));
        Assert.Equal(4, PlayerPrefs.GetInt("TotalUnlockLevels"));
        Assert.Equal(new[] { "100", "50", "10", "160" },
            new[] { "LevelBonus_lbl", "StarBonus_lbl", "RingBonus_lbl", "TotalBonus_lbl" }.Select(l => Get<Text>(l).text));
        Assert.Equal(160, Constants.GetTotalScore());
        Assert.Contains("scene loaded: MainMenu", Play("LevelComplete NextPressed"));
    }

    [Fact]
    public void LevelCompleteKeepsTheBestAndCapsEnergy()
    {
        // Saved values better than this crash run's are kept: energy 10, stars 1 and 9 unlocked
        // levels. With no star or ring bonus the total is only the level's 100.
        PlayerPrefs.SetFloat("Energy", 10);
        PlayerPrefs.SetInt("LevelStars3", 1);
        PlayerPrefs.SetInt("TotalUnlockLevels", 9);
        Play("scene Level 3", "wait 0.1", "Player OnCollisionEnter Hurdle", "LevelComplete SetActive true", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetFloat("Energy"));
        Assert.Equal(0, UIController.LevelStar);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelStars3"));
        Assert.Equal(9, PlayerPrefs.GetInt("TotalUnlockLevels"));
        Assert.Equal("100", Get<Text>("TotalBonus_lbl").text);

        Play("scene Level 3", "wait 0.1", "Player OnTriggerEnter Star", "LevelComplete SetActive true", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStars3"));
    }

    [Fact]
    public void LuckyLevelBonus()
    {
        Play("scene Level 2", "LevelComplete SetActive true", "wait 0.1");
        Assert.Equal("on Level: 2", Get<Text>("BonusText").text);
        Assert.True(Get<Button>("Bonus_btn").interactable);
        Assert.False(Get<Image>("Locker").enabled);

        Play("GameStatePanel bonusClick", "GameStatePanel showRewardPOP");
        Assert.True(Shown("CongratsPanel"));
        int gold = Constants.GetTotalCash();
        Assert.Contains(gold, new[] { 100, 150, 200 });
        Assert.Equal("You have been awarded with " + gold + " Gold", Get<Text>("BonusMsg").text);
        Assert.Equal("gold_" + gold, Get<Image>("Inventory").sprite.name);

        // Claiming sets luckyLevelStatus0 and disables the button. The label moves on to level 4
        // with a capital O, unlike the lowercase label written at level completion.
        Play("GameStatePanel disableCongratsPanel", "GameStatePanel openStore");
        Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));
        Assert.Equal("On Level: 4", Get<Text>("BonusText").text);
        Assert.False(Get<Button>("Bonus_btn").interactable);
        Assert.False(Shown("CongratsPanel"));
        Assert.True(Shown("Store"));
    }

    [Fact]
    public void LuckyLevelLabelSkipsClaimedAndPassedLevelsAndUnlocksOnlyOnThem()
    {
        // Level 3 is not lucky, so the label points ahead to level 4. Once luckyLevelStatus1 is
        // set, it skips to level 6.
        Play("scene Level 3", "LevelComplete SetActive true", "wait 0.1");
        Assert.Equal("on Level: 4", Get<Text>("BonusText").text);
        Assert.False(Get<Button>("Bonus_btn").interactable);

        PlayerPrefs.SetInt("luckyLevelStatus1", 1);
        Play("scene Level 3", "LevelComplete SetActive true", "wait 0.1");
        Assert.Equal("on Level: 6", Get<Text>("BonusText").text);
    }
}
