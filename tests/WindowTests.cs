/*
 * Tests raise the game's click event, press buttons through their onClick and pass time through
 * Scene.Frame, then check the window's card texts, star sprites and open state along with money,
 * diamonds, owned vehicles and the transporter's time. Shown maps a card back to its static
 * vehicle through the id text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share static state (Instance fields, static events), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scene that the start builds and plays the player through its objects.
/// </summary>
public class WindowTests
{
    /// <summary>
    /// xunit makes a new instance per test, so each test starts from a fresh scene: 50000 money, 25
    /// diamonds, 120 seconds to departure and a tractor on the transporter.
    /// </summary>
    private readonly Scene scene = Scene.Load();

    private void Click()
    {
        scene.Game.VehiclesOnRandomTransporterClicked();
    }

    private string Text(int Card, string Path)
    {
        return scene.Card(Card).transform.Find(Path).GetComponent<Text>().text;
    }

    private StaticVehicle Shown(int Card)
    {
        // The id text is "#" followed by the id, so Substring(1) leaves the number; "#3" maps back
        // to the Box Truck.
        return scene.Game.getStaticVehicleData(int.Parse(Text(Card, "VehicleTypeID").Substring(1)));
    }

    private void Buy(int Card)
    {
        scene.Card(Card).transform.Find("btn_BuyVehicle").GetComponent<Button>().onClick.Invoke();
    }

    private bool Open => scene.Window.gameObject.activeSelf;

    //***************************************************************

    [Fact]
    public void ClickOpensTheOfferWithThreeCards()
    {
        Click();

        Assert.True(Open);
        // Card 1 shows the transporter's tractor, so its id reads #2 and its mask takes color 1 of
        // the vehicle's colors.
        TransporterVehicle OnTransporter = scene.Game.VehicleOnTransporter;
        StaticVehicle SV = scene.Game.getStaticVehicleData(OnTransporter.VehicleTypeID);
        Assert.Equal("#" + SV.VehicleListID, Text(1, "VehicleTypeID"));
        Assert.Equal("$ " + SV.VehiclePrice.ToString("N2"), Text(1, "btn_BuyVehicle/txt_VehiclePrice"));
        Assert.Equal(SV.VehicleModelName, Text(1, "btn_BuyVehicle/txt_VehicleName"));
        Assert.Equal("" + SV.VehicleDetachEnergy, Text(1, "NeededEnergy"));
        Assert.Same(SV.VehicleImages[0], scene.Card(1).GetComponent<Image>().sprite);
        Image Mask = scene.Card(1).transform.Find("VehicleMask").GetComponent<Image>();
        Assert.Same(SV.VehicleMasks[0], Mask.sprite);
        Assert.Equal(SV.VehicleColors[OnTransporter.VehicleColorID], Mask.color);
        // TRACTOR_PARKSLOT is number 1, hence one active star and two inactive.
        Assert.Equal("*--", Stars(1));
        foreach (int Card in new[] { 2, 3 })
        {
            // Cards 2 and 3 are expected to be trucks the company's 100 points unlock, that is id
            // 3 or 4.
            Assert.Equal(StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT, Shown(Card).VehicleParkSlotType);
            Assert.True(Shown(Card).NeededPoints <= scene.Game.SelectedCompany.CompanyPoints);
        }
    }

    [Fact]
    public void ClickWithNothingAvailableOpensNothing()
    {
        Controller_RandomTransporter.Instance.AvailableVehicles = 0;
        Click();

        Assert.False(Open);
        // Nothing was written, so card 1's id text is still null.
        Assert.Null(Text(1, "VehicleTypeID"));

        // Once destroyed, the window no longer answers the click of a scene loaded after it.
        scene.Window.OnDestroy();
        // The new scene replaces every static Instance, while Open still reads this test's window.
        Scene.Load().Game.VehiclesOnRandomTransporterClicked();
        Assert.False(Open);
    }

    [Fact]
    public void BuyPaysParksAndEndsTheOffer()
    {
        // With 50000 money and two free truck slots, card 2's truck at 15000 or 21999.5 is
        // affordable, so money drops by its price and it becomes the only vehicle owned.
        double Money = scene.Game.Money;
        Click();
        StaticVehicle SV = Shown(2);
        Buy(2);

        Assert.Equal(Money - SV.VehiclePrice, scene.Game.Money);
        Assert.Equal(SV.VehicleListID, scene.Game.SelectedCompany.Vehicles.Single().VehicleTypeID);
        Assert.False(Open);
        Click();
        Assert.False(Open);
    }

    [Fact]
    public void SkipClosesAndTheVehicleLeaves()
    {
        Click();
        scene.Window.btn_Skip.onClick.Invoke();

        Assert.False(Open);
        Assert.Null(scene.Game.VehicleOnTransporter);
    }

    [Fact]
    public void WaitTakesDiamondsAndDelaysTheDeparture()
    {
        // The same transporter object is checked after waiting: 120 seconds become 180 and 25
        // diamonds become 15.
        Transporter ActiveTransporter = scene.TransporterController.ActiveTransporter;
        float TimeToDepart = ActiveTransporter.TimeToDepart;
        int Diamonds = scene.Game.Diamonds;
        Click();
        scene.Window.btn_Wait.onClick.Invoke();

        Assert.Equal(GameSettings.TransporterVehicleWaitDiamondCost.ToString("N0"), scene.Window.txt_DiamondCost.text);
        Assert.Equal(Diamonds - GameSettings.TransporterVehicleWaitDiamondCost, scene.Game.Diamonds);
        Assert.Equal(TimeToDepart + GameSettings.TransporterVehicleWaitTime, ActiveTransporter.TimeToDepart);
        Assert.True(Open);
    }

    [Fact]
    public void DepartureClosesTheWindow()
    {
        float TimeToDepart = scene.TransporterController.ActiveTransporter.TimeToDepart;
        Click();
        // After 1.5 seconds 118.5 remain, and the timer text is expected to read 119.
        scene.Frame(1.5f);

        Assert.Equal("" + (int)(TimeToDepart - 1), scene.Window.txt_VehicleDeparturTimer.text);
        // A further 120 seconds takes the time to -1.5, so the controller drops the transporter
        // and the skip, with 3 vehicles available, clears the vehicle.
        scene.Frame(TimeToDepart);
        Assert.False(Open);
        Assert.Null(scene.TransporterController.ActiveTransporter);
        Assert.Null(scene.Game.VehicleOnTransporter);
    }

    //***************************************************************

    private string Stars(int Card)
    {
        // Any sprite other than the two star sprites prints ?, so an unset star fails the
        // comparison.
        return string.Concat(new[] { "Star_1", "Star_2", "Star_3" }.Select(Star =>
        {
            Sprite Shown = scene.Card(Card).transform.Find(Star).GetComponent<Image>().sprite;
            return Shown == scene.Window.Star_Active ? "*" : Shown == scene.Window.Star_Inactive ? "-" : "?";
        }));
    }

    [Fact]
    public void StarsCountTheParkSlotType()
    {
        foreach (StaticVehicle SV in scene.Game.StaticVehicleList)
        {
            scene.Game.VehicleOnTransporter = new TransporterVehicle(SV, 0, false, 0, true);
            Click();
            // The expected active stars equal the slot type's number: 0 for the car, 2 for trucks,
            // 3 for the fire engine.
            int Active = (int)SV.VehicleParkSlotType;
            Assert.Equal(new string('*', Active) + new string('-', 3 - Active), Stars(1));
        }
    }

    [Fact]
    public void FullSlotsOfferTheNextFreeSlotType()
    {
        // One tractor and one truck slot: round one buys a truck beside the transporter's tractor,
        // filling the truck slot (PST + 1), after which tractors are expected; round two buys such
        // a tractor, after which cars are expected.
        scene.Game.SelectedCompany.ParkSlots = new[] { 3, 1, 1, 1 };
        foreach (StaticVehicle.ParkSlotTypes PST in new[] { StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT, StaticVehicle.ParkSlotTypes.CAR_PARKSLOT })
        {
            // Card 2 offers the preferred type, so buying it fills the one slot of that type.
            Click();
            Buy(2);
            Assert.Equal(0, scene.Game.SelectedCompany.getFreeParkSlotCount(PST + 1));
            // Resetting to 3 lets the next click open the offer, which right after a purchase it
            // does not.
            Controller_RandomTransporter.Instance.AvailableVehicles = 3;
            Click();
            Assert.Equal(PST, Shown(2).VehicleParkSlotType);
            Assert.Equal(PST, Shown(3).VehicleParkSlotType);
        }
    }

    [Fact]
    public void NoBuyWithoutMoneyOrAFreeSlot()
    {
        TransporterVehicle Vehicle = scene.Game.VehicleOnTransporter;
        // The first call is refused for money, one below the tractor's 8000; the second has the
        // exact price, which passes because only Money < price refuses, but zero slots leave none
        // free.
        scene.Game.Money = Vehicle.getVehiclePrice() - 1;
        scene.Game.BuyVehicleOnRandomTransporter(Vehicle);
        scene.Game.Money = Vehicle.getVehiclePrice();
        scene.Game.SelectedCompany.ParkSlots = new int[4];
        scene.Game.BuyVehicleOnRandomTransporter(Vehicle);

        Assert.Empty(scene.Game.SelectedCompany.Vehicles);
        Assert.Equal(Vehicle.getVehiclePrice(), scene.Game.Money);
    }

    [Fact]
    public void NoWaitChargedWithoutDiamondsOrATransporter()
    {
        Transporter ActiveTransporter = scene.TransporterController.ActiveTransporter;
        float TimeToDepart = ActiveTransporter.TimeToDepart;
        Click();
        // Nine diamonds, one below the cost of 10, refuse the wait and leave the 120 seconds; then
        // ten diamonds with no active transporter are refused too, and the window stays open.
        scene.Game.Diamonds = GameSettings.TransporterVehicleWaitDiamondCost - 1;
        scene.Window.btn_Wait.onClick.Invoke();
        Assert.Equal(GameSettings.TransporterVehicleWaitDiamondCost - 1, scene.Game.Diamonds);
        Assert.Equal(TimeToDepart, ActiveTransporter.TimeToDepart);

        scene.Game.Diamonds = GameSettings.TransporterVehicleWaitDiamondCost;
        scene.TransporterController.ActiveTransporter = null;
        scene.Window.btn_Wait.onClick.Invoke();
        Assert.Equal(GameSettings.TransporterVehicleWaitDiamondCost, scene.Game.Diamonds);
        Assert.True(Open);
    }

    [Fact]
    public void RandomVehiclesKeepToTheSlotTypeAndTheUnlocked()
    {
        HashSet<int> Picked = new HashSet<int>();
        // Random.Range excludes its upper bound, so every unlocked index can be drawn; missing one
        // of the two trucks in 200 draws has a chance of 2 times 0.5 to the 200th.
        for (int i = 0; i < 200; i++)
        {
            Picked.Add(GameSettings.getVehicleListID(100, StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT));
        }

        // The scene's trucks 3 and 4 need 0 and 50 points; truck 5 needs 500.
        Assert.Equal(new[] { 3, 4 }, Picked.OrderBy(ID => ID));
    }
}
