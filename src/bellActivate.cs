/*
 * Any collider entering the trigger runs every enabled action: show the bell, load gameOver, or
 * load maze.
 */
using UnityEngine;

public class bellActivate : MonoBehaviour {
	public bool isBells, isPit, isMaze;
	public GameObject bellActive;

	private void OnTriggerEnter()
	{
		if (isBells) {
			bellActive.gameObject.SetActive (true);
		}
		if (isPit) {
			Application.LoadLevel ("gameOver");
		}
		if (isMaze) {
			Application.LoadLevel ("maze");
		}
	}

	private void OnTriggerExit()
	{
		bellActive.gameObject.SetActive(false);
	}

}
