/*
 * Applies the material at the given index in matList to every renderer in MateriaList. The index
 * must be within matList's bounds.
 */
using UnityEngine;

public class Material_changer : MonoBehaviour
{

    public MeshRenderer[] MateriaList;
    public Material[] matList;

    public void MaterialTexturesChange(int index)
    {
        for (int meshIndex = 0; meshIndex < MateriaList.Length; meshIndex++)
        {
            MateriaList[meshIndex].GetComponent<MeshRenderer>().material = matList[index];
        }
    }

}
