/*
 * Hit zone of a turret. buldamage writes vxoddamage; a collision with a bullet-tagged object then
 * schedules vxodnoiyron, which subtracts that value from the host's miniganturel.helspoint and
 * resets it to 0.
 */
using UnityEngine;

public class damage : MonoBehaviour
{
    public int vxoddamage;
    public GameObject host;
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("bullet"))
        {
            // The tiny delay runs the subtraction after this callback, once the bullet's own
            // collision handler has stored its damage.
            Invoke("vxodnoiyron", 0.0000001f);
        }       
    }

    void vxodnoiyron()
    {
        Debug.Log("t");
        // host must carry a miniganturel component.
        host.GetComponent<miniganturel>().helspoint -= vxoddamage;
        vxoddamage = 0;
    }
}
