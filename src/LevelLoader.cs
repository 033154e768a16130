using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads scenes asynchronously behind a loading screen with a progress bar.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    public GameObject loadingScreen;
    public Slider progressBar;

    //Load scene async 
    public void loadLevel(int sceneIndex)
    {
        StartCoroutine(LoadAsynchronously(sceneIndex));
        loadingScreen.SetActive(true);
    }

    //Restart
    public void restartLevelNow()
    {
        // PauseMenu sets timeScale to 0 and levelPaused, so both are reset here to keep the loaded
        // scene from starting frozen or needing a second key to pause.
        Time.timeScale = 1;
        PauseMenu.levelPaused = false;
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex));
        loadingScreen.SetActive(true);
    }

    public void restartLevel()
    {
        // Loads the previous build index, the maze this scene follows.
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex - 1));
        loadingScreen.SetActive(true);
    }

    //Next level
    public void nextLevel()
    {
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().buildIndex + 1));
        loadingScreen.SetActive(true);
    }

    //Go to main menu
    public void goToMenu()
    {
        Time.timeScale = 1;
        PauseMenu.levelPaused = false;
        StartCoroutine(LoadAsynchronously(0));
        loadingScreen.SetActive(true);
    }

    
    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // Loading progress stops at 0.9 until activation, so dividing by 0.9 fills the bar;
            // for example, 0.45 shows as 0.5.
            float Progress = Mathf.Clamp01(operation.progress / .9f);
            progressBar.value = Progress;
            yield return null;
        }

    }

}
