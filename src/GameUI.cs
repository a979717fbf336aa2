using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission level's HUD texts and the objective's OK button.
/// </summary>
public class GameUI : MonoBehaviour
{
    public static GameUI Instance;
    public Text healthTxt;
    public Text cashTxt;
    public Text LevelObjtxt;
    public Text rmpgKillTxt;
    public GameObject okbutton;

    void Awake()
    {
        Instance = this;
    }
}
