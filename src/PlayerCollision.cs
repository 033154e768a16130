using UnityEngine;
public class PlayerCollision : MonoBehaviour
{

    // Trigger collisions with other GameObjects
    void OnCollisionEnter(Collision collisionInfo)
    {
        // Triggering an event

        if (collisionInfo.collider.tag == "EmpathyZone")  //Placing an empathy zone
        {
            // Both zone prompts are tried. The text prompt shows only once per scene; the picture
            // shows on every hit.
            FindObjectOfType<GameManager>().ActivateEmpathy();
            FindObjectOfType<GameManager>().ActivateEmpathyPic();
        }

        if (collisionInfo.collider.tag == "StartTimer")
        {
            // The timer starts when the player touches a collider tagged "StartTimer".
            FindObjectOfType<stopwatch>().StartTimer();
        }

    }
}
