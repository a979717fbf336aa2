/*
 * Tracks bonus "lucky" levels listed in luckyLevels. A PlayerPrefs key per array index records
 * whether that bonus has been claimed. On Start, the first unclaimed entry is chosen and its level
 * shown. A level-clear panel on that exact level unlocks the bonus button. showRewardPOP draws and
 * pays a random gold award. disableCongratsPanel marks the entry claimed and moves to the next
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : MonoBehaviour
{
    public GameObject ref_HandPointing;
    public AudioClip CoinSound;
    public int[] luckyLevels;
    private int selectedLevel;
    private int levelStatus;
    private int currentLuckyLevel;
    public Text ref_BonusText;
    public Text ref_bonusMsg;
    public Button ref_Bonus_btn;
    public GameObject ref_congratsPanel;
    public Image ref_Locker;
    public Image ref_inventory;
    public Sprite[] ref_inventorySprites;
    private int luckyNo;
    private int luckyIndex;
    public bool isLevelClearState = false;
    private SoundController soundController;
    #region lucky coins Resources

    void setLuckyLevelStatus()
    {
        selectedLevel = UIController.SelectedLevel;
        // The first entry in array order that is at or above the selected level and still
        // unclaimed wins. Example: with {5,10,15}, level 7 and index 1 unclaimed, entry 0 is
        // skipped because 7 > 5, and "on Level: 10" is shown. If nothing matches, luckyIndex stays
        // 0 and the label is left unchanged.
        for (int levelCounter = 0; levelCounter < luckyLevels.Length; levelCounter++)
        {
            levelStatus = (PlayerPrefs.GetInt("luckyLevelStatus" + levelCounter, 0));
            if (selectedLevel <= luckyLevels[levelCounter] && levelStatus == 0)
            {
                luckyIndex = levelCounter;
                currentLuckyLevel = luckyLevels[levelCounter];
                ref_BonusText.text = "on Level: " + currentLuckyLevel;
                updateBonusStatus();
                break;
            }
        }
    }
    void updateBonusStatus()
    {
        // Only a panel flagged as the level-clear screen can unlock the bonus. Other instances
        // just display the upcoming level.
        if (!isLevelClearState)
            return;
        if (selectedLevel == luckyLevels[luckyIndex])
        {
            ref_Bonus_btn.interactable = true;
            if (ref_HandPointing != null)
            {
                ref_HandPointing.SetActive(true);
            }
            if (ref_Locker != null)
            {
                ref_Locker.enabled = false;
            }

        }
    }

    void Start()
    {

        setLuckyLevelStatus();
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;

    }

    public void openStore()
    {
        (FindObjectOfType(typeof(UIManager)) as UIManager).storeUI.SetActive(true);
    }
    public void showRewardPOP()
    {
        // The int overload of Random.Range excludes its upper bound. With 4 sprites, luckyNo is 1,
        // 2 or 3, and sprite index luckyNo-1 is 0–2. Values above 3 match no branch below, leaving
        // the message and gold unchanged.
        luckyNo = Random.Range(1, ref_inventorySprites.Length);
        Debug.Log("HELLO " + luckyNo);
        ref_inventory.GetComponent<Image>().sprite = ref_inventorySprites[luckyNo - 1];
        if (luckyNo == 1)
        {
            ref_bonusMsg.text = "You have been awarded with 100 Gold";
            Constants.SetTotalCash(100);
        }
        else if (luckyNo == 2)
        {
            ref_bonusMsg.text = "You have been awarded with 150 Gold";
            Constants.SetTotalCash(150);
        }
        else if (luckyNo == 3)
        {
            ref_bonusMsg.text = "You have been awarded with 200 Gold";
            Constants.SetTotalCash(200);
        }

        ref_congratsPanel.SetActive(true);
    }
    public void disableCongratsPanel()
    {
        // Marking the entry claimed makes setLuckyLevelStatus skip it on later loads.
        PlayerPrefs.SetInt("luckyLevelStatus" + luckyIndex, 1);
        luckyIndex++;
        // Past the last entry, the index is held at the final one. For example, with 3 entries
        // index 2 becomes 3 and is clamped back to 2, so the label keeps showing the last lucky
        // level.
        if (luckyIndex >= luckyLevels.Length)
        {
            luckyIndex = luckyLevels.Length - 1;
        }
        currentLuckyLevel = luckyLevels[luckyIndex];
        ref_BonusText.text = "On Level: " + currentLuckyLevel;
        ref_Bonus_btn.interactable = false;
        ref_congratsPanel.SetActive(false);
        if (ref_HandPointing != null)
        {
            ref_HandPointing.SetActive(false);
        }
        if (ref_Locker != null)
        {
            ref_Locker.enabled = true;
        }
    }
    void Update()
    {
    }
    #endregion
    public void bonusClick()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // This only opens the congrats panel; no award is drawn or paid here.
        ref_congratsPanel.SetActive(true);
    }
}
