using UnityEngine;

public class generator : MonoBehaviour
{


    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("vzaim"))
        {
            if (Input.GetKeyDown(KeyCode.E) == true)
            {
                Debug.LogWarning("start");
                batery.generatorwork = true;
                FindObjectOfType<audiomanager>().Play("genrratorstart");
                InvokeRepeating("work", 35f, 5f);
            }
        }
    }
    void work()
    {
        FindObjectOfType<audiomanager>().Play("genrratorwork");
    }

}
