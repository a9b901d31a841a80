/*
 * On Start, swaps its own object for a random prefab from the Resources "smObstacles" folder at
 * the same position, rotation and parent, then destroys itself, so the placeholder never stays in
 * the scene.
 */
using UnityEngine;

public class csObstacleSmall : MonoBehaviour {

	public GameObject[] smallObstacles;

	// Use this for initialization
	void Start () {
		
		smallObstacles = Resources.LoadAll<GameObject>("smObstacles");
		int rand = Random.Range(0, smallObstacles.Length);
		GameObject instantiatedPrefab = Instantiate(smallObstacles[rand], transform.position, transform.rotation) as GameObject;
		instantiatedPrefab.transform.parent = transform.parent;
		
		Destroy (gameObject);
	}
}
