/*
 * When anything enters this trigger, stops the stopwatch, flags the win, saves the time if it
 * beats the stored best, then reports level completion to the GameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class winTrigger : MonoBehaviour {

public GameManager            gameManager;
public stopwatch              timer;
public static bool            winTriggered;

    private void OnTriggerEnter() {

		timer.stop();

		winTriggered = true;

		// Set your best time if it's faster
		if ( 
			stopwatch.minutes < stopwatch.yourBestMinutes 
		||
			(
				stopwatch.yourBestMinutes == stopwatch.minutes && stopwatch.seconds < stopwatch.yourBestSeconds
			)
		) 
		{

			// Save your best time
			PlayerPrefs.SetFloat( "bestsec" + SceneManager.GetActiveScene().buildIndex.ToString(), stopwatch.seconds );
			// Keys end with the active scene's build index, so each level keeps its own best time.
			PlayerPrefs.SetFloat( "bestmin" + SceneManager.GetActiveScene().buildIndex.ToString(), stopwatch.minutes );

			PlayerPrefs.Save();
		}


		gameManager.levelComplete();
    }

}
