/*
 * Shows the best times for two mazes, read from fixed keys at build indices 2 and 5, as mm:ss; a
 * missing key reads 0.
 */
using UnityEngine;
using TMPro;

public class getAllBestTimes : MonoBehaviour
{
    public TMP_Text bestTimeMaze1;
    public TMP_Text bestTimeMaze2;

    // Start is called before the first frame update
    void Start()
    {
        bestTimeMaze1.text = (PlayerPrefs.GetFloat("bestmin2")).ToString("00") + ":" + (PlayerPrefs.GetFloat("bestsec2")).ToString("00");
        bestTimeMaze2.text = (PlayerPrefs.GetFloat("bestmin5")).ToString("00") + ":" + (PlayerPrefs.GetFloat("bestsec5")).ToString("00");
    }


}
