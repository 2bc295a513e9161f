/*
 * Runs a popup that offers up to three vehicles from the random transporter: the vehicle the
 * transporter already carries, plus two generated offers. The model of each generated offer
 * depends on company points and on which park slot type the selected company still has free. A
 * GameController event opens the window, and each offer card is filled by finding its child
 * objects by name. Every buy button buys its offer and then closes the window, and closing zeroes
 * the transporter's available-vehicle count. Waiting spends diamonds to push back the active
 * transporter's departure, and Update refreshes the countdown text every frame.
 */
using CodeControl;
using UnityEngine;
using UnityEngine.UI;

public class WC_VehiclesOnRandomTransporterWindow : WindowController
{

    /// <summary>
    /// Sprites assigned by UpdateStars to show a slot-type rating from zero to three stars.
    /// </summary>
    public Sprite Star_Inactive;
    public Sprite Star_Active;
    /// <summary>
    /// Each card root needs children named VehicleMask, VehicleTypeID, Star_1 to Star_3,
    /// NeededEnergy and btn_BuyVehicle, which holds txt_VehiclePrice and txt_VehicleName. If a name
    /// is missing, Find returns null and the following GetComponent call throws.
    /// </summary>
    public GameObject Vehicle_1;
    public GameObject Vehicle_2;
    public GameObject Vehicle_3;
    public Button btn_Wait;
    public Button btn_Skip;
    public Text txt_DiamondCost;
    public Text txt_VehicleDeparturTimer;
    /// <summary>
    /// The offers are kept in fields, and the buy lambdas read these fields when the button is
    /// clicked, not when the listener is added.
    /// </summary>
    private TransporterVehicle TVehicle_1;
    private TransporterVehicle TVehicle_2;
    private TransporterVehicle TVehicle_3;

    //***************************************************************

    // Use this for initialization
    public override void Awake()
    {
        // These are static events, so the handlers must be removed in OnDestroy or the event keeps
        // a reference to the destroyed window.
        GameController.OnVehiclesOnRandomTransporterClicked += GameController_OnVehiclesOnRandomTransporterClicked;
        GameController.OnVehicleOnTransporterNotAvailable += CloseWindow;

        //**************

        btn_Skip.onClick.RemoveAllListeners();
        // Listener order matters: the skip request reaches GameController before CloseWindow
        // zeroes the available count.
        btn_Skip.onClick.AddListener(SkipButtonClicked);
        btn_Skip.onClick.AddListener(CloseWindow);

        btn_Wait.onClick.RemoveAllListeners();
        // Wait leaves the window open so the player can still buy after extending the timer.
        btn_Wait.onClick.AddListener(StopVehicle);

        // "N0" adds group separators and drops decimals, for example 1500 becomes "1,500" under an
        // English culture.
        txt_DiamondCost.text = GameSettings.TransporterVehicleWaitDiamondCost.ToString("N0");

        //**************
        base.Awake();
    }

    public void OnDestroy()
    {
        GameController.OnVehiclesOnRandomTransporterClicked -= GameController_OnVehiclesOnRandomTransporterClicked;
        GameController.OnVehicleOnTransporterNotAvailable -= CloseWindow;
    }


    //***************************************************************

