public class TransporterVehicle
{
    public int VehicleTypeID;
    public int VehicleColorID;
    private StaticVehicle StaticData;

    /// <summary>
    /// No line reads the parts removed, detached and new values, so they are not kept.
    /// </summary>
    public TransporterVehicle(StaticVehicle SV, int PartsRemoved, bool Detached, int VehicleColorID, bool New)
    {
        StaticData = SV;
        VehicleTypeID = SV.VehicleListID;
        this.VehicleColorID = VehicleColorID;
    }

    public double getVehiclePrice()
    {
        return StaticData.VehiclePrice;
    }
}
