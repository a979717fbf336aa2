/*
 * One popup that serves two modes, chosen by isPurchase. Purchase mode is a yes/no confirmation.
 * Otherwise it is a not-enough-gold warning with back and store buttons. The layout and text are
 * rebuilt on every enable, so isPurchase must be set before the object is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour
{
    public bool isPurchase;
    public bool PurchasingType;//True for Vehicle && False for color
    //for popUp
    public Text msg;
    public Text title;

    public GameObject noBtn;
    public GameObject yesBtn;
    public GameObject backBtn;
    public GameObject storeBtn;
    public GameObject storePop;

    void OnEnable()
    {
        PopUpInit();
        print("isPurchasing " + isPurchase);
    }


    private void PopUpInit()
    {
        if (isPurchase)
        {
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);
            msg.text = "Are You Sure ?";
            title.text = "Confirmation";
        }
        else
        {
            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text = "Not Enough Gold To Buy This \n Go To Store";
            title.text = "Warning";
        }
    }

    public void NoBtnClicked()
    {
        BackBtnClicked();
    }

    public void YesBtnClicked()
    {
        // PurchasingType true buys the active vehicle and false buys the active colour, both
        // through VehicleSelection. The popup closes right after the call.
        if (PurchasingType)
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
        }
        else
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
        }
        BackBtnClicked();
    }

    public void BackBtnClicked()
    {
        this.gameObject.SetActive(false);
    }

    public void StoreBtnClicked()
    {
        // Opens the store over this popup without closing it.
        storePop.SetActive(true);
    }
}
