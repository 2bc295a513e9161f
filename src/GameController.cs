using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public static event System.Action OnVehiclesOnRandomTransporterClicked;
    public static event System.Action OnVehicleOnTransporterNotAvailable;

    public List<StaticVehicle> StaticVehicleList = new List<StaticVehicle>();
    public Company SelectedCompany;
    public TransporterVehicle VehicleOnTransporter;
    public double Money;
    public int Diamonds;

    //***************************************************************

    public void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Called by the random transporter's button in the scene.
    /// </summary>
    public void VehiclesOnRandomTransporterClicked()
    {
        OnVehiclesOnRandomTransporterClicked?.Invoke();
    }

    public StaticVehicle getStaticVehicleData(int VehicleListID)
    {
        return StaticVehicleList.Find(SV => SV.VehicleListID == VehicleListID);
    }

    //***************************************************************

    public void ReduceDiamond(int Amount, string Reason)
    {
        Diamonds -= Amount;
    }

    /// <summary>
    /// Pays the vehicle's price and parks it, only with the money and a free park slot of its type.
    /// </summary>
    public void BuyVehicleOnRandomTransporter(TransporterVehicle Vehicle)
    {
        StaticVehicle.ParkSlotTypes PST = getStaticVehicleData(Vehicle.VehicleTypeID).VehicleParkSlotType;
        if (Money < Vehicle.getVehiclePrice() || SelectedCompany.getFreeParkSlotCount(PST) <= 0)
            return;

        Money -= Vehicle.getVehiclePrice();
        SelectedCompany.Vehicles.Add(Vehicle);
    }

    /// <summary>
    /// While the offer stands, the vehicle on the transporter leaves.
    /// </summary>
    public void SkipVehicleOnTransporter()
    {
        if (Controller_RandomTransporter.Instance.AvailableVehicles <= 0)
            return;

        VehicleOnTransporter = null;
        OnVehicleOnTransporterNotAvailable?.Invoke();
    }
}
