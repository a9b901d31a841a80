/*
 * Plays the closing cutscene as a state machine that Update advances through the integer step.
 * Black1 slides away, the fox walks in, and then bubbles, textures, sounds and particles come one
 * after another. The fox is swapped for fox2, fox2 and the guard run right, and black2 slides back
 * in before "youwin" loads. Each transition resets startTime, so every delay counts from the
 * previous step rather than from the scene start.
 */
using UnityEngine;

public class closing : MonoBehaviour {
	
	public GameObject guard;
	public GameObject fox;
	public GameObject fox2;
	public GameObject speechBubble1;
	public GameObject speechBubble2;
	public GameObject speechBubble3;
	public GameObject speechBubble4;
	public GameObject black1;
	public GameObject black2;
	public GameObject particleContainer;
	
	public Texture foxTex1;
	public Texture foxTex2;
	public Texture guardTex;
	
	public AudioClip music;
	public AudioClip hitSound;
	public AudioClip dieSound;
	
	/// <summary>
	/// Starting at -1 makes the black1 slide the first state before any of the timed steps.
	/// </summary>
	private int step = -1;
	private float startTime;

	/// <summary>
	/// Steps 1 to 10 read delay[0] to delay[9] in order, so an array set shorter than 10 in the
	/// Inspector throws when the first missing step is reached.
	/// </summary>
	public float[] delay = new float[10];
		
	void Start (){
		speechBubble1.SetActive(false);
		speechBubble2.SetActive(false);
		speechBubble3.SetActive(false);
		speechBubble4.SetActive(false);
		audio.PlayOneShot(music);
		fox2.SetActive (false);
		guard.GetComponent<frameAnimation>().showTexture(guardTex);

		startTime = Time.time;
	}
	
	void Update ()
	{
		switch (step)
		{
			case -1:
				if ((Time.time - startTime) < 2.0f)
				{
					
					// The move is per frame, not scaled by deltaTime, so the distance depends on
					// frame rate: at 60 fps, 2 s is 120 frames times 0.25, or 30 units.
					black1.transform.Translate(new Vector3(-0.25f, 0, 0));
				}
				else
				{
					step = 0;
				}
				break;
			case (0) : {
				// The fox walks right at 2.5 units per second until x reaches -1; from x -6 that
				// takes 2 s.
				if (fox.transform.position.x < -1)
				{
					fox.transform.Translate(new Vector3(2.5f * Time.deltaTime, 0, 0));
				}
				else
				{
					speechBubble1.SetActive(true);
					startTime = Time.time;
					step = 1;
				}
				break;
			}
			case (1) :
				// Unlike the later steps, this one keeps moving the fox while it waits, so the fox
				// walks on under the first bubble for delay[0] seconds.
				if ((Time.time - startTime) < delay[0])
				{
					fox.transform.Translate(new Vector3(2.5f * Time.deltaTime, 0, 0));
				}
				else
				{
					speechBubble1.SetActive(false);
					fox.GetComponent<frameAnimation>().showTexture(foxTex1);
					startTime = Time.time;
					step = 2;
				}
				break;
			case (2) :
				if ((Time.time - startTime) > delay[1])
				{
					fox.GetComponent<frameAnimation>().showTexture(foxTex2);
					startTime = Time.time;
					step = 3;
				}
				break;
			case (3) :
				if ((Time.time - startTime) > delay[2])
				{
					speechBubble2.SetActive(true);
					startTime = Time.time;
					step = 4;
				}
				break;
			case (4) :
				if ((Time.time - startTime) > delay[3]) 
				{
					audio.PlayOneShot(hitSound);
					speechBubble2.SetActive(false);
					// The particles spawn where the fox stands at this moment and are not parented
					// to it.
					Instantiate(particleContainer, fox.transform.position, fox.transform.rotation);
					startTime = Time.time;
					step = 5;
				}
				break;
			case (5) :
				if ((Time.time - startTime) > delay[4])
				{
					fox.SetActive(false);
					fox2.SetActive(true);
					startTime = Time.time;
					step = 6;
				}
				break;
			case (6) :
				if ((Time.time - startTime) > delay[5])
				{
					speechBubble3.SetActive(true);
					startTime = Time.time;
					step = 7;
				}
				break;
			case (7) :
				if ((Time.time - startTime) > delay[6])
				{
					speechBubble3.SetActive(false);
					startTime = Time.time;
					step = 8;
				}
				break;
			case (8) :
				if ((Time.time - startTime) > delay[7])
				{
					speechBubble4.SetActive(true);
					startTime = Time.time;
					step = 9;
				}
				break;
			case (9) :
				if ((Time.time - startTime) > delay[8]) 
				{
					audio.PlayOneShot(dieSound);
					speechBubble4.SetActive(false);
					// resume restarts the guard's cycle from its first frame after showTexture had
					// paused it in Start.
					guard.GetComponent<frameAnimation>().resume();
					startTime = Time.time;
					step = 10;
				}
				break;
			case (10) :
				if ((Time.time - startTime) > delay[9]) 
				{
					startTime = Time.time;
					step = 11;
				}
				else
				{
					// Fox2 runs at 10 units per second and the guard at 8, so the gap grows by 2
					// units per second; over a delay[9] of 3 s that is 6 units.
					fox2.transform.Translate(new Vector3(10.0f * Time.deltaTime, 0, 0));
					guard.transform.Translate(new Vector3(8.0f * Time.deltaTime, 0, 0));	
				}
				break;			
			case (11) :
				// After 1.5 s black2 slides 0.25 per frame until its x is -0.1 or less, and
				// audio.Stop is repeated on every frame of the slide.
				if ((Time.time - startTime) > 1.5f){
			
					audio.Stop();
					if (black2.transform.position.x > -0.1f)
					{
						black2.transform.Translate(new Vector3(-0.25f, 0, 0));
					}
					else
					{
						Application.LoadLevel("youwin");
					}
				}
				break;
		}
	}
}
