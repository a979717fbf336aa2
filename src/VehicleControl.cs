using UnityEngine;

/// <summary>
/// Drives the car forward by speed each second while its Rigidbody is not frozen.
/// </summary>
public class VehicleControl : MonoBehaviour
{
    public float speed;

    void Update()
    {
        if (!GetComponent<Rigidbody>().isKinematic)
        {
            transform.position += new Vector3(0, 0, speed * Time.deltaTime);
        }
    }
}
