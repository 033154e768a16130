/*
 * Moves the player through a CharacterController. Input moves the player along the body's facing
 * at speed units per second. A separate vertical velocity handles gravity and jumps, and a sphere
 * check decides whether the player is grounded.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController controller;

    public float speed = 12f;

    public float jumpHeight = 1f;

    public float gravity = -9.81f;

    Vector3 velocity;

    public Transform groundCheck;
    public float groundDistance = 0.4f;
    public LayerMask groundMask;

    bool isGrounded;
    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if (isGrounded && velocity.y < 0)
        {
            // A small downward value, rather than 0, keeps the controller pressed onto the ground.
            velocity.y = -2f;

        }


        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);

        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            // From v² = 2gh: jumpHeight 1 and gravity -9.81 give sqrt(19.62) ≈ 4.43 upward.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }

        velocity.y += gravity * Time.deltaTime;

        // deltaTime is applied a second time because gravity changes velocity, which in turn
        // changes position.
        controller.Move(velocity * Time.deltaTime);
    }
}
