using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Loads sceneName on click, or on Submit while this button is the selected object; the name must
/// match a scene in the build.
/// </summary>
public class LoadSceneButton : MonoBehaviour
{
    // Inspector properties.
    public string sceneName = "";

    // Update is called once per frame
    void Update()
    {
        // If the user hits the submit button then invoke load scene.
        if (EventSystem.current.currentSelectedGameObject == gameObject)
            if (Input.GetButtonDown("Submit"))
                LoadTargetScene();
    }
    // Event to hook this button to - in the editor when using the controller to play the 
    // game onClick isn't fired.
    public void LoadTargetScene()
    {
        SceneManager.LoadScene(sceneName);
    }
}
