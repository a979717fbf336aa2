using UnityEngine;

/// <summary>
/// The garage's selection: the active vehicle and colour, their prices in gold, and their purchase.
/// </summary>
public class VehicleSelection : MonoBehaviour
{
    public int activeVehicle;
    public int activeColor;
    public int[] vehiclePrices;
    public int[] colorPrices;
    public PurchasingPopUp purchasingPopUp;

    /// <summary>
    /// The buy button: the pop-up asks for confirmation when the saved gold covers the price, else
    /// it warns.
    /// </summary>
    public void BuyClicked(bool isVehicle)
    {
        int price = isVehicle ? vehiclePrices[activeVehicle] : colorPrices[activeColor];
        purchasingPopUp.PurchasingType = isVehicle;
        purchasingPopUp.isPurchase = Constants.GetTotalCash() >= price;
        purchasingPopUp.gameObject.SetActive(true);
    }

    public void PurchaseActiveVehicle()
    {
        Constants.ConsumeTotalCash(vehiclePrices[activeVehicle]);
        PlayerPrefs.SetInt("VehiclePurchased" + activeVehicle, 1);
    }

    public void PurchaseActiveColor()
    {
        Constants.ConsumeTotalCash(colorPrices[activeColor]);
        PlayerPrefs.SetInt("ColorPurchased" + activeColor, 1);
        FindObjectOfType<Material_changer>().MaterialTexturesChange(activeColor);
    }
}
