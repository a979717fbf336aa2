/*
 * Popup shown after a crash. A watched rewarded video continues the run through RestartGame.
 * BackBtn hands over to UIManager.GameOver and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashPopUP : MonoBehaviour
{


    private UIManager uiManager;
    public Text msg;
    private VehicleCamera vehicleCamera;
    private AdsType video_Via;

    void Start()
    {

    }
    /// <summary>
    /// The run goes on once the rewarded video has been watched.
    /// </summary>
    public void WatchVideoToContinue()
    {
        AdsService.ShowRewardedVideo(watched =>
        {
            // When the callback reports false, nothing happens and the popup stays open.
            if (watched)
            {
                RestartGame();
            }
        });
    }

    public void MsgChange(string val)
    {
        msg.text = val;
        print("Msg Change");
    }
    public void BackBtn()
    {
        uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
        uiManager.GameOver();
        this.gameObject.SetActive(false);
    }

    void RestartGame()
    {
        uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
        vehicleCamera = FindObjectOfType(typeof(VehicleCamera)) as VehicleCamera;
        this.gameObject.SetActive(false);
        uiManager.crashedImg.SetActive(false);
        // Undoes the kinematic freeze that PlayerController applies on hitting a Hurdles object,
        // so physics moves the car again.
        FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody>().isKinematic = false;
        uiManager.vehiclesBtn.SetActive(true);
    }
    private enum AdsType
    {
        heyzap,
        unityAds,
        nul
    }
}
