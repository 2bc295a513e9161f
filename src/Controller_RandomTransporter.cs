/*
 * A static Instance, set in Awake, exposes the count of available vehicles.
 */
using UnityEngine;

public class Controller_RandomTransporter : MonoBehaviour
{
    public static Controller_RandomTransporter Instance;

    public int AvailableVehicles;

    public void Awake()
    {
        Instance = this;
    }
}
