using UnityEngine;

public class UIController : MonoBehaviour
{
    public static int SelectedLevel = 1;
    /// <summary>
    /// Stars earned in the current run.
    /// </summary>
    public static int LevelStar;
}
