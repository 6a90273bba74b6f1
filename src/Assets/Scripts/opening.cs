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

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("vzaim"))
        {
            vzaim.SetActive(true);
            Invoke("of", 1f);
        }

        if (other.gameObject.CompareTag("vzaim"))
        {
            if (Input.GetKeyDown(KeyCode.E) == true)
            {
                if (batery.charge == 0 || batery.charge < 0)
                {
                    nadpis1.SetActive(true);
                    Invoke("off", 1f);
                }

            }
        }

        if (other.gameObject.CompareTag("vzaim"))
        {
            if (Input.GetKeyDown(KeyCode.E) == true)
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
