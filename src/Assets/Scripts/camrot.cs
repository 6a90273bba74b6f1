/*
 * Mouse look: hides and locks the cursor, adds mouse motion scaled by deltaTime and the two
 * sensitivities to yaw and pitch, and limits pitch to -90..90. Both angles go to this transform,
 * but only yaw goes to orientation, so orientation always stays level.
 */
using UnityEngine;

public class camrot : MonoBehaviour
{
    public float sensitiy;
    public float sensitix;
    public Transform orientation;
    private float xRot;
    private float yRot;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
    void Update()
    {

        float mouseX = Input.GetAxisRaw("Mouse X") * Time.deltaTime * sensitix;
        float mouseY = Input.GetAxisRaw("Mouse Y") * Time.deltaTime * sensitiy;

        yRot += mouseX;
        // Subtracting makes an upward mouse move tilt the view up.
        xRot -= mouseY;
        xRot = Mathf.Clamp(xRot, -90, 90);

        transform.rotation = Quaternion.Euler(xRot, yRot, 0);
        orientation.rotation = Quaternion.Euler(0, yRot, 0);
    }
}
