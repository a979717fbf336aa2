using UnityEngine;

public class HostageSurvival : MonoBehaviour
{
    public static HostageSurvival Instance;
    /// <summary>
    /// What holds the hostage captive.
    /// </summary>
    public GameObject captivity;

    void Awake()
    {
        Instance = this;
    }

    public void HostageRelase()
    {
        captivity.SetActive(false);
    }
}
