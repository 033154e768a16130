/*
 * Loads saved settings into the menu controls, with the FOV index defaulting to 1 and the rest to
 * 0; the resolution dropdown is reset from PlayerPrefs every frame.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class getSettings : MonoBehaviour
{

    public Slider volume;
    public Toggle fullscreen;
    public TMP_Dropdown resolution;
    public TMP_Dropdown graphics;
    public TMP_Dropdown fov;

    void Start()
    {
        volume.value = PlayerPrefs.GetFloat("MenuMusic");
        fullscreen.isOn = PlayerPrefs.GetInt("isFull") == 1 ? true : false;
        graphics.value = PlayerPrefs.GetInt("Quality");
        fov.value = PlayerPrefs.GetInt("FOVIndex",1);
    }

    void Update()
    {
        resolution.value = PlayerPrefs.GetInt("Resolution");
    }
}
