using UnityEngine;

public class PlayerDamage : MonoBehaviour
{
    public static PlayerDamage Instance;
    public float playerHealth = 100;
    /// <summary>
    /// Points the player to the mission's target.
    /// </summary>
    public GameObject arrow;

    void Awake()
    {
        Instance = this;
    }
}
