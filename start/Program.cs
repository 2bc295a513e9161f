// The start: plays the Unity engine's part. It builds the objects a scene of this game would hold,
// wakes them, and turns typed commands into the player's clicks and the engine's frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds what the start and the tests drive: the game controller, the transporter controller whose
/// Update counts down the departure, and the offer window.
/// </summary>
public class Scene
{
    public GameController Game;
    public VehicleTransporterController TransporterController;
    public WC_VehiclesOnRandomTransporterWindow Window;

    /// <summary>
    /// Builds the scene's objects with their inspector fields set, then calls Awake on each.
    /// </summary>
    public static Scene Load()
    {
        // GameController is built first and its fields are filled before any Awake runs, since its
        // Awake only sets the static Instance.
        Scene scene = new Scene { Game = Add<GameController>("GameController") };
        // Trucks 3, 4 and 5 need 0, 50 and 500 points, so the company's 100 points unlock trucks 3
        // and 4 only; each other slot type has one vehicle needing 0.
        scene.Game.StaticVehicleList.AddRange(new[]
        {
            Vehicle(1, "City Hatchback", StaticVehicle.ParkSlotTypes.CAR_PARKSLOT, 0, 2500, 3),
            Vehicle(2, "Farm Tractor", StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT, 0, 8000, 5),
            Vehicle(3, "Box Truck", StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT, 0, 15000, 8),
            Vehicle(4, "Tipper Truck", StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT, 50, 21999.5, 9),
            Vehicle(5, "Car Carrier", StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT, 500, 45000, 12),
            Vehicle(6, "Fire Engine", StaticVehicle.ParkSlotTypes.HERO_VEHICLE_PARKSLOT, 0, 60000, 15)
        });
        // ParkSlots is indexed in ParkSlotTypes order, giving 3 car, 2 tractor, 2 truck and 1 hero
        // slot, all free while Vehicles is empty.
        scene.Game.SelectedCompany = new Company { CompanyPoints = 100, ParkSlots = new[] { 3, 2, 2, 1 } };
        // List index 1 is the tractor with id 2, shown in color 1.
        scene.Game.VehicleOnTransporter = new TransporterVehicle(scene.Game.StaticVehicleList[1], 0, false, 1, true);
        scene.Game.Money = 50000;
        scene.Game.Diamonds = 25;

        Controller_RandomTransporter randomTransporter = Add<Controller_RandomTransporter>("Controller_RandomTransporter");
        // With zero here SkipVehicleOnTransporter returns before clearing the vehicle.
        randomTransporter.AvailableVehicles = 3;
        VehicleTransporterUIController transporterUI = Add<VehicleTransporterUIController>("VehicleTransporterUIController");
        // One controller is shared by the UI controller and the scene, so Frame updates the object
        // the UI holds.
        scene.TransporterController = transporterUI.vehicleTransporterController = Add<VehicleTransporterController>("VehicleTransporterController");
        // Frame subtracts each frame's seconds from these 120; at zero or below the controller
        // drops the transporter and skips its vehicle.
        scene.TransporterController.ActiveTransporter = new Transporter { TimeToDepart = 120 };

        // Cards, buttons and texts are made children of the window's transform, so Show and the
        // tests can reach them with Find by name.
        WC_VehiclesOnRandomTransporterWindow window = scene.Window = Add<WC_VehiclesOnRandomTransporterWindow>("WC_VehiclesOnRandomTransporterWindow");
        window.Star_Inactive = new Sprite { name = "Star_Inactive" };
        window.Star_Active = new Sprite { name = "Star_Active" };
        window.Vehicle_1 = Card("Vehicle_1", window.transform);
        window.Vehicle_2 = Card("Vehicle_2", window.transform);
        window.Vehicle_3 = Card("Vehicle_3", window.transform);
        window.btn_Wait = Add<Button>("btn_Wait", window.transform);
        window.btn_Skip = Add<Button>("btn_Skip", window.transform);
        window.txt_DiamondCost = Add<Text>("txt_DiamondCost", window.transform);
        window.txt_VehicleDeparturTimer = Add<Text>("txt_VehicleDeparturTimer", window.transform);

        // Awake runs once per object after all fields are set, with the window last so every
        // Instance exists when it wakes.
        scene.Game.Awake();
        randomTransporter.Awake();
        transporterUI.Awake();
        window.Awake();
        return scene;
    }

    /// <summary>
    /// Given a parent, the new transform joins that parent's children, which is the list
    /// Transform.Find searches.
    /// </summary>
    static T Add<T>(string Name, Transform Parent = null) where T : Component, new()
    {
        T component = new GameObject(Name).AddComponent<T>();
        if (Parent != null)
            component.transform.SetParent(Parent);
        return component;
    }

    /// <summary>
    /// Every vehicle has three colors, so VehicleColorID runs 0 to 2, and one image and one mask,
    /// so image number 1 is the only valid one.
    /// </summary>
    static StaticVehicle Vehicle(int ID, string Name, StaticVehicle.ParkSlotTypes PST, int NeededPoints, double Price, int Energy)
    {
        return new StaticVehicle
        {
            VehicleListID = ID, VehicleModelName = Name, VehicleParkSlotType = PST, NeededPoints = NeededPoints,
            VehiclePrice = Price, VehicleDetachEnergy = Energy,
            VehicleColors = new[] { new Color(0.8f, 0.1f, 0.1f), new Color(0.1f, 0.3f, 0.8f), new Color(1f, 1f, 1f) },
            VehicleImages = new[] { new Sprite { name = "Vehicle_" + ID } },
            VehicleMasks = new[] { new Sprite { name = "Vehicle_" + ID + "_Mask" } }
        };
    }