    private void GameController_OnVehiclesOnRandomTransporterClicked()
    {
        // A count of zero or less means there is nothing to offer. Because CloseWindow sets this
        // count to 0, a repeat click is ignored until something else raises it again.
        if (Controller_RandomTransporter.Instance.AvailableVehicles <= 0)
            return;

        //******************************************************

        TVehicle_1 = GameController.Instance.VehicleOnTransporter;
        // Card one shows the transporter's real vehicle, using its own color ID rather than a
        // random one.
        StaticVehicle SV1 = GameController.Instance.getStaticVehicleData(TVehicle_1.VehicleTypeID);

        Vehicle_1.GetComponent<Image>().sprite = SV1.getVehicleImage(1);
        SV1.updateVehicleMask(Vehicle_1.transform.Find("VehicleMask").GetComponent<Image>(), GameController.Instance.VehicleOnTransporter.VehicleColorID, 1);
        // The list ID is shown with a hash prefix, for example 12 becomes "#12".
        Vehicle_1.transform.Find("VehicleTypeID").GetComponent<Text>().text = "#" + SV1.VehicleListID;

        Image star11 = Vehicle_1.transform.Find("Star_1").GetComponent<Image>();
        Image star12 = Vehicle_1.transform.Find("Star_2").GetComponent<Image>();
        Image star13 = Vehicle_1.transform.Find("Star_3").GetComponent<Image>();
        UpdateStars(star11, star12, star13, SV1.VehicleParkSlotType);

        Vehicle_1.transform.Find("NeededEnergy").GetComponent<Text>().text = "" + SV1.getVehicleDetachEnergy();
        // "N2" keeps two decimals, for example 2500 becomes "$ 2,500.00".
        Vehicle_1.transform.Find("btn_BuyVehicle/txt_VehiclePrice").GetComponent<Text>().text = "$ " + GameController.Instance.VehicleOnTransporter.getVehiclePrice().ToString("N2");
        Vehicle_1.transform.Find("btn_BuyVehicle/txt_VehicleName").GetComponent<Text>().text = SV1.VehicleModelName;
        Button btn_buy1 = Vehicle_1.transform.Find("btn_BuyVehicle").GetComponent<Button>();
        // The listeners are rebuilt each time the window opens, so repeated openings don't stack
        // several purchases onto one click.
        btn_buy1.onClick.RemoveAllListeners();
        btn_buy1.onClick.AddListener(
                () =>
                {
                    GameController.Instance.BuyVehicleOnRandomTransporter(TVehicle_1);
                    CloseWindow();
                }
            );

        //******************************************************
        StaticVehicle.ParkSlotTypes PST2 = StaticVehicle.ParkSlotTypes.CAR_PARKSLOT;
        // The slot type prefers truck over tractor and stays car when neither is free, so the
        // pick depends on current free slots.
        if (GameController.Instance.SelectedCompany.getFreeParkSlotCount(StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT) > 0)
        {
            // Example: with no free truck slot but one free tractor slot, the else branch picks
            // TRACTOR_PARKSLOT.
            PST2 = StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT;
        }
        else if (GameController.Instance.SelectedCompany.getFreeParkSlotCount(StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT) > 0)
        {
            PST2 = StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT;
        }

        // The generated model is chosen from the company's points together with the slot type
        // picked above.
        int VehicleListID2 = GameSettings.getVehicleListID(GameController.Instance.SelectedCompany.CompanyPoints, PST2);
        StaticVehicle SV2 = GameController.Instance.getStaticVehicleData(VehicleListID2);
        // The integer Random.Range excludes its upper bound, so four colors give an index from 0
        // to 3.
        int VehicleColorID2 = Random.Range(0, SV2.VehicleColors.Length);

        // The card's price text below comes from this newly built offer, not from the static data.
        TVehicle_2 = new TransporterVehicle(SV2, 0, false, VehicleColorID2, true);

        Vehicle_2.GetComponent<Image>().sprite = SV2.getVehicleImage(1);
        SV2.updateVehicleMask(Vehicle_2.transform.Find("VehicleMask").GetComponent<Image>(), TVehicle_2.VehicleColorID, 1);
        Vehicle_2.transform.Find("VehicleTypeID").GetComponent<Text>().text = "#" + SV2.VehicleListID;

        Image star21 = Vehicle_2.transform.Find("Star_1").GetComponent<Image>();
        Image star22 = Vehicle_2.transform.Find("Star_2").GetComponent<Image>();
        Image star23 = Vehicle_2.transform.Find("Star_3").GetComponent<Image>();
        UpdateStars(star21, star22, star23, SV2.VehicleParkSlotType);

        Vehicle_2.transform.Find("NeededEnergy").GetComponent<Text>().text = "" + SV2.getVehicleDetachEnergy();
        Vehicle_2.transform.Find("btn_BuyVehicle/txt_VehiclePrice").GetComponent<Text>().text = "$ " + TVehicle_2.getVehiclePrice().ToString("N2");
        Vehicle_2.transform.Find("btn_BuyVehicle/txt_VehicleName").GetComponent<Text>().text = SV2.VehicleModelName;
        Button btn_buy2 = Vehicle_2.transform.Find("btn_BuyVehicle").GetComponent<Button>();
        btn_buy2.onClick.RemoveAllListeners();
        btn_buy2.onClick.AddListener(
                () =>
                {
                    GameController.Instance.BuyVehicleOnRandomTransporter(TVehicle_2);
                    CloseWindow();
                }
            );

        //******************************************************
        StaticVehicle.ParkSlotTypes PST3 = StaticVehicle.ParkSlotTypes.CAR_PARKSLOT;
        // This repeats the slot choice made for card two. Nothing in between changes the company,
        // so with the same free-slot counts both generated cards use the same slot type.
        if (GameController.Instance.SelectedCompany.getFreeParkSlotCount(StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT) > 0)
        {
            PST3 = StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT;
        }
        else if (GameController.Instance.SelectedCompany.getFreeParkSlotCount(StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT) > 0)
        {
            PST3 = StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT;
        }

        int VehicleListID3 = GameSettings.getVehicleListID(GameController.Instance.SelectedCompany.CompanyPoints, PST3);
        StaticVehicle SV3 = GameController.Instance.getStaticVehicleData(VehicleListID3);
        int VehicleColorID3 = Random.Range(0, SV3.VehicleColors.Length);

        TVehicle_3 = new TransporterVehicle(SV3, 0, false, VehicleColorID3, true);

        Vehicle_3.GetComponent<Image>().sprite = SV3.getVehicleImage(1);
        SV3.updateVehicleMask(Vehicle_3.transform.Find("VehicleMask").GetComponent<Image>(), TVehicle_3.VehicleColorID, 1);
        Vehicle_3.transform.Find("VehicleTypeID").GetComponent<Text>().text = "#" + SV3.VehicleListID;

        Image star31 = Vehicle_3.transform.Find("Star_1").GetComponent<Image>();
        Image star32 = Vehicle_3.transform.Find("Star_2").GetComponent<Image>();
        Image star33 = Vehicle_3.transform.Find("Star_3").GetComponent<Image>();
        UpdateStars(star31, star32, star33, SV3.VehicleParkSlotType);

        Vehicle_3.transform.Find("NeededEnergy").GetComponent<Text>().text = "" + SV3.getVehicleDetachEnergy();
        Vehicle_3.transform.Find("btn_BuyVehicle/txt_VehiclePrice").GetComponent<Text>().text = "$ " + TVehicle_3.getVehiclePrice().ToString("N2");
        Vehicle_3.transform.Find("btn_BuyVehicle/txt_VehicleName").GetComponent<Text>().text = SV3.VehicleModelName;
        Button btn_buy3 = Vehicle_3.transform.Find("btn_BuyVehicle").GetComponent<Button>();
        btn_buy3.onClick.RemoveAllListeners();
        btn_buy3.onClick.AddListener(
                () =>
                {
                    GameController.Instance.BuyVehicleOnRandomTransporter(TVehicle_3);
                    CloseWindow();
                }
            );

        //******************************************************

        OpenWindow();
    }

