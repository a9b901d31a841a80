using UnityEngine;

/// <summary>
/// Boot scene that jumps straight to the title scene.
/// </summary>
public class startGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Application.LoadLevel("title");
	}

	// Update is called once per frame
	void Update () {

	}
}
