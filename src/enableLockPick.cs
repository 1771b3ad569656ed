using UnityEngine;

public class enableLockPick : MonoBehaviour
{
    public bool isTriggerArea;
    public GameObject clickable;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Shows the prompt as soon as something enters the trigger area.
    /// </summary>
    private void OnTriggerEnter()
    {
        if (isTriggerArea)
        {
            clickable.gameObject.SetActive(true);
        }
    }
    private void OnTriggerStay()
    {
        if (isTriggerArea)
        {
            clickable.gameObject.SetActive(true);
            // Runs every physics step while inside, so one more delayed scene load is queued each
            // step; staying two seconds loads the lock-pick scene, and leaving cancels them all.
            Invoke("LoadLockPick", 2);
        }
    }
    /// <summary>
    /// Leaving hides the prompt and cancels the loads queued by Invoke.
    /// </summary>
    private void OnTriggerExit()
    {
        if (isTriggerArea)
        {
            clickable.gameObject.SetActive(false);
            CancelInvoke("LoadLockPick");
        }
    }
    private void LoadLockPick()
    {
        Application.LoadLevel("lockPickV2");
    }
}
