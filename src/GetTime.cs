/*
 * On a results screen reached by a win, shows the run time that stopwatch saved under the previous
 * build index, as mm:ss. For example, index 3 reads min2 and sec2.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;
public class GetTime : MonoBehaviour
{
    public static float yourSeconds;
    public static float yourMinutes;
    public TMP_Text time;
    // Start is called before the first frame update
    void Start()
    {
        if (winTrigger.winTriggered is true)
        {
            yourSeconds = PlayerPrefs.GetFloat("sec" + (SceneManager.GetActiveScene().buildIndex - 1).ToString());
            yourMinutes = PlayerPrefs.GetFloat("min" + (SceneManager.GetActiveScene().buildIndex - 1).ToString());
            time.text = yourMinutes.ToString("00") + ":" + yourSeconds.ToString("00");
        }
    }

    
}
