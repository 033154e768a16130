/*
 * Backs the settings menu. Start fills the resolution dropdown from Screen.resolutions, and each
 * setter applies its choice and stores it in PlayerPrefs, where getSettings and GameManager read
 * it back. The saved resolution index refers to this machine's Screen.resolutions order.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;
using TMPro;

public class Settings : MonoBehaviour
{
    public AudioMixer music;
    Resolution[] resolutions;

    public TMP_Dropdown resolutionDropdown;
    public TMP_Dropdown FOVDropdown;
    /// <summary>
    /// Field-of-view values in dropdown order; index 1 (75) matches the defaults in getSettings and
    /// GameManager.
    /// </summary>
    public int[] fovs = { 60, 75, 90 };


    // Start is called before the first frame update
    private void Start()
    {
        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();

        // Option i matches resolutions[i], so SetResolution can use the dropdown index directly.
        for ( int i = 0; i < resolutions.Length; i++ )
        {
            string option = resolutions[i].width + "x" + resolutions[i].height + " " + resolutions[i].refreshRate + "Hz";
            options.Add(option);
        }

        resolutionDropdown.AddOptions(options);
    }

    public void SetVolume(float volume)
    {
        music.SetFloat("MenuMusic", volume);
        PlayerPrefs.SetFloat("MenuMusic", volume);
        PlayerPrefs.Save();
    }

    public void SetQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
        PlayerPrefs.SetInt("Quality", qualityIndex);
        PlayerPrefs.Save();
    }

    public void SetFullscreen(bool isFullScreen)
    {
        Screen.fullScreen = isFullScreen;
        PlayerPrefs.SetInt("isFull", isFullScreen ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void SetResolution(int resolutionIndex)
    {
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
        PlayerPrefs.SetInt("Resolution", resolutionIndex);
        PlayerPrefs.Save();
    }

    public void setFOV(int FOVIndex)
    {
        // The argument is replaced by the dropdown's current value. Unlike the other setters, this
        // one does not call PlayerPrefs.Save.
        FOVIndex = FOVDropdown.value;
        int FOV = fovs[FOVIndex];
        PlayerPrefs.SetInt("FOVIndex", FOVIndex);
        PlayerPrefs.SetInt("FOV", FOV);
        Debug.Log(FOV);
    }
}
