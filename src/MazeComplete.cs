/*
 * Frees the cursor that MouseLook locked, then loads the scene at the next build index.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MazeComplete : MonoBehaviour
{
    public void LoadNextScene()
    {
        Cursor.lockState = CursorLockMode.None;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
