/*
 * Plays intro captions on a countdown that starts at 30 seconds. Every three seconds one text
 * object is hidden and the next one shown, and at -6 the scene named 1 or 4 loads, chosen by is1
 * and is2.
 */
using UnityEngine;

public class intro : MonoBehaviour {
	private float introTime;
	public GameObject txt1, txt2, txt3, txt4, txt5, txt6, txt7, txt8, txt9, txt10, txt11, txt12;
	public bool is1, is2;

	public intro(){
		introTime = 30f ;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		introTime -= Time.deltaTime;

        // Each frame re-runs every threshold already passed, so each earlier caption is hidden
        // again. Example: at 20 the steps at 28, 25 and 22 run, and txt4 is left visible.
        if (introTime <= 28f) {
            txt1.SetActive(false);
            txt2.SetActive(true);
        }
        if (introTime <= 25f){
			txt2.SetActive(false);
			txt3.SetActive(true);
		}
		if (introTime <= 22f){
			txt3.SetActive(false);
			txt4.SetActive(true);
		}
		if (introTime <= 19f){
			txt4.SetActive(false);
			txt5.SetActive(true);
		}
		if (introTime <= 16f){
			txt5.SetActive(false);
			txt6.SetActive(true);
		}
		if (introTime <= 13f){
			txt6.SetActive(false);
			txt7.SetActive(true);
		}
		if (introTime <= 10f){
			txt7.SetActive(false);
			txt8.SetActive(true);
		}
		if (introTime <= 7f){
			txt8.SetActive(false);
			txt9.SetActive(true);
		}
		if (introTime <= 4f){
			txt9.SetActive(false);
			txt10.SetActive(true);
		}
		if (introTime <= 1f){
			txt10.SetActive(false);
			txt11.SetActive(true);
		}

		if (introTime <= -3f) {
			txt11.SetActive(false);
			txt12.SetActive(true);
		}
		if (introTime <= -6f) {
			if (is1)
				Application.LoadLevel ("1");
			if (is2)
				Application.LoadLevel ("4");
		}
	}
}
