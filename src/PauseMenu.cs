/*
 * Tab or P toggles pause. Pausing shows the panel, frees the cursor and sets timeScale to 0, and
 * resuming reverses all three. The stopwatch, Invoke delays and WaitForSeconds all freeze while
 * paused.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public GameObject PauseUI;

    /// <summary>
    /// Static, so LevelLoader clears it when it leaves a paused level.
    /// </summary>
    public static bool levelPaused = false;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.P))
        {
            if (levelPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        Cursor.lockState = CursorLockMode.Locked;

        PauseUI.SetActive(false);
        Time.timeScale = 1f;
        levelPaused = false;
    }
    void Pause()
    {
        Cursor.lockState = CursorLockMode.None;

        PauseUI.SetActive(true);
        Time.timeScale = 0f;
        levelPaused = true;
    }

    public void quit()
    {
        Application.Quit();
        Debug.Log("Game has been closed by user.");
    }
}