    /// <summary>
    /// The mapping is car 0 stars, tractor 1, truck 2 and hero 3. Any other slot type leaves the
    /// sprites as they were.
    /// </summary>
    void UpdateStars(Image Star1, Image Star2, Image Star3, StaticVehicle.ParkSlotTypes PST)
    {
        if (PST == StaticVehicle.ParkSlotTypes.CAR_PARKSLOT)
        {
            Star1.sprite = Star_Inactive;
            Star2.sprite = Star_Inactive;
            Star3.sprite = Star_Inactive;
        }
        else if (PST == StaticVehicle.ParkSlotTypes.TRACTOR_PARKSLOT)
        {
            Star1.sprite = Star_Active;
            Star2.sprite = Star_Inactive;
            Star3.sprite = Star_Inactive;
        }
        else if (PST == StaticVehicle.ParkSlotTypes.TRUCK_PARKSLOT)
        {
            Star1.sprite = Star_Active;
            Star2.sprite = Star_Active;
            Star3.sprite = Star_Inactive;
        }
        else if (PST == StaticVehicle.ParkSlotTypes.HERO_VEHICLE_PARKSLOT)
        {
            Star1.sprite = Star_Active;
            Star2.sprite = Star_Active;
            Star3.sprite = Star_Active;
        }
    }

    //***************************************************************

    public override void CloseWindow()
    {
        // Zeroing the count here makes every close path end the offer, including the buy buttons,
        // Skip and the not-available event.
        Controller_RandomTransporter.Instance.AvailableVehicles = 0;
        base.CloseWindow();
    }

    //***************************************************************

    private void StopVehicle()
    {
        // The flag becomes true only when the player has enough diamonds and the whole transporter
        // chain is present. Diamonds are therefore deducted only when the time was actually
        // extended.
        bool VehicleAvailableOnTransporter = false;
        if (GameController.Instance.Diamonds >= GameSettings.TransporterVehicleWaitDiamondCost)
        {
            if (VehicleTransporterUIController.Instance != null &&
                   VehicleTransporterUIController.Instance.vehicleTransporterController != null &&
                   VehicleTransporterUIController.Instance.vehicleTransporterController.ActiveTransporter != null)
            {
                // The wait time adds to the remaining time, for example 10 seconds plus a
                // 30-second wait leaves 40 seconds.
                VehicleTransporterUIController.Instance.vehicleTransporterController.ActiveTransporter.TimeToDepart += GameSettings.TransporterVehicleWaitTime;
                VehicleAvailableOnTransporter = true;
            }
        }

        if (VehicleAvailableOnTransporter)
        {
            // The "StopVehicle" string is passed to ReduceDiamond together with the cost.
            GameController.Instance.ReduceDiamond(GameSettings.TransporterVehicleWaitDiamondCost, "StopVehicle");
        }
    }

    private void SkipButtonClicked()
    {
        GameController.Instance.SkipVehicleOnTransporter();
    }

    //***************************************************************

    /// <summary>
    /// While the window is open, shows the active transporter's time to depart in whole seconds.
    /// </summary>
    public void Update()
    {
        // When there is no active transporter, the text keeps the last value it showed. Rounding
        // up keeps 0.2 seconds shown as "1" until the time reaches zero.
        Transporter ActiveTransporter = VehicleTransporterUIController.Instance.vehicleTransporterController.ActiveTransporter;
        if (ActiveTransporter != null)
            txt_VehicleDeparturTimer.text = System.Math.Ceiling(ActiveTransporter.TimeToDepart).ToString("0");
    }

    //***************************************************************
}
