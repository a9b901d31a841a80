/*
 * next loads nextScene, which defaults to "level1", and dead loads "gameover"; both run only when
 * something else calls them.
 */
using UnityEngine;

public class loadSceen : MonoBehaviour {
	public string nextScene = "level1";
	
	public void next(){
		print ("Progess!!!");
		Application.LoadLevel(nextScene);
	}
	public void dead(){
		print("Victory...Oh, wait");
		Application.LoadLevel("gameover");
	}
}
