/*
 * On a results screen reached by a win, shows the best time stored under the previous build index
 * as mm:ss. For example, a scene at index 3 reads bestmin2 and bestsec2. Keys that were never
 * written read 0 and show 00:00.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;
public class GetBestTime : MonoBehaviour
{
    public static float yourBestSeconds; 
    public static float yourBestMinutes; 
    public TMP_Text bestTime;
    // Start is called before the first frame update
    void Start()
    {
        if (winTrigger.winTriggered is true)
        {
            yourBestSeconds = PlayerPrefs.GetFloat("bestsec" + (SceneManager.GetActiveScene().buildIndex - 1).ToString());
            yourBestMinutes = PlayerPrefs.GetFloat("bestmin" + (SceneManager.GetActiveScene().buildIndex - 1).ToString());
            bestTime.text = yourBestMinutes.ToString("00") + ":" + yourBestSeconds.ToString("00");
        }
    }
}
