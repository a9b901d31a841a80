/*
 * On Start, swaps its own object for a random prefab from the Resources "lrgObstacles" folder at
 * the same position, rotation and parent, then destroys itself, so the placeholder never stays in
 * the scene.
 */
using UnityEngine;

public class csObstacleLarge : MonoBehaviour {

	public GameObject[] largeObstacles;
	
	
	// Use this for initialization
	void Start () {
		
		largeObstacles = Resources.LoadAll<GameObject>("lrgObstacles");
		int rand = Random.Range(0, largeObstacles.Length);
		GameObject instantiatedPrefab = Instantiate(largeObstacles[rand], transform.position, transform.rotation) as GameObject;
		instantiatedPrefab.transform.parent = transform.parent;
		
		Destroy (gameObject);
	
	}
}
