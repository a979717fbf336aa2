using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Unlocks the level after the selected one; the count is never lowered.
    /// </summary>
    public static void SetTotalUnlockLevels()
    {
        if (PlayerPrefs.GetInt("TotalUnlockLevels", 1) < UIController.SelectedLevel + 1)
        {
            PlayerPrefs.SetInt("TotalUnlockLevels", UIController.SelectedLevel + 1);
        }
    }

    public static int GetTotalStarsInEachLevel(int level)
    {
        return PlayerPrefs.GetInt("LevelStars" + level, 0);
    }

    public static void SetTotalStarsInEachLevel(int stars)
    {
        PlayerPrefs.SetInt("LevelStars" + UIController.SelectedLevel, stars);
    }
}
