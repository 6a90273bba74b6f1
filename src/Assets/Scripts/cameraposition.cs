/*
 * Each frame this object takes the campos position; rotation is not copied.
 */
using UnityEngine;

public class cameraposition : MonoBehaviour
{
    [SerializeField]private Transform campos;



    void Update()
    {
        transform.position = campos.transform.position;
    }
}
