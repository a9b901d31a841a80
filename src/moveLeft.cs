/*
 * Scrolls an object left at the shared static speed. When a background passes x -20, it jumps
 * forward and the shared wrap count goes up; removable objects are destroyed instead.
 */
using UnityEngine;

public class moveLeft : MonoBehaviour {
	
	public static float speed = 4.0f;
	
	public bool remove;
	public bool pause;
	
	/// <summary>
	/// This static count is shared by every instance, so each wrapping background adds to it;
	/// foxController reads it and a guard catch resets it.
	/// </summary>
	public static int backgroundCount;
	
	private float size = -20.0f;
	private float horizontalDirection = -1.0f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!pause){
		
			transform.Translate(new Vector3(speed * horizontalDirection * Time.deltaTime, 0, 0));
			if (transform.position.x < size)
			{
				if(!remove){
					// Here 2 × -20 × -1 is +40, so two 20-wide backgrounds leapfrog each other.
					transform.Translate(new Vector3(2.0f * size * horizontalDirection, 0, 0));
					backgroundCount++;
				}
				else{
					Destroy(gameObject);
				}
			}
		}
	}
	
	public void pauseMovement()
    {
		pause = true;
    }
	public void resumeMovement()
    {
		pause = false;
    }
}
