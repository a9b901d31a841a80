/*
 * Runs the level intro before gameplay. Start hides the guard, the fox, the bubble and the game
 * root. Update first slides the black panel for 2 s, then waits for the up key to launch the fox
 * and freeze the rack's animation. It then shows the bubble for a timed spell, activates the game
 * and deactivates itself.
 */
using UnityEngine;

public class levelOpening : MonoBehaviour {
	
	public GameObject guard;
	public GameObject fox;
	public GameObject rack;
	public GameObject speechBubble;
	public GameObject game;
	public GameObject black;
	
	private int step = -1;
	private float startTime;
	
	public float speechStartDelay = 0.5f;
	public float speechEndDelay = 1.0f;
	
	public string upButton = "up";
	public AudioClip jumpSound;
	public AudioClip music;

	void Start ()
	{
		audio.PlayOneShot(music);
		guard.SetActive(false);
		fox.SetActive(false);
		speechBubble.SetActive(false);
		game.SetActive(false);
		startTime = Time.time;
	}
	
	void Update ()
	{
		switch (step)
		{
			case -1:
				if ((Time.time - startTime) < 2.0f)
				{
					
					// The slide is per frame, not per second, so its distance depends on frame
					// rate.
					black.transform.Translate(new Vector3(-0.25f, 0, 0));
				}
				else
				{
					step = 0;
				}
				break;
			case (0) :
				// There is no timeout, so the intro waits here until the key is pressed.
				if (Input.GetKeyDown(upButton))
				{
					audio.Stop();
					audio.PlayOneShot(jumpSound);
	 				fox.SetActive(true);
					// The launch force works out to (4000, 6000), up and to the right.
					fox.rigidbody2D.AddForce(new Vector2(1, 1.5f) * 4000.0f);
					
					rack.GetComponent<frameAnimation>().pauseAnimation();
					
					startTime = Time.time;
					step = 1;
				}
				break;
			case (1) :
				if ((Time.time - startTime) > speechStartDelay)
				{
					speechBubble.SetActive(true);
					startTime = Time.time;
					step = 2;
				}
				break;
			case (2) :
				if ((Time.time - startTime) > speechEndDelay)
				{
					speechBubble.SetActive(false);
					startTime = Time.time;
					step = 3;
				}
				break;
			case (3) :
				game.SetActive(true);	
				// Deactivating this object stops its Update, so this case runs only once.
				gameObject.SetActive(false);
				break;
		}
	}
}
