/*
 * Quits the application and logs the request.
 */
using UnityEngine;

public class quitGame : MonoBehaviour
{
    
    public void ExitGame()
    {
        Application.Quit();
        Debug.Log("Game has been closed by user.");
    }

    

}
