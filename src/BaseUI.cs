/*
 * Base behaviour for in-game panels such as pause, game over and level complete. Each time the
 * panel is enabled it adds to a rate-us counter kept in PlayerPrefs. Start caches the sound and UI
 * managers, and the button handlers use those references. Handlers that leave the scene reset
 * Time.timeScale before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaseUI : MonoBehaviour
{

    private SoundController soundController;
    private UIManager uiManager;

    void OnEnable()
    {
        Increment();
    }

    void Start()
    {
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
        uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
    }

    /// <summary>
    /// Runs only while "rate_us_status" is 0; once "rate_us_popUp" reaches 3 it is reset to 0 and
    /// the rate-us panel is shown. Each showing counts.
    /// </summary>
    public void Increment()
    {

        if (PlayerPrefs.GetInt("rate_us_status") == 0)
        {
            PlayerPrefs.SetInt("rate_us_popUp", PlayerPrefs.GetInt("rate_us_popUp") + 1);
            if (PlayerPrefs.GetInt("rate_us_popUp") >= 3)
            {
                PlayerPrefs.SetInt("rate_us_popUp", 0);
                // OnEnable can run before Start on the first activation, so the field cached in
                // Start may still be empty here. UIManager is looked up again before it is used.
                uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
                uiManager.Rate_us.SetActive(true);
                print("enable pop up rate us 00");
            }
            print("enable pop up rate us ");
        }

    }

    #region Button functions
    public void Replay()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Time.timeScale is static and carries across scene loads. Without this reset, a paused
        // panel would leave the reloaded scene frozen.
        Time.timeScale = 1;
        // Application.loadedLevel is the build index of the current scene, so this line reloads
        // the same scene.
        SceneManager.LoadScene(Application.loadedLevel);
    }

    public void Home()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }

    public void Resume()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();

        }
        // Unlike the other handlers, Resume uses the uiManager cached in Start instead of looking
        // it up again.
        uiManager.MainCamStatus(true);
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }

    public void VehicleSettingsClicked()
    {
        uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
        uiManager.controlSettings.SetActive(true);
    }

    public void StoreBtnClicked()
    {
        uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
        uiManager.storeUI.SetActive(true);
    }
    #endregion


}
