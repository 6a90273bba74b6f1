/*
 * Interaction prompts. While a collider tagged vzaim stays in this trigger, the vzaim hint is
 * shown and hidden 1 s later by of. Pressing E shows nadpis1 if the battery is empty or nadpis2 if
 * it holds charge, and off hides both after 1 s. The Update/FixedUpdate pair carries an E press
 * over to the next physics step, where OnTriggerStay runs.
 */
using UnityEngine;

public class opening : MonoBehaviour
{
    [SerializeField] private GameObject nadpis1;
    [SerializeField] private GameObject nadpis2;
    [SerializeField] private GameObject vzaim;

    void Start()
    {
        nadpis1.SetActive(false);
        nadpis2.SetActive(false);
        vzaim.SetActive(false);
    }
    void off()
    {
        nadpis1.SetActive(false);
        nadpis2.SetActive(false);
    }

    private void  of()
    {
        vzaim.SetActive(false);
    }

    private bool nazhal;
    private bool shag;

    // E, read per frame: a press made on a frame without a physics step waits for the next step.
    void Update()
    {
        // On a frame with no physics step, a press sets nazhal, and it stays set until a step has
        // run and the next Update clears it. A frame that had a step leaves nazhal false, because
        // that step's OnTriggerStay already saw GetKeyDown directly. Pausing clears it too.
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
            vzaim.SetActive(true);
            // The hint is shown again on every physics step while the collider stays, and each
            // pending of hides it 1 s after its call.
            Invoke("of", 1f);
        }

        if (other.gameObject.CompareTag("vzaim"))
        {
            if (Input.GetKeyDown(KeyCode.E) == true || nazhal)
            {
                // This check (0 or below) and the one below (above 0) exclude each other, so one E
                // press shows a single message.
                if (batery.charge == 0 || batery.charge < 0)
                {
                    nadpis1.SetActive(true);
                    Invoke("off", 1f);
                }

            }
        }

        if (other.gameObject.CompareTag("vzaim"))
        {
            if (Input.GetKeyDown(KeyCode.E) == true || nazhal)
            {
                if (batery.charge > 0)
                {
                    nadpis2.SetActive(true);
                    Invoke("off", 1f);
                }

            }
        }

    }
}
