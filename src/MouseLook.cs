/*
 * Pitches the camera, kept within ±90 degrees, and yaws the player body from mouse input. While
 * the stopwatch runs, it adds up the signed horizontal turn and asks GameManager for the turning
 * prompt at one and a half turns either way.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivity = 100f;

    public Transform playerBody;

    private float xRotation = 0f;

    //trigger empathy
    public GameManager gameManager;
    private Vector3 lastPoint;
    private float totalRotation;
    private float count;



    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;

        //trigger empathy
        lastPoint = transform.TransformDirection(Vector3.forward);
        // Flattened to the horizontal plane so that only yaw adds to the turn total.
        lastPoint.y = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * sensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * sensitivity * Time.deltaTime;

        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        playerBody.Rotate(Vector3.up * mouseX);


        // Trigger empathy
        if (stopwatch.isRunning)
        {
            Vector3 currentPoint = transform.TransformDirection(Vector3.forward);
            currentPoint.y = 0;


            float angle = Vector3.Angle(lastPoint, currentPoint);
            // Vector3.Angle is unsigned (0 to 180 degrees), so the sign of the cross product's y
            // gives the direction; left and right turns then cancel each other out.
            if (Vector3.Cross(lastPoint, currentPoint).y < 0)
                angle *= -1;

            totalRotation += angle;
            lastPoint = currentPoint;
            count = totalRotation / 360;
            // Example: three half turns the same way sum to 540 degrees, which gives count 1.5 and
            // fires the prompt; both totals then reset.
            if (count >= 1.5 || count <= -1.5)
            {
                Debug.Log("Player turned 360 degrees twice");
                gameManager.ActivateEmpathyMouseUI();
                count = 0;
                totalRotation = 0;
            }

        }
    }
}
