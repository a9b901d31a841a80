/*
 * Shows one paw per remaining life by setting all three paw objects every frame. For any lives
 * value outside 0 to 3 the paws keep their last state.
 */
using UnityEngine;

public class updateLives : MonoBehaviour
{
	public GameObject paw1;
	public GameObject paw2;
	public GameObject paw3;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (gameVars.lives == 3)
        {
			paw1.SetActive(true);
			paw2.SetActive(true);
			paw3.SetActive(true);
		}
		if (gameVars.lives == 2)
        {
			paw1.SetActive(true);
			paw2.SetActive(true);
			paw3.SetActive(false);
		}
		
		if (gameVars.lives == 1)
        {
			paw1.SetActive(true);
			paw2.SetActive(false);
			paw3.SetActive(false);
		}
		
		if (gameVars.lives == 0)
        {
			paw1.SetActive(false);
			paw2.SetActive(false);
			paw3.SetActive(false);
		}
	}
}
