using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's canvas: its panels, the run's counters and the station task timer.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject Rate_us;
    public GameObject controlSettings;
    public GameObject storeUI;
    public GameObject crashedImg;
    public GameObject vehiclesBtn;
    public GameObject mainCamera;
    public GameObject gameOverPanel;
    public GameObject crashPopUp;
    public GameObject[] delayedPopUps;
    public GameObject taskTimer;
    public Text taskTimer_lbl;
    public float taskTime = 5.0f;

    public static int RingCrossingCounter;
    public static bool isStarCollect;
    public static bool isPlayerDieOnce;
    [HideInInspector]
    public bool istasktimerStart = false;
    private float taskTimerCounter;

    /// <summary>
    /// A new run starts from zero and with the first task.
    /// </summary>
    void Start()
    {
        RingCrossingCounter = 0;
        isStarCollect = false;
        isPlayerDieOnce = false;
        UIController.LevelStar = 0;
        FindObjectOfType<Level>().AssignNextTask();
    }

    /// <summary>
    /// Counts the station's time up; when it is over the car is free and the next task is given.
    /// </summary>
    void Update()
    {
        if (!istasktimerStart)
            return;
        taskTimerCounter += Time.deltaTime;
        taskTimer_lbl.text = string.Empty + (int)taskTimerCounter;
        if (taskTimerCounter >= taskTime)
        {
            istasktimerStart = false;
            taskTimer.SetActive(false);
            FindObjectOfType<PlayerController>().GetComponent<Rigidbody>().isKinematic = false;
            FindObjectOfType<Level>().AssignNextTask();
        }
    }

    public void TaskTimerShow()
    {
        taskTimerCounter = 0;
        taskTimer.SetActive(true);
        istasktimerStart = true;
    }

    public void MainCamStatus(bool status)
    {
        mainCamera.SetActive(status);
    }

    public void GameOver()
    {
        gameOverPanel.SetActive(true);
    }

    /// <summary>
    /// The crash counts as a death for this run; the crash pop-up follows after 2s.
    /// </summary>
    public void VideoPopUpDelay()
    {
        isPlayerDieOnce = true;
        Invoke("CrashPopUpShow", 2.0f);
    }

    void CrashPopUpShow()
    {
        crashPopUp.SetActive(true);
    }

    public void DelayPopUpShow(string popUpName, float delay)
    {
        StartCoroutine(PopUpShow(popUpName, delay));
    }

    IEnumerator PopUpShow(string popUpName, float delay)
    {
        yield return new WaitForSeconds(delay);
        Array.Find(delayedPopUps, popUp => popUp.name == popUpName).SetActive(true);
    }
}
