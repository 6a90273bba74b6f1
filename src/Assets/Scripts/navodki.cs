/*
 * Holds a static fire flag; its collision handler changes no state.
 */
using UnityEngine;

public class navodki : MonoBehaviour
{
    public static bool fire;

    private void OnCollisionStay(Collision collision)
    {
        collision.gameObject.CompareTag("");
           
        
    }
}
