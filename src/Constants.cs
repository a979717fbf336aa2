/*
 * Holds store product IDs and static PlayerPrefs helpers for sound and music settings, gold, score
 * and the vehicle control scheme.
 */
using UnityEngine;

public static class Constants
{
    public const string SKU_RemoveAdd = "remove_ads";
    public const string SKU_UA = "unlock_all";

    //ninjas
    public const string SKU_NINJA_RED = "t_red";
    public const string SKU_NINJA_GREEN = "t_green";

    public static bool isSoundOn()
    {
        // The stored value works as an "off" flag. A value of 0, or a missing key, means sound is
        // on, so setSound(1) turns it off. Music follows the same rule.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
            return true;
        else
            return false;
    }
    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
            return true;
        else
            return false;
    }
    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }
    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }
    public static int GetTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }
    public static void SetTotalCash(int newVal)
    {
        // Adds to the stored total instead of replacing it. For example, 300 stored plus
        // SetTotalCash(100) stores 400.
        PlayerPrefs.SetInt("TotalCash", GetTotalCash() + newVal);
    }
    public static void ConsumeTotalCash(int consumeCash)
    {
        int remainingCash = GetTotalCash() - consumeCash;
        // Clamps at zero. For example, 50 stored minus 80 stores 0, not -30.
        remainingCash = (remainingCash < 0) ? 0 : remainingCash;
        PlayerPrefs.SetInt("TotalCash", remainingCash);
    }
    public static int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TotalScore", 0);
    }
    public static void SetTotalScore(int newVal)
    {
        PlayerPrefs.SetInt("TotalScore", GetTotalScore() + newVal);
    }
    public static string GetVehicleControl()
    {
        // Returns "tilt" when no scheme has been saved.
        return PlayerPrefs.GetString("VehicleControl", "tilt");
    }
    public static void SetVehicleControl(string newVal)
    {
        PlayerPrefs.SetString("VehicleControl", newVal);
    }



}
