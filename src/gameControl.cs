/*
 * Sets the shared scroll speed and guard speed. Update raises moveLeft.speed by a fixed step each
 * frame until it reaches baseSpeed, and sets moveGuard.speed from the gap to baseSpeed, so a
 * slower scroll makes the guard close in. dropSpeed lowers the speed, which both the obstacle hit
 * and the test keys call.
 */
using UnityEngine;

public class gameControl : MonoBehaviour {
	
	private float baseGuardSpeed;
	private float baseSpeed = 8.0f;
	private float acceleration = 3.0f;
	private static float currentSpeed;
	private static float decceleration = 8.0f;
	
	static Vector3 bgA = new Vector3(0, 3, 5);
	static Vector3 bgB = new Vector3(-20, 3, 5);
	static Vector3 bgG = new Vector3(-8,0.5f,0.1f);
	public static bool running = false;
	
	// Use this for initialization
	void Start () 
	{
		// With baseSpeed 8, baseGuardSpeed is 1 and acceleration is 0.16 per frame, so the speed
		// climbs from 0 to 8 in 50 frames.
		baseGuardSpeed = baseSpeed/ 8.0f;
		
		acceleration = baseSpeed/50.0f;
		
		reset();
	}
	public static void dropSpeed(){
		// A hit at full speed gives 8 - 8, or 0; at a speed of 5 the result is -3, which is
		// clamped to 0.
		currentSpeed -= decceleration;
    	if (currentSpeed < 0)
    	{
        	currentSpeed = 0;
    	}
	}
	
	public static void reset()
	{
		running = false;
		currentSpeed = 0;
		moveLeft.speed = currentSpeed;
		// The scene needs objects named BackgroundA, BackgroundB and Guard; their start positions
		// are the static vectors above.
		GameObject.Find("BackgroundA").transform.position = bgA;
		GameObject.Find("BackgroundB").transform.position = bgB;
		GameObject.Find("Guard").transform.position = bgG;
		moveLeft.backgroundCount = 0;
		currentSpeed = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		running = true;
		if (currentSpeed != baseSpeed)
		{
			if (running){
				currentSpeed += acceleration;
			}
			if (currentSpeed > baseSpeed)
			{
				currentSpeed = baseSpeed;
			}
			moveLeft.speed = currentSpeed;
			
			if (running){
				// At full speed the guard gets 8 - 8 - 1, or -1, and drifts back; one frame after
				// a drop to 0 it gets 8 - 0.16 - 1, or 6.84, toward the fox.
				moveGuard.speed = baseSpeed - currentSpeed - baseGuardSpeed;
			} else {
				moveGuard.speed = 0;
			}
			
		}
	}
}
