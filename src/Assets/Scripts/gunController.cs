/*
 * Three-weapon shooting. activeslot modulo 3 selects weapon 0, 1 or 2, and each weapon has its own
 * magazine in ammovgune, reserve counter, damage, muzzle point, model, sounds, fire cooldown and
 * reload time. Every frame smenaguns handles the scroll wheel and refreshes the HUD and models, R
 * reloads, and the left button fires: one shot per click for slots 0 and 1, or continuous fire
 * while held for slot 2. A single static readyforshoot gates firing. Each shot or reload clears it
 * and a delayed otkatgun sets it back, and gameManeger also writes it on pause and resume.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;


public class gunController : MonoBehaviour
{
    /// <summary>
    /// gunmodel needs 3 entries and legs needs 2; only bullets[0] is ever spawned.
    /// </summary>
    public List<GameObject> gunmodel = new List<GameObject>();
    public List<GameObject> bullets = new List<GameObject>();
    public List<GameObject> legs = new List<GameObject>();

    public Camera maincamera;
    /// <summary>
    /// spawnposition, damagegun and ammovgune are indexed 0..2, one entry per slot.
    /// </summary>
    public List<Transform> spawnposition = new List<Transform>(); 

    public float shootforce;

    public  List<int> damagegun = new List<int>();
    public List<int> ammovgune = new List<int>();
    public  KeyCode reloadgun=  KeyCode.R;
    public TMP_Text ammoforgun;
    public TMP_Text vsegoammo;
    /// <summary>
    /// Reserve ammo: pat762x54 feeds slot 0, pat9x54 slot 1 and pat762x39 slot 2.
    /// </summary>
    public int pat762x39;
    public int pat762x54;
    public int pat9x54;

    /// <summary>
    /// Scrolling up increments this without bound; only the value modulo 3 matters.
    /// </summary>
    private int activeslot = 0;
    private int f;
    /// <summary>
    /// Static and shared by all weapons, so one cooldown blocks every slot.
    /// </summary>
    public static bool readyforshoot;

    private void Start()
    {
        readyforshoot = true;

    }

    private void Update()
    {
        smenaguns();

        if (Input.GetKeyDown(reloadgun))
        {
            reload();
        }

        if(Input.GetMouseButtonDown(0)&& readyforshoot == true)
        {
            if(activeslot % 3 == 0 || activeslot % 3 == 1)
            {
                shoot();
            }
            
        }
        // Holding the button fires slot 2 whenever its 0.15 s cooldown has passed.
        if (Input.GetMouseButton(0) && readyforshoot == true)
        {
            if (activeslot % 3 == 2)
            {
                shoot();
            }

        }

        

    }

    /// <summary>
    /// Aims from the muzzle at whatever the screen centre points at. direction is not normalized,
    /// so the impulse grows with distance. Example: a target 10 units away with shootforce 2 gives
    /// an impulse of 20; a miss uses a point 75 units along the ray. An empty magazine fires
    /// nothing and leaves readyforshoot unchanged.
    /// </summary>
    void shoot()
    {

        if (activeslot % 3 == 0)
        {
            if (ammovgune[0] > 0)
            {
                FindObjectOfType<audiomanager>().Play("shootrevsniprifl");
                ammovgune[0] -= 1;
                // Viewport point (0.5, 0.5) is the centre of the screen.
                Ray ray = maincamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

                Vector3 tochka;

                if (Physics.Raycast(ray, out RaycastHit hit))
                {
                    tochka = hit.point;               
                }

                else
                {
                    tochka = ray.GetPoint(75f);
                }

                Vector3 direction = tochka - spawnposition[0].position;

                GameObject dynamicbullet = Instantiate(bullets[0], spawnposition[0].position, Quaternion.identity);
                dynamicbullet.GetComponent<Rigidbody>().AddForce(direction * shootforce, ForceMode.Impulse);

                // The bullet prefab must carry a Rigidbody and buldamage.
                dynamicbullet.GetComponent<buldamage>().damage = damagegun[0];

                // Fire cooldowns are 0.5 s for slot 0, 3 s for slot 1 and 0.15 s for slot 2.
                Invoke("otkatgun", 0.5f);
                readyforshoot = false;
            }
        }
        if (activeslot % 3 == 1)
        {
            if (ammovgune[1] > 0)
            {
                FindObjectOfType<audiomanager>().Play("shootmosinka");
                ammovgune[1] -= 1;
                Ray ray = maincamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

                Vector3 tochka;

                if (Physics.Raycast(ray, out RaycastHit hit))
                {
                    tochka = hit.point;
                }

                else
                {
                    tochka = ray.GetPoint(75f);
                }

                Vector3 direction = tochka - spawnposition[1].position;

                GameObject dynamicbullet = Instantiate(bullets[0], spawnposition[1].position, Quaternion.identity);
                dynamicbullet.GetComponent<Rigidbody>().AddForce(direction * shootforce, ForceMode.Impulse);

                dynamicbullet.GetComponent<buldamage>().damage = damagegun[1];

                Invoke("otkatgun", 3f);
                readyforshoot = false;
            }
        }

        if (activeslot % 3 == 2)
        {
            if (ammovgune[2] > 0)
            {
                FindObjectOfType<audiomanager>().Play("shootak");
                ammovgune[2] -= 1;
                Ray ray = maincamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

                Vector3 tochka;

                if (Physics.Raycast(ray, out RaycastHit hit))
                {
                    tochka = hit.point;
                }

                else
                {
                    tochka = ray.GetPoint(75f);
                }

                Vector3 direction = tochka - spawnposition[2].position;

                GameObject dynamicbullet = Instantiate(bullets[0], spawnposition[2].position, Quaternion.identity);
                dynamicbullet.GetComponent<Rigidbody>().AddForce(direction * shootforce, ForceMode.Impulse);

                dynamicbullet.GetComponent<buldamage>().damage = damagegun[2];

                Invoke("otkatgun", 0.15f);
                readyforshoot = false;
            }
        }


    }

    

    /// <summary>
    /// Runs every frame, so the HUD texts and visible models always follow the current slot.
    /// </summary>
    void smenaguns()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            
            activeslot += 1;
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            activeslot -= 1;
            // Wraps downward scrolling: -1 becomes 2.
            if (activeslot < 0)
            {
                activeslot += 3;
            }
        }



        if (activeslot % 3 == 0)
        {
            // The HUD shows the reserve in vsegoammo and the loaded rounds in ammoforgun.
            vsegoammo.text = pat762x54.ToString();
            ammoforgun.text = ammovgune[0].ToString();
            gunmodel[0].SetActive(true);
            gunmodel[1].SetActive(false);
            gunmodel[2].SetActive(false);
           
            legs[1].SetActive(false);
            legs[0].SetActive(true);


        }
        if (activeslot % 3 == 1)
        {
            vsegoammo.text = pat9x54.ToString();
            ammoforgun.text = ammovgune[1].ToString();
            gunmodel[0].SetActive(false);
            gunmodel[1].SetActive(true);
            gunmodel[2].SetActive(false);
            
            legs[1].SetActive(false);
            legs[0].SetActive(true);


        }
        if (activeslot % 3 == 2)
        {
            ammoforgun.text = ammovgune[2].ToString();
            vsegoammo.text = pat762x39.ToString();
            gunmodel[0].SetActive(false);
            gunmodel[1].SetActive(false);
            gunmodel[2].SetActive(true);
            

            // legs[1] is shown only for slot 2; slots 0 and 1 show legs[0].
            legs[1].SetActive(true);
            legs[0].SetActive(false);


        }
        
}

    void otkatgun()
    {
        Debug.LogWarning("otkat");
        readyforshoot = true;
    }



    /// <summary>
    /// Fills the magazine (8, 5 or 30) from the reserve. If the reserve runs short, the deficit is
    /// taken off the magazine. Example: reserve 3, magazine 2, capacity 8 gives 3-8+2 = -3, so the
    /// magazine becomes 8-3 = 5 and the reserve 0. A full magazine or an empty reserve leaves the
    /// counts unchanged but still starts the wait.
    /// </summary>
    void reload()
    {
        if(activeslot % 3 == 0)
        {
            FindObjectOfType<audiomanager>().Play("reloadrevsniperifle"); 
            readyforshoot = false;
            pat762x54 = pat762x54 - 8 + ammovgune[0];
            ammovgune[0] = 8;       
            if (pat762x54 < 0)
            {
                ammovgune[0] = ammovgune[0] + pat762x54;
                pat762x54 = 0;
            }
            // Reload waits are 6 s, 5 s and 3 s for slots 0, 1 and 2.
            Invoke("otkatgun", 6f);

        }

        if (activeslot % 3 == 1)
        {
            FindObjectOfType<audiomanager>().Play("reloadmosinka");
            readyforshoot = false;
            pat9x54 = pat9x54 - 5 + ammovgune[1];
            ammovgune[1] = 5;
            if (pat9x54 < 0)
            {
                ammovgune[1] = ammovgune[1] + pat9x54;
                pat9x54 = 0;
            }
            Invoke("otkatgun", 5f);

        }

        if (activeslot % 3 == 2)
        {
            FindObjectOfType<audiomanager>().Play("reloadak");
            readyforshoot = false;
            pat762x39 = pat762x39 - 30 + ammovgune[2];
            ammovgune[2] = 30;
            if (pat762x39 < 0)
            {
                ammovgune[2] = ammovgune[2] + pat762x39;
                pat762x39 = 0;
            }
            Invoke("otkatgun", 3f);

        }
       
    }

   

}
