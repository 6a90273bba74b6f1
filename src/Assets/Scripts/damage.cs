using UnityEngine;

public class damage : MonoBehaviour
{
    public int vxoddamage;
    private int hp;
    public GameObject host;
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("bullet"))
        {
            Invoke("vxodnoiyron", 0.0000001f);
        }       
    }

    void vxodnoiyron()
    {
        Debug.Log("t");
        hp = host.GetComponent<miniganturel>().helspoint;
        hp = hp - vxoddamage;
        host.GetComponent<miniganturel>().helspoint = hp;
        vxoddamage = 0;
    }
}
