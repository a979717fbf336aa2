/*
 * Level-complete screen. On enable it counts toward rate-us and adds energy. On Start it records
 * stars and unlocks, then computes the bonus shown and adds it to the saved score. NextPressed
 * returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI
{
    public Text levelBonus_lbl;
    public Text starCollectBonus_lbl;
    public Text ringBonus_lbl;
    public Text totalBonus_lbl;
    private int levelBonus = 0;
    private int starBonus = 0;
    private int ringBonus = 0;
    private int totalBonus = 0;
    public GameObject doubleBonusBtn;
    public AudioClip scoreCounter_Clip;

    /// <summary>
    /// Adds one energy per level-complete screen, up to 10, and counts the showing toward rate-us.
    /// </summary>
    void OnEnable()
    {
        // Once this class declares OnEnable, BaseUI's private OnEnable is not called, so Increment
        // is called here directly.
        Increment();
        print("Total Energy " + PlayerPrefs.GetFloat("Energy"));
        // The check comes before the add, so energy stops rising once the stored value reaches 10.
        if (PlayerPrefs.GetFloat("Energy") < 10)
            PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy") + 1);
    }

    // Use this for initialization
    void Start()
    {
        if (!UIManager.isPlayerDieOnce)
        {
            // A finishing star is added only if the player never died this run. PlayerController
            // adds one more for each Star pickup.
            UIController.LevelStar += 1;
        }
        LevelSelection.SetTotalUnlockLevels();
        // Keeps the best star count per level, so a lower result never overwrites a higher saved
        // one.
        if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
        {
            LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
        }

        UpdateUI();
    }
    void UpdateUI()
    {
        levelBonus = 100;

        if (UIManager.isStarCollect)
        {
            starBonus = 50;
        }
        else
        {
            starBonus = 0;
        }
        ringBonus = UIManager.RingCrossingCounter * 5;

        // Example: star collected and 4 rings passed gives 100 + 50 + 4×5 = 170, which
        // SetTotalScore adds to the stored total.
        totalBonus = levelBonus + starBonus + ringBonus;

        levelBonus_lbl.text = string.Empty + levelBonus;
        starCollectBonus_lbl.text = string.Empty + starBonus;
        ringBonus_lbl.text = string.Empty + ringBonus;
        totalBonus_lbl.text = string.Empty + totalBonus;
        Constants.SetTotalScore(totalBonus);
    }
    public void NextPressed()
    {
        Time.timeScale = 1.0f;
        // Home plays the button sound and loads MainMenu.
        Home();
    }
}
