using System.Collections.Generic;
using UnityEngine;

public static class GameSettings
{
    public static int TransporterVehicleWaitDiamondCost = 10;
    public static int TransporterVehicleWaitTime = 60 /*Seconds*/;

    /// <summary>
    /// A random vehicle of the park slot type among those the company's points have unlocked.
    /// </summary>
    public static int getVehicleListID(int CompanyPoints, StaticVehicle.ParkSlotTypes ParkSlotType)
    {
        List<StaticVehicle> Unlocked = GameController.Instance.StaticVehicleList.FindAll(
            SV => SV.VehicleParkSlotType == ParkSlotType && SV.NeededPoints <= CompanyPoints);
        return Unlocked[Random.Range(0, Unlocked.Count)].VehicleListID;
    }
}
