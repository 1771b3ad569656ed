/*
 * Holds the shared state of the lock-pick puzzle that the bolt scripts read and write: picks left,
 * the expected bolt number, miss counters and one flag per raised bolt. Each frame it loads
 * gameOver when no picks remain. Once all five flags are set, it shows the black screen after one
 * second and loads scene 3 after 1.5 seconds.
 */
using UnityEngine;

public class triggerCheck : MonoBehaviour
{
    public GameObject slideToUnlock, BlackScreen;
    public int lockpickCount, boltNum, pickMiss, pickDestroy, boltValue;
    public bool zeroBolt, firstBolt, secondBolt, thirdBolt, fourthBolt;

    public triggerCheck()
    {

    }

    // Use this for initialization
    void Start()
    {
        slideToUnlock.gameObject.SetActive(false);
        BlackScreen.gameObject.SetActive(false);
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (lockpickCount < 1)
        {
            //**** transiiton to picklock fail scene
            Application.LoadLevel("gameOver");
        }
        // all bolts have been pulled
        if ((zeroBolt && firstBolt && secondBolt && thirdBolt && fourthBolt))
        {
            // This runs on every frame while all flags hold, so another pair of delayed calls is
            // queued each time.
            Invoke("CustomSlider", 1);
            Invoke("PlayMovie", 1.5f);

        }

        if (boltNum > 5)
        {
            boltNum = 0;
        }
    }

    void CustomSlider()
    {
        BlackScreen.gameObject.SetActive(true);
    }

    void PlayMovie()
    {
        Application.LoadLevel("3");
    }
}
