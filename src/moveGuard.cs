/*
 * Moves the guard sideways at the static speed that gameControl sets.
 */
using UnityEngine;

public class moveGuard : MonoBehaviour {
	
	
	private float horizontalDirection = 1.0f;

	private float boundry = -7.5f;
	
	public static float speed;
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		// A positive speed always moves the guard, but a negative one moves it only while x is
		// above -7.5, so its drift back stops at that boundary.
		if (speed > 0)
		{
			transform.Translate(new Vector3(speed * horizontalDirection * Time.deltaTime, 0, 0));		
		}
		else if (transform.position.x > boundry)
		{
			transform.Translate(new Vector3(speed * horizontalDirection * Time.deltaTime, 0, 0));				
		}
			
		
	}
}
