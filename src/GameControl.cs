/*
 * Exposes the last awoken instance statically so other scripts can show the level-complete panel.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
    public static GameControl manager;
    public GameObject levelCompletePanel;

    void Awake()
    {
        manager = this;
    }

    public void LevelComplete()
    {
        levelCompletePanel.SetActive(true);
    }
}
