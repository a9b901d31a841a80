using UnityEngine;

/// <summary>
/// Debug keys: K drops speed, R resets, S sets running.
/// </summary>
public class tempKeyTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.K)){
	     	gameControl.dropSpeed();
		}
		if (Input.GetKeyDown(KeyCode.R)){
	     	gameControl.reset();
		}
		if (Input.GetKeyDown(KeyCode.S)){
	     	gameControl.running = true;
		}
	}
}
