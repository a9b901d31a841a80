/*
 * Drives the player fox. Keys set a jump force, a drop-through flag and a horizontal speed that
 * the script moves with its own acceleration and friction. Collisions track grounding, obstacle
 * knockbacks and guard catches, and a catch costs a life and respawns the fox after 4 s. The level
 * ends when the shared moveLeft.backgroundCount reaches numBackgroundScreens. The script shares
 * static state with gameVars, moveLeft and gameControl, and it pauses the spawner.
 */
using UnityEngine;

public class foxController : MonoBehaviour
{
	public ParticleSystem smog;

	/// <summary>
	/// With the default of 10, spawning pauses when the count reaches 9 and the ending starts at
	/// 10.
	/// </summary>
	public int numBackgroundScreens = 10;
 
	public string groundTag = "ground";
	public string fallThroughGroundTag = "fallThroughGround";
	public string guardTag = "guard";
	public string obsticleTag = "obstacle";
	public string rightmostWallTag = "rightWall";
	public string upButton = "up";
	public string downButton = "down";
	public string rightButton = "right";
	public string leftButton = "left";
	public csObstacleGenerator spawner;

	public GameObject blackScreen;
	public GameObject rightWall;
	public GameObject guardWall;
	
	public string nextLevel;
	
	public float jumpForce = 100.0f;
	public float obsticleForce = 100.0f;
	public float maxHorizontalSpeed = 1.0f;
	public float horizontalGrowthRate = 0.01f;
	public float friction = 0.005f;
	public float airFrictionScale = 0.1f;
	public int foxLives = 3;
	
	public frameAnimation animator;
	
	public bool grounded;
	private bool fallThru;
	private float currSpeed;
	private float hitTime;
	
	/// <summary>
	/// Zero means the fox is active; any other value is the time at which a hidden fox reappears.
	/// </summary>
	private float resetTime;
	
	private bool ending;
	private float startEnd;
	
	public AudioClip jumpSound;
	public AudioClip landSound;
	public AudioClip hitSound;
	public AudioClip dieSound;
	public AudioClip musicSound;
	
	private bool win;

	void Start()
	{
		foxLives = 3;
		audio.PlayOneShot(musicSound);
	}
	
	// Update is called once per frame
	void Update()
	{
		// gameVars.lives is static and outlives scene loads; startEnd stays 0 on this path, so the
		// fade starts as soon as 1.5 s of game time have passed.
		if (gameVars.lives <= 0)
		{
			Debug.Log("GAME OVER");
			moveEndBlack();
		}
		else if (!ending)
		{
			if (resetTime == 0)
			{
				verticleMovement();
				horizontalMovement();
			
				// The hit frame is cleared only once the fox is grounded and 0.5 s have passed
				// since the hit; this also drops a fall-through flag the hit left unused.
				if(grounded && animator.isShowingHitFrame() && ((Time.time - hitTime) > 0.5))
				{
					animator.resume();
					fallThru = false;
				}
			}
			else if (Time.time > resetTime)
			{
				gameObject.renderer.enabled = true;
				gameObject.collider2D.enabled = true;
				gameObject.rigidbody2D.isKinematic = false;
				
				resetTime = 0;
			}
		
			// Only the untimed pauseSpawning is used here, so spawning stays off for the rest of
			// the level.
			if (moveLeft.backgroundCount == (numBackgroundScreens - 1))
			{
				spawner.pauseSpawning();
			}
			else if (moveLeft.backgroundCount == numBackgroundScreens)
			{
				ending = true;
				rightWall.SetActive(false);
				guardWall.SetActive(false);
				startEnd = Time.time;
				win = true;
			}
		}
		else
		{
			moveEndBlack();
		}
	}
	
	void moveEndBlack(){
			// The fox is forced to 0.2 units per frame and then runs through normal input and
			// friction; with no key held it moves right 0.195 per frame on the ground.
			currSpeed = 0.2f;
			horizontalMovement();
			if ((Time.time - startEnd) > 1.5)
			{
				if (blackScreen.transform.position.x > -0.1f)
				{
					blackScreen.transform.Translate(new Vector3(-0.25f, 0, 0));
				}
				else if (win)
				{
					Application.LoadLevel(nextLevel);
				}
				else
				{
					Application.LoadLevel("gameover");
				}
			}
	}
	
	void verticleMovement()
	{
		if (Input.GetKeyDown(upButton) && grounded == true)
		{
			audio.PlayOneShot(jumpSound);	
			rigidbody2D.AddForce(Vector2.up * jumpForce);
		}
		if (Input.GetKeyDown(downButton) && grounded == true)
		{
			fallThru = true;
		}
	}
	
