/*
 * Times a maze run and shows it as mm:ss. Start clears the clock, and StartTimer, called by
 * PlayerCollision, begins counting and opens the mood keys. While running, each frame saves
 * minutes and seconds under keys suffixed with this build index, which results screens read one
 * index later. At 1:30 it shows the time prompt once, delayed while the zone-1 text is up.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class stopwatch : MonoBehaviour
{
    private float time;
    public static float minutes;
    public static float seconds;
    public TMP_Text textbox;

    public static bool isRunning;

    //Get personal best time
    public static float yourBestMinutes;
    public static float yourBestSeconds;

    //empathy
    public GameObject EmpathyTimeUI;
    public static bool TimeEmpathyIsActive;

    /// <summary>
    /// Becomes 1 once the time prompt is scheduled; reset does not clear it, so the prompt fires at
    /// most once per component.
    /// </summary>
    int count;

    void Start()
    {
        reset();
        // Static, so a prompt left showing in an earlier maze is cleared here.
        TimeEmpathyIsActive = false;

        PlayerPrefs.SetFloat("sec" + (SceneManager.GetActiveScene().buildIndex).ToString(), seconds);
        PlayerPrefs.SetFloat("min" + (SceneManager.GetActiveScene().buildIndex).ToString(), minutes);
        PlayerPrefs.Save();
        // Missing keys read as positive infinity rather than 0.
        yourBestSeconds = PlayerPrefs.GetFloat("bestsec" + (SceneManager.GetActiveScene().buildIndex).ToString(), float.PositiveInfinity);
        yourBestMinutes = PlayerPrefs.GetFloat("bestmin" + (SceneManager.GetActiveScene().buildIndex).ToString(), float.PositiveInfinity);

    }

    public void reset()
    {
        isRunning = false;
        seconds = minutes = time = 0;
        textbox.text = "00:00";
    }


    public void stop()
    {
        if (isRunning)
        {
 
            isRunning = false;
            
        }
    }

    public void StartTimer()
    {
        isRunning = true;
        GameManager.canPressNum = true;
    }


    void Update()
    {
        if (isRunning)
        {
            time += Time.deltaTime;
            // Example: time 95.7 gives seconds 35 and minutes 1; minutes wraps back to 0 after an
            // hour.
            seconds = (int)(time % 60);
            minutes = (int)((time / 60f) % 60);
            PlayerPrefs.SetFloat("sec" + (SceneManager.GetActiveScene().buildIndex).ToString(), seconds);
            PlayerPrefs.SetFloat("min" + (SceneManager.GetActiveScene().buildIndex).ToString(), minutes);
            PlayerPrefs.Save();
            textbox.text = minutes.ToString("00") + ":" + seconds.ToString("00");



            //empathy

            if (count == 0 && minutes == 1 && seconds == 30 && !TimeEmpathyIsActive)
            {
                // If a mood was picked and the zone-1 text is up, the prompt shows after 15
                // seconds and hides at 26. If the text is not up, the prompt shows now. If no mood
                // was picked and the text is up, nothing happens, and later frames of the same
                // second check again.
                if (GameManager.ButtonEmpathy1IsActive || GameManager.ButtonEmpathy2IsActive || GameManager.ButtonEmpathy3IsActive || GameManager.ButtonEmpathy4IsActive || GameManager.ButtonEmpathy5IsActive || GameManager.ButtonEmpathy6IsActive || GameManager.ButtonEmpathy7IsActive || GameManager.ButtonEmpathy8IsActive)
                {
                    if (GameManager.ZoneEmpathyIsActive)
                    {
                        Invoke("ActivateEmpathy", 15f);
                        Invoke("DeactivateEmpathy", 26f);
                        count = 1;
                        return;
                    }
                }
                if (!GameManager.ZoneEmpathyIsActive)
                {
                    ActivateEmpathy();
                    Invoke("DeactivateEmpathy", 15f);
                    count = 1;
                }

            }
        }
    }

    public void ActivateEmpathy()
    {
        TimeEmpathyIsActive = true;
        EmpathyTimeUI.SetActive(true);
        // Closing the gate here, together with GameManager.ActivateEmpathy refusing while this
        // flag is set, keeps the zone-1 and time prompts from showing together.
        GameManager.canPressNum = false;
    }

    public void DeactivateEmpathy()
    {
        TimeEmpathyIsActive = false;
        EmpathyTimeUI.SetActive(false);
        // Reopens the keys even if a mood press's 12-second lockout is still running.
        GameManager.canPressNum = true;
    }


}
