/*
 * Shows the end screen with the shared score. The again button resets the score and lives and
 * returns to "title", and the quit button calls Application.Quit.
 */
using UnityEngine;

public class playAgain : MonoBehaviour {

	public Texture btnTexAgain;
	public Texture btnTexQuit;
	
	void OnGUI(){
		int _width = Screen.width;
		
		GUI.Label(new Rect((0.42f*_width), (0.35f*_width), (0.26f*_width), (0.10f*_width)), "Score: " + gameVars.score);

		if(GUI.Button(new Rect((0.13f*_width), (0.05f*_width), (0.26f*_width), (0.1f*_width)),  btnTexAgain )){
			print ("Every end is a new beginning");
            // The reset is needed because the static values would otherwise carry into the next
            // run.
            gameVars.score = 0;
            gameVars.lives = 3;
			Application.LoadLevel("title");

		}

		if(GUI.Button(new Rect((0.55f * _width), (0.05f*_width), (0.26f*_width), (0.1f*_width)), btnTexQuit )){
			print ("I have been slain");
			
			
			Application.Quit();
		}

	}
}
