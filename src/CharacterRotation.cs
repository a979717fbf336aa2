/*
 * Spins this object about its Y axis. A one-finger drag turns it by the horizontal touch movement;
 * otherwise it turns slowly at a constant rate.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour
{

    public Transform target;
    public float speed = 2.0f;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {



        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            Vector2 deltaPos = Input.GetTouch(0).deltaPosition;

            transform.Rotate(new Vector3(0, -1 * deltaPos.x * speed * 0.8f * Time.deltaTime, 0));
        }
        else
        {
            // With speed 2, the idle turn is -2 × 0.1 = -0.2 degrees per second.
            transform.Rotate(new Vector3(0, -1 * speed * 0.1f * Time.deltaTime, 0));
        }
    }
}
