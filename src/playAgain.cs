using UnityEngine;

/// <summary>
/// Game-over screen showing the carried-over score.
/// </summary>
public class playAgain : MonoBehaviour {

	public Texture btnTexAgain;
	public Texture btnTexQuit;
	
	void OnGUI(){
		int _height = Screen.width;
		
		GUI.Label(new Rect((0.42f*_height), (0.35f*_height), (0.26f*_height), (0.10f*_height)), "Score: " + gameVars.score);

		if(GUI.Button(new Rect((0.13f*_height), (0.05f*_height), (0.26f*_height), (0.1f*_height)),  btnTexAgain )){
			print ("Every end is a new beginning");
            // Reset before loading title, since statics keep their values across scenes.
            gameVars.score = 0;
            gameVars.lives = 3;
			Application.LoadLevel("title");

		}

		if(GUI.Button(new Rect((0.55f * _height), (0.05f*_height), (0.26f*_height), (0.1f*_height)), btnTexQuit )){
			print ("I have been slain");
			
			
			Application.Quit();
		}

	}
}