    /// <summary>
    /// A card with the children that the window looks up by name.
    /// </summary>
    static GameObject Card(string Name, Transform Window)
    {
        // Paths such as btn_BuyVehicle/txt_VehiclePrice work because the price and name texts sit
        // under the buy button, not directly under the card.
        Transform card = Add<Image>(Name, Window).transform;
        foreach (string image in new[] { "VehicleMask", "Star_1", "Star_2", "Star_3" })
            Add<Image>(image, card);
        Add<Text>("VehicleTypeID", card);
        Add<Text>("NeededEnergy", card);
        Transform buy = Add<Button>("btn_BuyVehicle", card).transform;
        Add<Text>("txt_VehiclePrice", buy);
        Add<Text>("txt_VehicleName", buy);
        return card.gameObject;
    }

    //***************************************************************

    /// <summary>
    /// One frame of the given length: Update on each active object that has one.
    /// </summary>
    public void Frame(float Seconds)
    {
        // Time.deltaTime is static and must be set before any Update reads it.
        Time.deltaTime = Seconds;
        // The transporter updates first, so a departure in this frame has already happened when
        // the window's Update runs.
        TransporterController.Update();
        // As in the engine, an inactive object gets no Update.
        if (Window.gameObject.activeSelf)
            Window.Update();
    }

    public GameObject Card(int Number)
    {
        // Number runs 1 to 3; any other value throws IndexOutOfRangeException.
        return new[] { Window.Vehicle_1, Window.Vehicle_2, Window.Vehicle_3 }[Number - 1];
    }

    /// <summary>
    /// What the window shows, then the player's money, diamonds and vehicles.
    /// </summary>
    public string Show()
    {
        string shown = "window " + (Window.gameObject.activeSelf ? "open" : "closed") + "\n";
        // Card lines appear only while the window is open; a star prints * when it shows
        // Star_Active and - otherwise.
        for (int n = 1; n <= 3 && Window.gameObject.activeSelf; n++)
        {
            Transform card = Card(n).transform;
            Image mask = card.Find("VehicleMask").GetComponent<Image>();
            string[] texts = new[] { "VehicleTypeID", "NeededEnergy", "btn_BuyVehicle/txt_VehicleName", "btn_BuyVehicle/txt_VehiclePrice" }
                .Select(path => card.Find(path).GetComponent<Text>().text).ToArray();
            string stars = string.Concat(Enumerable.Range(1, 3).Select(
                star => card.Find("Star_" + star).GetComponent<Image>().sprite == Window.Star_Active ? "*" : "-"));
            shown += $"  card {n}: {card.GetComponent<Image>().sprite.name}, {mask.sprite.name} rgb({mask.color.r}, {mask.color.g}, " +
                $"{mask.color.b}), {texts[0]}, stars {stars}, energy {texts[1]}, {texts[2]}, {texts[3]}\n";
        }
        if (Window.gameObject.activeSelf)
            shown += $"  wait {Window.txt_DiamondCost.text} diamonds, departs in {Window.txt_VehicleDeparturTimer.text} s\n";
        Func<TransporterVehicle, string> name = V => Game.getStaticVehicleData(V.VehicleTypeID).VehicleModelName;
        // N2 prints two decimals with the current culture's group separators, e.g. 50,000.00 in
        // English.
        return shown + $"money {Game.Money:N2}, diamonds {Game.Diamonds}, on transporter: " +
            (Game.VehicleOnTransporter == null ? "none" : name(Game.VehicleOnTransporter)) +
            ", vehicles: " + string.Join(", ", Game.SelectedCompany.Vehicles.Select(name));
    }
}

public static class Program
{
    public static void Main()
    {
        Scene scene = Scene.Load();
        Console.WriteLine(scene.Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The appended empty word lets words[1] be read for a one-word line; "buy" alone
            // becomes buy plus an empty word, which TryParse rejects.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
            int card = 0;
            float seconds = 0;
            // Only the first word is checked, so "buy 9" is refused while the window is closed,
            // before its card number is looked at.
            if (words[0] is "buy" or "wait" or "skip" && !scene.Window.gameObject.activeSelf)
            {
                Console.WriteLine("the window is closed");
                continue;
            }
            // click, wait and skip must match the whole line; seconds stays 0 unless "time" parses
            // it, so a button command is followed by a zero-second frame.
            if (line == "click")
                scene.Game.VehiclesOnRandomTransporterClicked();
            else if (words[0] == "buy" && int.TryParse(words[1], out card) && card >= 1 && card <= 3)
                scene.Card(card).transform.Find("btn_BuyVehicle").GetComponent<Button>().onClick.Invoke();
            else if (line == "wait")
                scene.Window.btn_Wait.onClick.Invoke();
            else if (line == "skip")
                scene.Window.btn_Skip.onClick.Invoke();
            else if (!(words[0] == "time" && float.TryParse(words[1], out seconds) && seconds >= 0))
            {
                Console.WriteLine("unknown command: " + line + " (click, buy 1-3, wait, skip, time SECONDS)");
                continue;
            }
            // Each command is followed by a frame, as in the engine: "time N" is one frame of N seconds.
            scene.Frame(seconds);
            Console.WriteLine("> " + line + "\n" + scene.Show());
        }
    }
}
