/*
 * Keeps the score and lives in static fields, so they last across scene loads; in the shown code
 * only playAgain resets them.
 */
using UnityEngine;

public class gameVars : MonoBehaviour
{
	public static int score;
	
	public static int lives = 3;
}