	void horizontalMovement()
	{		
		// In the air both rates are scaled: with the defaults, speed grows 0.01 and friction takes
		// 0.005 per frame on the ground, but only 0.001 and 0.0005 in the air.
		float speedGrowthRate = grounded ? horizontalGrowthRate : horizontalGrowthRate * airFrictionScale;
		float frictionScale = grounded ? friction : friction * airFrictionScale;
		
		if (Input.GetKey(rightButton))
		{
			// The cap applies before friction, so holding right on the ground settles at 0.995:
			// 0.995 plus 0.01 caps at 1.0, then friction takes off 0.005.
			currSpeed = currSpeed + speedGrowthRate < maxHorizontalSpeed ?
						currSpeed + speedGrowthRate : maxHorizontalSpeed;
		}

		if (Input.GetKey(leftButton))
		{
			currSpeed = currSpeed - speedGrowthRate > -maxHorizontalSpeed ?
						currSpeed - speedGrowthRate : -maxHorizontalSpeed;
		}
		
		if (currSpeed < 0)//Moving Left
		{
			// Friction clamps at zero, so it can stop the fox but never reverse it.
			currSpeed = (currSpeed + frictionScale) > 0 ? 0 : currSpeed + frictionScale;
		}
		else if(currSpeed > 0) //Moving Right
		{
			currSpeed = (currSpeed - frictionScale) < 0 ? 0 : currSpeed - frictionScale;
		}
		
		if (currSpeed != 0)
		{
			// The speed is in units per frame, not per second, so movement scales with frame rate.
			transform.Translate(currSpeed, 0, 0);
		}
	}
	
	void OnCollisionEnter2D(Collision2D col)
     {
		
		// A guard catch hides the fox and freezes its physics for 4 s, which matches the 4 s spawn
		// pause. It also moves the fox to the origin and resets the background count, so level
		// progress starts over.
		if (col.gameObject.tag == guardTag)
		{
			ParticleSystem instPar = (ParticleSystem)Instantiate(smog, transform.position, transform.rotation);
			instPar.Play();
			Destroy (instPar, 2.0f);
			
			
			audio.PlayOneShot(dieSound);
			spawner.pauseSpawning(4.0f);
			
			gameObject.renderer.enabled = false;
			gameObject.collider2D.enabled = false;
			gameObject.rigidbody2D.isKinematic = true;
			
			transform.position = new Vector3(0, 0, 0);
			currSpeed = 0;
			
			resetTime = Time.time + 4.0f;
			moveLeft.backgroundCount = 0;
			
			gameVars.lives--;
		} 
		
		// The rightmost wall stops the fox's own speed and pushes it back left with a force of
		// 1000.
		if (col.gameObject.tag == rightmostWallTag)
		{
			Vector2 forceVector = new Vector2(-1, 0);
			currSpeed = 0;
			rigidbody2D.AddForce(forceVector * 1000);
		}
		// A hit is ignored while the hit frame shows, so repeated contacts count once per
		// recovery.
		if (col.gameObject.tag == obsticleTag && !animator.isShowingHitFrame())
		{
			audio.PlayOneShot(hitSound);		
			
			Vector2 forceVector = new Vector2(-1.0f, 1.0f
			);
			rigidbody2D.AddForce(forceVector * obsticleForce);

			currSpeed = 0;
			animator.showHitFrame();
			hitTime = Time.time;
			
			gameControl.dropSpeed();
			
			// Setting fallThru makes the fox drop through the next fall-through platform it
			// touches after being knocked back.
			fallThru = true;
		}
		
		
		
		// This runs before grounded changes, so a flag set by this collision or by an earlier key
		// press acts on this same contact.
		manageFallThru(col);
		
		if (!grounded && (col.gameObject.tag == groundTag || col.gameObject.tag == fallThroughGroundTag))
		{
			audio.PlayOneShot(landSound);
		}
		
		// The latest collision overwrites grounded, so touching an obstacle while standing sets it
		// false until a ground contact's Stay sets it back.
		grounded = (col.gameObject.tag == groundTag || col.gameObject.tag == fallThroughGroundTag);
     }
	 
	 void OnCollisionStay2D(Collision2D col)
     {
		manageFallThru(col);
		
		 // Stay can only set grounded to true; only Enter and Exit clear it.
		 if (!grounded)
		 {
		 	grounded = col.gameObject.tag == groundTag || col.gameObject.tag == fallThroughGroundTag;
		 }
     }
	
	void OnCollisionExit2D(Collision2D col)
    {
		manageFallThru(col);
		 
		if (col.gameObject.tag == groundTag || col.gameObject.tag == fallThroughGroundTag)
        {
            grounded = false;
        }
    }
	
	void manageFallThru(Collision2D col)
	{
		if (col.gameObject.tag == fallThroughGroundTag && fallThru == true)
		 {
			// This turns off the platform's own collider, not the fox's, so the platform stays
			// passable from then on, and the flag is used up after one drop.
			col.collider.enabled = false;
			fallThru = false;
		}
	}
	
	//GAINNNN SCOREEEEE
	void OnTriggerEnter2D(Collider2D col)
	{		
		audio.PlayOneShot(jumpSound);
		// PickedUp returns 500 to 2999 and turns off the pickup's trigger, so each pickup adds to
		// the shared score once.
		gameVars.score += col.gameObject.GetComponent<csPickup>().PickedUp();
		
	}
}
