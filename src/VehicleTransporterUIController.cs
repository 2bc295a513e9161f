using UnityEngine;

public class VehicleTransporterUIController : MonoBehaviour
{
    public static VehicleTransporterUIController Instance;

    public VehicleTransporterController vehicleTransporterController;

    public void Awake()
    {
        Instance = this;
    }
}

public class VehicleTransporterController : MonoBehaviour
{
    public Transporter ActiveTransporter;

    /// <summary>
    /// Counts the active transporter's time down each frame; when it runs out the transporter
    /// departs and its vehicle leaves as on a skip.
    /// </summary>
    public void Update()
    {
        if (ActiveTransporter == null)
            return;

        ActiveTransporter.TimeToDepart -= Time.deltaTime;
        if (ActiveTransporter.TimeToDepart <= 0)
        {
            ActiveTransporter = null;
            GameController.Instance.SkipVehicleOnTransporter();
        }
    }
}

[System.Serializable]
public class Transporter
{
    public float TimeToDepart /*Seconds*/;
}
