/*
 * Shows the lightning object for half a second at random gaps of five to ten seconds.
 */
using UnityEngine;

public class lightningflash : MonoBehaviour {
	private float flashInterval;
	private bool canFlash;
	public GameObject lFlash;

	// Use this for initialization

	public lightningflash()
	{

	}

	void Start () {
		flashInterval = Random.Range (5f, 10f);
	}
	
	// Update is called once per frame
	void Update () {

		flashInterval -= Time.deltaTime;

		if (flashInterval <= 0) {
			canFlash = true;	
		}

		// canFlash stays true until DisableFlash runs, so each frame in that half second shows the
		// flash, queues another DisableFlash and rolls a new interval.
		if (canFlash) {
			lFlash.gameObject.SetActive(true);
    		Invoke("DisableFlash", 0.5f);
			flashInterval = Random.Range (5f, 10f);
		}

	}

	void DisableFlash()
	{
		lFlash.gameObject.SetActive (false);
		canFlash = false;
	}
}
