/*
 * Keeps a company's points, park slots per slot type and owned vehicles; the free count for a type
 * is its slots minus the owned vehicles whose static data, found through GameController, has that
 * type.
 */
using System.Collections.Generic;

[System.Serializable]
public class Company
{
    public int CompanyPoints;

    /// <summary>
    /// Park slots per StaticVehicle.ParkSlotTypes, indexed by the type's number.
    /// </summary>
    public int[] ParkSlots = new int[4];
    public List<TransporterVehicle> Vehicles = new List<TransporterVehicle>();

    public int getFreeParkSlotCount(StaticVehicle.ParkSlotTypes ParkSlotType)
    {
        int Parked = Vehicles.FindAll(V =>
            GameController.Instance.getStaticVehicleData(V.VehicleTypeID).VehicleParkSlotType == ParkSlotType).Count;
        return ParkSlots[(int)ParkSlotType] - Parked;
    }
}
