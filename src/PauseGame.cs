/*
 * Escape toggles pausing: timeScale 0 freezes time-scaled movement and shows the cursor, while
 * resuming restores timeScale 1 and hides it.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
	private bool isPaused = false;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(isPaused)
				ResumeGameMode();
			else
				PauseGameMode();
		}	
	}
	
	void ResumeGameMode ()
	{
		Time.timeScale = 1;
		isPaused = false;
		Screen.showCursor = false;
	}
	
	void PauseGameMode ()
	{
		Time.timeScale = 0;
		isPaused = true;
		Screen.showCursor = true;
		
	}

}
