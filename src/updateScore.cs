using UnityEngine;

/// <summary>
/// Mirrors the static score into the attached GUIText every frame.
/// </summary>
public class updateScore : MonoBehaviour {
	// Use this for initialization
	void Start () {	
		guiText.text = "" + gameVars.score;
	}
	
	// Update is called once per frame
	void Update () {
		guiText.text = "" + gameVars.score;
	}
}
