/*
 * Spawns a random prefab from the Resources "Patterns" folder at spawnLocation on a countdown. The
 * first spawn comes after 5 s and the rest every 2 s. Pausing skips spawns while the countdown
 * keeps running, and a timed pause clears itself once its end time passes.
 */
using UnityEngine;

public class csObstacleGenerator : MonoBehaviour 
{
	public float spawnTimer = 5.0f;    //Time for the next instantiate.  
	
	public float obsSpeed;
	
	float myTimer = 5.0f;              //Timer that runs to zero for instantiating.  
	
	public Transform spawnLocation;
	
	public GameObject[] patternPrefabs;
	
	private bool pause;
	private float pauseTime;

	void Start () 
	{
		patternPrefabs = Resources.LoadAll<GameObject>("Patterns");
	}
	
	void Update () 
	{
		
		if( myTimer > 0)
		{
			myTimer = myTimer - Time.deltaTime;
		}
		else
		{
			if(!pause)
			{
				SpawnObstacle();
			}
			
			// The timer resets whether or not a spawn happened, so spawns missed during a pause
			// are dropped, not queued.
			myTimer = 2.0f;
		}

		//Resume spawning if pause has ended
		if(pauseTime != 0 && Time.time > pauseTime)
		{
			pause = false;
			pauseTime = 0;
		}
		
		
		
	}
	
	void SpawnObstacle()
	{
		
		// The integer Random.Range excludes its maximum, so with 4 patterns rand is 0 to 3.
		int rand = Random.Range(0, patternPrefabs.Length);
		
		Instantiate(patternPrefabs[rand], spawnLocation.position, spawnLocation.rotation);
		
	}
	
	public void pauseSpawning()
	{
		pause = true;
	}
	
	public void pauseSpawning(float time)
	{
		pauseTime = Time.time + time;
		pause = true;
	}
	
	public void resumeSpawning()
	{
		pause = false;
	}
}
