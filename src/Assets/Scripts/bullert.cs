/*
 * Only writes its damage value to the log when it starts.
 */
using UnityEngine;

public class bullert : MonoBehaviour
{
    public int damage;
    void Start()
    {
        Debug.Log(damage);
        
    }

    
}
