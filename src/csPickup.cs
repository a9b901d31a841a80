using UnityEngine;

public class csPickup : MonoBehaviour
{
	public GameObject pickupPoof;
	public Material[] matCollection;
	
	void Start()
	{
        renderer.sharedMaterial = matCollection[Random.Range(0, matCollection.Length)];
	}
	
	/// <summary>
	/// Returns 500 to 2999 points, hides the pickup and turns off its trigger so it scores once;
	/// removing the renderer rather than the object keeps the poof, parented here, alive.
	/// </summary>
	public int PickedUp()
	{
		// Expects a child named "Particle System"; without it Find returns null and this throws.
		transform.Find("Particle System").active = false;
		GameObject instantiatedPrefab = Instantiate(pickupPoof, transform.position, transform.rotation) as GameObject;
		instantiatedPrefab.transform.parent = transform;
		
		int score = Random.Range(500, 3000);
		
		Destroy(gameObject.renderer);
		gameObject.collider2D.enabled = false;
		
		return score;
    }
}
