/*
 * Shows the frame rate about once per unscaled second, based only on the last frame's duration;
 * unscaled time keeps it updating while paused.
 */
using TMPro;
using UnityEngine;

public class fpsCounter : MonoBehaviour
{
    public TMP_Text display;

    private float refreshRate = 1f;
    private float timer;

    private void Update()
    {
        if (Time.unscaledTime > timer)
        {
            int fps = (int)(1 / Time.unscaledDeltaTime);
            display.text = fps.ToString();
            timer = Time.unscaledTime + refreshRate;
        }
    }
}
