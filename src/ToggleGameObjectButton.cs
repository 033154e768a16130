using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Shows or hides objectToToggle. Cancel closes it only while it is active; SetGameObjectActive is
/// meant for onClick.
/// </summary>
public class ToggleGameObjectButton : MonoBehaviour
{
    public GameObject objectToToggle;

    /// <summary>
    /// When true, the selection is cleared after toggling so the button does not stay highlighted.
    /// </summary>
    public bool resetSelectionAfterClick = false;

    // Update is called once per frame
    void Update()
    {
        // ESC key hides the panel if active.
        if (objectToToggle.activeSelf && Input.GetButtonDown("Cancel"))
            SetGameObjectActive(false);
    }

    // Event to hook this button to - in the editor when using the controller to play the 
    // game onClick isn't fired.
    public void SetGameObjectActive(bool active)
    {
        objectToToggle.SetActive(active);
        // If we want to reset the selection then clear the current selection and the button will not
        // display the selected/higlighted state.
        if (resetSelectionAfterClick)
            EventSystem.current.SetSelectedGameObject(null);
    }
}
