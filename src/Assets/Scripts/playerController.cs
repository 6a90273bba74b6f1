/*
 * Rigidbody first-person controller. Update reads input, caps horizontal speed and sets drag from
 * grounded, and FixedUpdate pushes the body along orientation. Jumping uses a cooldown, and
 * grounded follows contact with graund-tagged objects. Health is static: hptext shows it, and
 * gameManeger reads it for the lose check. Contact with vrag objects costs 10 per hit, a vrag
 * trigger costs 5 while turrets are active, and both are limited by a shared 0.2 s gate.
 */
using UnityEngine;
using TMPro;

public class playerController : MonoBehaviour
{

    public float moveSpeed;

    public float groundDrag;

    public float jumpForce;
    public float jumpCooldown;
    public float AirMultiPlayr;
    [Header("движение")]
    public static float helspoint =100;
    private bool readytojump;
    [SerializeField] private bool grounded;

    public float WalkSpeed;
    public float sprintSpeed;

    public KeyCode jumpkey;

   

    public float playrHeight;
    public string whatisGraund;

    public Transform orientation;


    private float horizontalInput;
    private float verticalInput;
    private Vector3 moveDirection;
   

  

    private Rigidbody rb;
    /// <summary>
    /// Gates the footstep sound; otkat sets it back 9 s after each play.
    /// </summary>
    public bool f;
    public TMP_Text hptext;


    /// <summary>
    /// Static damage gate shared by both damage sources: after any hit, none is taken for 0.2 s.
    /// </summary>
    public static bool vzpoldamage;

    
    private int vxdamage;

    private void Start()
    {
        helspoint = 100;
        gameManeger.kills = 0;
        f = true;
        rb = GetComponent<Rigidbody>();
        // Keeps collisions and forces from tipping the body over.
        rb.freezeRotation = true;
        readytojump = true;
        vzpoldamage = true;
    }
    private void Update()
    {
        hptext.text = helspoint.ToString();
        Myinput();
        SpeedControl();  
        if(grounded)
        {
            rb.drag = groundDrag;
        }
        else
        {
            rb.drag = 0;
        }

        

      
    }

    

    private void FixedUpdate()
    {
        MovePlayer();
    }

    private void Myinput()
    {
        horizontalInput = Input.GetAxisRaw("Horizontal");
        verticalInput = Input.GetAxisRaw("Vertical");

        // Any non-zero movement axis starts the footstep sound, at most once every 9 s.
        if(horizontalInput > 0 || horizontalInput < 0||verticalInput > 0||verticalInput < 0)
        {
            if(f)
            {
                FindObjectOfType<audiomanager>().Play("xodba");
                f = false;
                Invoke("otkat", 9f);
            }
          
        }


        // GetKey means holding the key jumps again each time the cooldown ends while grounded.
        if (Input.GetKey(jumpkey) && readytojump && grounded)
        {
            // Cleared at once so the rest of this Update already applies the air drag of 0.
            grounded = false;
            readytojump = false;

            Jump();

            Invoke("ResetJump", jumpCooldown);
        }
    }

    private void MovePlayer()
    {
        
       // orientation only yaws, so movement stays horizontal; the force normalizes diagonal input.
       moveDirection = orientation.forward * verticalInput + orientation.right * horizontalInput;

       if (grounded)
        {
            rb.AddForce(moveDirection.normalized * moveSpeed * 10f, ForceMode.Force);
        }
            else if(!grounded)
        {
            // In the air the same push is scaled by AirMultiPlayr.
            rb.AddForce(moveDirection.normalized * moveSpeed *10f * AirMultiPlayr , ForceMode.Force);
        }
    }

    private void SpeedControl()
    {
        Vector3 flatSpeed = new Vector3(rb.velocity.x, 0f, rb.velocity.z);



        // The cap is moveSpeed normally and sprintSpeed with LeftShift; vertical velocity is kept.
        // Example: moveSpeed 7 and a flat speed of 9 without shift scales velocity down to 7. The
        // push always uses moveSpeed, so sprinting only raises the cap.
        if(flatSpeed.magnitude > moveSpeed && !Input.GetKey(KeyCode.LeftShift))
        {
            Vector3 limitedSpeed = flatSpeed.normalized * moveSpeed;

            rb.velocity = new Vector3(limitedSpeed .x, rb.velocity.y, limitedSpeed.z);
        }

        if (flatSpeed.magnitude > sprintSpeed && Input.GetKey(KeyCode.LeftShift))
        {
            Vector3 limitedSpeed = flatSpeed.normalized * sprintSpeed;

            rb.velocity = new Vector3(limitedSpeed.x, rb.velocity.y, limitedSpeed.z);
        }




    }

    private void Jump()
    {
        grounded = false;
        // Clearing vertical velocity first makes jump height independent of current fall or rise
        // speed.
        rb.velocity = new Vector3(rb.velocity.x, 0f, rb.velocity.z);

        rb.AddForce(transform.up * jumpForce, ForceMode.Impulse);
    }

    private void ResetJump()
    {
        readytojump = true; 
    }



    private void OnCollisionStay(Collision collision)
    {
        if(collision.gameObject.CompareTag("graund"))
        {
            grounded = true;
        }

        if(collision.gameObject.CompareTag("vrag") && vzpoldamage == true)
        {
            // Direct contact costs 10 health at most once per 0.2 s.
            helspoint = helspoint - 10;
            vzpoldamage = false;
            Invoke("damaging", 0.2f);
        }

        
    }

    private void OnCollisionExit(Collision col)
    {
        // grounded stays false until the next OnCollisionStay with a graund object.
        if (col.transform.CompareTag("graund"))
        {
            grounded = false;
        }


    }

    private void OnTriggerStay(Collider other)
    {
        // Trigger contact costs 5 and counts only while batery.turelactive is set.
        if(other.CompareTag("vrag")&&vzpoldamage == true && batery.turelactive == true)
        {
            helspoint = helspoint - 5;
            vzpoldamage = false;
            Invoke("damaging", 0.2f);

        }

       
    }

    void damaging()
    {
        vzpoldamage = true;
    }

    void otkat()
    {
        f = true;
    }

    
   }
