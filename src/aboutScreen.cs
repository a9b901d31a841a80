/*
 * Draws the about screen with IMGUI each frame: one label holding the story, the controls and the
 * credits, plus a textured back button that loads the "title" scene. Heights and vertical
 * positions are also taken from the width, so the screen's height plays no part in the layout.
 */
using UnityEngine;

public class aboutScreen : MonoBehaviour
{
    public Texture btnTexBack;
	private int w = 90;
	private int h = 30;
	private int x = (301);
	private int y = (275);
	
	void OnGUI(){
		// Every rectangle is a fraction of the width; for example 800 wide puts the back button
		// at x 576.
		int _width = Screen.width;
		string text = "Help Renaldo the fox escape with his life through the shopping mall, over boxes and on top of shelves, knocking over whatever may be in his path. If you make it to the end you’ll have another piece of clothing, getting Renaldo one step closer to being a human being.";
		text += "\n\nUse the arrow keys to move left right and jump.";
		text +="\n\n\nCREDITS";
		text +="\n\nSam Porter, Jo Rivers, Lee Marsh, Kim Hale, Max Dunn & Pat Ellis";
		text += "\n\nWith love to the extended family,";
		text +="\n\nChris Moore, Dana Ellis, Robin Shaw, Terry Blake, Casey Ford, Jamie Lane, Morgan Rivers, Taylor Grant, Jordan Hayes, Riley Stone, Avery Cole, Quinn Wade, Drew Park and Sky Reed";
		
		GUI.Label (new Rect(0.03f*_width,0.03f*_width,0.96f*_width,0.98f*_width), text);
		
		// At 800 wide the button is 208 by 80 at y 496, so it fits a 600-high window, but in a
		// 450-high window it starts below the bottom edge.
		if(GUI.Button(new Rect(0.720f*_width, 0.62f*_width, 0.26f*_width, 0.1f*_width), btnTexBack )){
			print ("Never go home.");
			Application.LoadLevel("title");
		}
	}
}
