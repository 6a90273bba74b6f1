using UnityEngine;

public class generator : MonoBehaviour
{


    private bool nazhal;
    private bool shag;

    // E, read per frame: a press made on a frame without a physics step waits for the next step.
    void Update()
    {
        nazhal = !shag && Time.timeScale > 0 && (Input.GetKeyDown(KeyCode.E) || nazhal);
        shag = false;
    }

    void FixedUpdate()
    {
        shag = true;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("vzaim"))
        {
            if (Input.GetKeyDown(KeyCode.E) == true || nazhal)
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
