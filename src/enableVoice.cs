/*
 * Shows the voice object while something is inside this trigger, then hides it.
 */
using UnityEngine;

public class enableVoice : MonoBehaviour {
	public GameObject ActiveVoice;

	private void OnTriggerEnter()
	{
		ActiveVoice.gameObject.SetActive (true);
	}
	private void OnTriggerExit()
	{
		ActiveVoice.gameObject.SetActive (false);
	}
}
