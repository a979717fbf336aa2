/*
 * Collision and trigger handling for the player's car. Hitting a Hurdles object freezes the car
 * and shows the crash UI. Station rings, matched by object name, start the task timer and park the
 * car; leaving them stops the timer. Tagged triggers open or close gates, finish the level, count
 * green rings and collect stars. Station handling relies on ui_manager cached in Start.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    private UIManager ui_manager;
    private SoundController soundController;
    private LevelManager levelManager;
    public TweenPosition[] gateList;
    public TweenRotation[] trafficGateList;
    public GameObject starParticlesEffect;

    private VehicleCamera vehicleCamera;
    private int followCounter;
    private bool isParkingStart = false;


    void Start()
    {
        followCounter = 0;
        ui_manager = FindObjectOfType(typeof(UIManager)) as UIManager;
        levelManager = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        vehicleCamera = FindObjectOfType(typeof(VehicleCamera)) as VehicleCamera;
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
    }
    void Update()
    {
    }

    void OnCollisionEnter(Collision coll)
    {
        // Making the Rigidbody kinematic freezes the car in place. CrashPopUP.RestartGame turns
        // this back off after a watched video.
        if (coll.gameObject.tag.Equals("Hurdles"))
        {
            ui_manager = FindObjectOfType(typeof(UIManager)) as UIManager;
            ui_manager.VideoPopUpDelay();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            ui_manager.crashedImg.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);
            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();
            }
        }
    }
    void DelayResetCam()
    {
    }

    /// <summary>
    /// Stations are matched by object name, while gates, rings, stars and the finish are matched by
    /// tag. The name chain and the tag checks below are independent, so one collider can trigger
    /// both.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            print("YellowRing_Paint");
            isParkingStart = true;
            ui_manager.TaskTimerShow();
            // Zeroing VehicleControl speed and making the body kinematic parks the car for the
            // station task.
            gameObject.GetComponent<VehicleControl>().speed = 0.0f;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            followCounter = 1;
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<VehicleControl>().speed = 0.0f;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.TaskTimerShow();
            // The lifter station only freezes physics and leaves VehicleControl speed as it is.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Invoke("DelayResetCam", 3.0f);
        }
        else if (coll.gameObject.name.Equals("YellowRing_Oil"))
        {
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<VehicleControl>().speed = 0.0f;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;

        }
        else if (coll.gameObject.name.Equals("YellowRing_Engine"))
        {
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<VehicleControl>().speed = 0.0f;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }


        if (coll.gameObject.tag.Equals("PaintGate"))
        {
            print("Gate OPen PLz");
        }
        if (coll.gameObject.tag.Equals("WashGate"))
        {
            print("Gate OPen PLz");
        }
        // Gate_1 and Gate_2 map to index 0 and 1 of both gateList and trafficGateList, so each
        // array needs at least two entries.
        if (coll.gameObject.tag.Equals("Gate_1"))
        {
            gateList[0].enabled = true;
            gateList[0].PlayForward();
            trafficGateList[0].enabled = true;
            trafficGateList[0].PlayForward();
        }
        else if (coll.gameObject.tag.Equals("Gate_2"))
        {

            gateList[1].enabled = true;
            gateList[1].PlayForward();
            trafficGateList[1].enabled = true;
            trafficGateList[1].PlayForward();
        }

        if (coll.gameObject.tag.Equals("FinalDestination"))
        {
            // The level-complete popup appears after 6 s. Meanwhile the car is frozen and snapped
            // to a fixed local position with zero rotation.
            ui_manager.DelayPopUpShow("LevelComplete", 6.0f);

            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            this.gameObject.transform.localPosition = new Vector3(-5.01f, 0.502f, -69.74f);
            this.gameObject.transform.localEulerAngles = Vector3.zero;
        }
        if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            // Each ring passed adds one to the static counter that LevelCompleteUI turns into 5
            // bonus points. Destroying the ring means it can only count once.
            UIManager.RingCrossingCounter++;
            Destroy(coll.gameObject);
            if (soundController != null)
            {
                soundController.GreenRingSoundPlay();
            }
        }
        if (coll.gameObject.tag.Equals("Star"))
        {
            GameObject star = Instantiate(starParticlesEffect) as GameObject;
            star.transform.position = coll.gameObject.transform.position;
            // The star's parent is destroyed, so the Star collider must sit on a child of the
            // object to remove.
            Destroy(coll.gameObject.transform.parent.gameObject);
            print("star collide");

            if (soundController != null)
            {
                soundController.StarsSoundPlay();
            }
            // LevelStar is a static total that LevelCompleteUI compares with the saved best.
            // isStarCollect earns the 50-point star bonus.
            UIController.LevelStar += 1;
            UIManager.isStarCollect = true;
        }
    }
    void OnTriggerExit(Collider coll)
    {
        // Leaving a station ring stops its task timer. Exiting the Oil and Engine rings has no
        // handling here.
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            ui_manager.istasktimerStart = false;
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            ui_manager.istasktimerStart = false;
        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.istasktimerStart = false;
            // Detaches the car from its parent, returning it to the scene root.
            gameObject.transform.parent = null;
        }

        if (coll.gameObject.tag.Equals("PaintGate"))
        {
        }
        if (coll.gameObject.tag.Equals("Gate_1"))
        {
            gateList[0].enabled = true;
            // Exiting plays the same gate tweens in reverse, closing what entering opened.
            gateList[0].PlayReverse();
            trafficGateList[0].enabled = true;
            trafficGateList[0].PlayReverse();
        }
        if (coll.gameObject.tag.Equals("Gate_2"))
        {

            gateList[1].enabled = true;
            gateList[1].PlayReverse();
            trafficGateList[1].enabled = true;
            trafficGateList[1].PlayReverse();
        }
    }
}
