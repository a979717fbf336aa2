using UnityEngine;

/// <summary>
/// The camera that follows the car.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
}
