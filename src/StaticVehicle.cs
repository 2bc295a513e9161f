using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StaticVehicle
{
    public enum ParkSlotTypes
    {
        CAR_PARKSLOT,
        TRACTOR_PARKSLOT,
        TRUCK_PARKSLOT,
        HERO_VEHICLE_PARKSLOT
    }

    public int VehicleListID;
    public string VehicleModelName;
    public ParkSlotTypes VehicleParkSlotType;
    public int NeededPoints;
    public double VehiclePrice;
    public int VehicleDetachEnergy;
    public Color[] VehicleColors;

    /// <summary>
    /// Image number n of the vehicle is at index n - 1, and its mask beside it at the same index.
    /// </summary>
    public Sprite[] VehicleImages;
    public Sprite[] VehicleMasks;

    //***************************************************************

    public Sprite getVehicleImage(int ImageNumber)
    {
        return VehicleImages[ImageNumber - 1];
    }

    public void updateVehicleMask(Image Mask, int VehicleColorID, int ImageNumber)
    {
        Mask.sprite = VehicleMasks[ImageNumber - 1];
        Mask.color = VehicleColors[VehicleColorID];
    }

    public int getVehicleDetachEnergy()
    {
        return VehicleDetachEnergy;
    }
}
