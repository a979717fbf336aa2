/*
 * On Start, gives the car body a random material from CarColorList. After DisableTime seconds it
 * disables every rotation tween in tweenRotaionList.
 */
using UnityEngine;

public class CarColorChange : MonoBehaviour
{

    public Material[] CarColorList;
    public MeshRenderer bodyMesh;
    public TweenRotation[] tweenRotaionList;
    public float DisableTime;

    void Start()
    {
        ApplyRandomCarColor();
        Invoke("FinishedPoint", DisableTime);
    }

    void ApplyRandomCarColor()
    {
        // The int overload of Random.Range excludes its upper bound, so any index from 0 to
        // Length-1 can be picked.
        bodyMesh.material = CarColorList[Random.Range(0, CarColorList.Length)];
    }

    public void FinishedPoint()
    {
        for (int tweenIndex = 0; tweenIndex < tweenRotaionList.Length; tweenIndex++)
        {
            tweenRotaionList[tweenIndex].enabled = false;
        }
    }
}
