/*
 * Loads the gameOver scene once 120 seconds of frame time have passed.
 */
using UnityEngine;

public class gameTime : MonoBehaviour {
	private float gameTimer;

	public gameTime()
	{
		gameTimer = 120f;
	}
	void Update ()
	{
		gameTimer -= Time.deltaTime;

		if (gameTimer <= 0) {
			Application.LoadLevel ("gameOver");
		}
	}
}
