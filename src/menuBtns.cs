/*
 * Draws the title menu as three IMGUI buttons with empty labels, sized and placed as fractions of
 * the screen width. They load "level1", "about" and "endless".
 */
using UnityEngine;

public class menuBtns : MonoBehaviour {

	public Texture btnTexStory;
	public Texture btnTexEndless;
	public Texture btnTexAbout;
	private int w = 90;
	private int h = 35;

	void OnGUI(){
		int _width = Screen.width;
		// At 800 wide the story button spans x 13.6 to 213.6 and y 496 to 568.
		if(GUI.Button(new Rect(0.017f*_width, 0.62f*_width, 0.25f*_width, 0.09f*_width), string.Empty)){
			print("You want to start story mode");			
			Application.LoadLevel("level1");			
		}

		if(GUI.Button(new Rect(0.390f*_width, 0.67f*_width, 0.19f*_width, 0.05f*_width), string.Empty)){		
			print("Like really. It's a boot.");		
			Application.LoadLevel("about");
		}

		if(GUI.Button(new Rect(0.720f*_width, 0.62f*_width, 0.26f*_width, 0.1f*_width), string.Empty)){		
			print ("Don't Blink");			
			Application.LoadLevel("endless");
		}
	}
}
