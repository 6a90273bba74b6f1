/*
 * Projectile: on its first contact it passes its damage to a damage component on the object it
 * hit, if there is one, and then destroys itself.
 */
using UnityEngine;

public class buldamage : MonoBehaviour
{
    public int damage;


    private void OnCollisionEnter(Collision collision)
    {
        damage target = collision.gameObject.GetComponent<damage>();
        if (target != null)
        {
            // Only stores the value; the damage component subtracts it from its host in its own
            // delayed handler.
            target.vxoddamage = damage;
        }
         Destroy(gameObject);

    }
    private void OnCollisionStay(Collision collision)
    {
        Destroy(gameObject);
    }
}
