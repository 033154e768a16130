using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;


public class getMazeLevel : MonoBehaviour
{
    private float level;
    public TMP_Text textbox;


    // Start is called before the first frame update
    void Start()
    {
        // The shown level is build index minus 4. Index 3 gives -1, which shows as 1; index 6
        // shows 2.
        level = SceneManager.GetActiveScene().buildIndex - 4;
        if (level == -1)
        {
            level = 1;
        }
        textbox.text = level.ToString("");
    }

}
