/*
 * Holds the Inspector-edited level definitions and drives the active one. OnEnable publishes this
 * component through a static field. Update refreshes the health and gold HUD every frame.
 * CoroutineMissionObjective types the objective text letter by letter, then reveals the OK button.
 * TaskCompleted counts finished tasks. Once the count reaches the level's total, it clears the
 * level state and schedules DelayForLevelCompleteUI after a delay. That method hands completion to
 * GameControl and resets the counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

public class LevelManager : MonoBehaviour
{
    public LevelState levelState = LevelState.Default;
    public LevelType levelType = LevelType.Default;
    /// <summary>
    /// Assigned in OnEnable, so the most recently enabled LevelManager wins. TaskCompleted writes
    /// level state through this field rather than through this.
    /// </summary>
    public static LevelManager _levelManager;
    public LevelContent[] levels;
    private string story;
    private bool gameOver;
    [HideInInspector]
    public GameObject tempVehicle;
    [HideInInspector]
    public bool isDead = false;
    [HideInInspector]
    public int selectedLevelNo = 0;
    [HideInInspector]
    public int killCounter = 0;
    [HideInInspector]
    public bool isMissionStart = false;
    private int levelObjNo = 0;
    public PlayerState playerState = PlayerState.Walk;

    void OnEnable()
    {
        // Time.timeScale is global, so this clears any pause still in effect when the level loads.
        Time.timeScale = 1.0f;

        _levelManager = this;
    }
    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        // Runs every frame, so both HUD texts track health and saved gold without explicit update
        // calls. GameUI.Instance and PlayerDamage.Instance must exist.
        GameUI.Instance.healthTxt.text = PlayerDamage.Instance.playerHealth.ToString();
        GameUI.Instance.cashTxt.text = string.Empty + Constants.GetTotalCash();
    }

    public void CoroutineMissionObjective()
    {

        story = levels[selectedLevelNo].levelObjectiveText;
        print("Level Objective Index :" + selectedLevelNo);

        // StopAllCoroutines ends any typing still running on this component, so two objectives
        // never interleave their letters.
        StopAllCoroutines();
        StartCoroutine(ObjectiveText());
    }

    IEnumerator ObjectiveText()
    {
        GameUI.Instance.LevelObjtxt.text = string.Empty;
        foreach (char letter in story.ToCharArray())
        {                                  // For Each Alphabet
            GameUI.Instance.LevelObjtxt.text += letter;                    // Add Alphabet one by one
            if (SoundController.Instance != null)
            {
                SoundController.Instance.TypeWriterSound();
            }
            // At 0.03 s per letter, a 100-character objective takes about 3 seconds before the OK
            // button appears.
            yield return new WaitForSeconds(0.03f);
        }
        GameUI.Instance.okbutton.SetActive(true);
        yield return null;
    }

    public void TaskCompleted()
    {
        levels[selectedLevelNo].taskCounter++;
        GameUI.Instance.rmpgKillTxt.text = levels[selectedLevelNo].taskCounter.ToString();
        // Timed levels complete only while time remains. If the last task finishes with
        // timerCounter at 0, nothing is scheduled.
        if (levels[selectedLevelNo].isTimer)
        {
            // The count is compared with ==, so calls after the total has been reached schedule
            // nothing further.
            if (levels[selectedLevelNo].timerCounter > 0 &&
                levels[selectedLevelNo].taskCounter == levels[selectedLevelNo].totalTaskCount)
            {
                _levelManager.levels[_levelManager.selectedLevelNo].isTimer = false;
                _levelManager.levelState = LevelState.Default;
                Invoke("DelayForLevelCompleteUI", 2.5F);
            }
        }
        else if (levels[selectedLevelNo].isHostage)
        {
            if (levels[selectedLevelNo].taskCounter == levels[selectedLevelNo].totalTaskCount)
            {
                // Hostage levels release the hostages first and wait 4 s instead of 2.5 s before
                // completion.
                HostageSurvival.Instance.HostageRelase();
                _levelManager.levelState = LevelState.Default;
                Invoke("DelayForLevelCompleteUI", 4.0F);
            }
        }
        else
        {

            if (levels[selectedLevelNo].taskCounter == levels[selectedLevelNo].totalTaskCount)
            {
                _levelManager.levelState = LevelState.Default;
                Invoke("DelayForLevelCompleteUI", 2.5F);
            }
        }
    }

    void DelayForLevelCompleteUI()
    {
        PlayerDamage.Instance.arrow.SetActive(false);
        GameControl.manager.LevelComplete();
        // Resets progress so the level definition starts from zero if it is played again.
        levels[selectedLevelNo].taskCounter = 0;
    }
    /// <summary>
    /// Per-level settings edited in the Inspector. taskCounter holds runtime progress alongside
    /// them.
    /// </summary>
    [Serializable]
    public class LevelContent
    {
        public string levelName;
        public string levelObjectiveText;
        public string levelCompleteText;
        public string levelFailedText;
        public float timerCounter;
        public bool isTimer;
        public LevelType levelType;
        public int totalTaskCount;
        public int taskCounter;
        public GameObject wave;
        public bool isHostage;

    }
    public enum LevelState
    {
        Default,
        Start,
        Complete,
        Failed,
        RampageStart,
        FlyingMission
    }
    public enum LevelType
    {
        Default,
        Race,
        Fight,
        Snatch

    }

    public enum PlayerState
    {
        CarDrive,
        BikeDrive,
        Walk,
        Fly
    }

}
