/*
 * Adds no behaviour, since both its Start and its Update are empty.
 */
using UnityEngine;

public class csPickupSpawn : MonoBehaviour 
{
	void Start()
	{
	
	}
	
	void Update () 
	{
	
	}
}
