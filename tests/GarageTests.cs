/*
 * Drives the garage from the MainMenu scene and checks it: how the showroom turns under touch
 * drags and spins when idle, buying a colour or vehicle when the gold covers it, the warning shown
 * when it does not, and the message pop-up. Saved settings start empty, so gold is only what a
 * test sets.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The garage, played through the start's MainMenu scene.
/// </summary>
public class GarageTests : PlayTest
{
    [Fact]
    public void ShowroomTurnsAgainstTheDragAndElseSpinsSlowly()
    {
        Play("scene MainMenu", "touch 50");
        // The asserts imply -0.032 degrees per unit of drag. A drag of 50 gives -1.6, and -100
        // then adds 3.2 to reach 1.6. A second with no touch then takes 0.2 off.
        Assert.Equal(-1.6f, Obj("Showroom").transform.localEulerAngles.y, 3);
        Play("touch -100");
        Assert.Equal(1.6f, Obj("Showroom").transform.localEulerAngles.y, 3);
        Play("wait 1");
        Assert.Equal(1.4f, Obj("Showroom").transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void BuyAColourWithEnoughGold()
    {
        // With 100 gold the colour buy ends at 0, so colour 1 costs exactly 100. The confirmation
        // offers Yes and hides the store button.
        Constants.SetTotalCash(100);
        Play("scene MainMenu");
        Get<VehicleSelection>("Garage").activeColor = 1;
        Play("Garage BuyClicked false");
        Assert.Equal("Confirmation", Get<Text>("PurchaseTitle").text);
        Assert.True(Shown("YesBtn"));
        Assert.False(Shown("StoreBtn"));

        Play("PurchasingPopUp YesBtnClicked");
        Assert.Equal(0, Constants.GetTotalCash());
        Assert.Equal(1, PlayerPrefs.GetInt("ColorPurchased1"));
        Assert.Equal("black", Get<MeshRenderer>("ShowroomBody").material.name);
        Assert.Equal("black", Get<MeshRenderer>("ShowroomDoors").material.name);
        Assert.False(Shown("PurchasingPopUp"));

        Constants.SetTotalCash(500);
        Get<VehicleSelection>("Garage").activeVehicle = 1;
        // BuyClicked's flag picks a vehicle rather than a colour, and 500 gold buys vehicle 1
        // outright.
        Play("Garage BuyClicked true", "PurchasingPopUp YesBtnClicked");
        Assert.Equal(0, Constants.GetTotalCash());
        Assert.Equal(1, PlayerPrefs.GetInt("VehiclePurchased1"));
    }

    [Fact]
    public void TooLittleGoldWarnsAndOffersTheStore()
    {
        // 999 gold does not cover vehicle 2, so the pop-up turns into a warning, and neither the
        // store route nor Back spends gold or saves a purchase.
        Constants.SetTotalCash(999);
        Play("scene MainMenu");
        Get<VehicleSelection>("Garage").activeVehicle = 2;
        Play("Garage BuyClicked true");
        Assert.Equal("Warning", Get<Text>("PurchaseTitle").text);
        Assert.False(Shown("YesBtn"));
        Assert.True(Shown("BackBtn"));

        Play("PurchasingPopUp StoreBtnClicked", "PurchasingPopUp BackBtnClicked");
        Assert.True(Shown("StorePopUp"));
        Assert.False(Shown("PurchasingPopUp"));
        Assert.Equal(999, Constants.GetTotalCash());
        Assert.Equal(0, PlayerPrefs.GetInt("VehiclePurchased2"));
    }

    [Fact]
    public void MessagePopUp()
    {
        // The quoted text reaches the pop-up as one argument. BackBtn removes the pop-up object,
        // so Obj then finds nothing.
        Play("scene MainMenu", "PopUp InitPopUp Title \"Some text\" OK none");
        Assert.Equal(new[] { "Title", "Some text", "OK" },
            new[] { Get<Text>("PopUpTitle").text, Get<Text>("PopUpMsg").text, Get<Text>("PopUpBtn").text });
        Play("PopUp BackBtn");
        Assert.Null(Obj("PopUp"));
    }
}
