/*
 * Turret. damage components lower helspoint. When it first reaches 0 or below, Update turns off
 * the collision and render objects and the damage object, and adds one to gameManeger.kills. While
 * it has health and batery.turelactive is set, FixedUpdate turns the turret smoothly toward target
 * around the vertical axis.
 */
using System.Collections.Generic;
using UnityEngine;


public class miniganturel : MonoBehaviour
{
    public List<GameObject> collision = new List<GameObject>();
    public List<GameObject> render = new List<GameObject>();
    private bool alive;
    public Transform target;
    public GameObject damage;
    [SerializeField] private GameObject navodka;
    public int helspoint;
    public float speed;
    private void Start()
    {
        alive = true;
    }

    private void Update()
    {
        if(helspoint < 0 || helspoint == 0)
        {
            if (alive)
            {
                alive = false;
                // Needs at least 3 collision entries and 2 render entries.
                for (int i = 0; i < 3; i++)
                {

                    collision[i].SetActive(false);

                }
                for (int i1 = 0; i1 < 2; i1++)
                {
                    render[i1].SetActive(false);
                    damage.SetActive(false);

                }
                damage.SetActive(false);
                // The alive flag makes this run once, so each turret adds exactly one kill.
                gameManeger.kills++;
                
            }
            

        }

        
    }

    private void FixedUpdate()
    {
        if(helspoint > 0 && batery.turelactive == true)
        {
            Vector3 direction = (target.position - transform.position).normalized;
            // Dropping the y component keeps the turret level, so it only turns left and right.
            Quaternion rotation = Quaternion.LookRotation(new Vector3(direction.x, 0f, direction.z));

            // Inside FixedUpdate, deltaTime is the fixed step. With speed 5 and a 0.02 s step,
            // each step covers 10% of the remaining angle.
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * speed);
        }
       
    }
   
}
