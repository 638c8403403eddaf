using UnityEngine;

/// <summary>
/// The bike's vehicle settings, which the HUD keeps a reference to.
/// </summary>
public class VehicleManagerBike : MonoBehaviour
{
}
