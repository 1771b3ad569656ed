/*
 * Runs one bolt of the lock-pick puzzle, and the b flags choose which slot an instance serves. All
 * instances share the triggerCheck on the object named Check. A 2D touch compares this bolt's
 * number with the next expected one. A match raises the bolt and, after a delay, moves the shared
 * counter on, while a miss on a bolt not yet raised adds to both miss counters. Too many misses
 * lower every bolt and restart the order.
 */
using UnityEngine;

public class triggerValue : MonoBehaviour
{
    private triggerCheck boltCount;
    public bool b0, b1, b2, b3, b4;
    private bool c0, c1, c2, c3, c4;
    public int value0, value1, value2, value3, value4;
    private int value, animDownPlayer, pickBreakCount;
    public Animator anim0, anim1, anim2, anim3, anim4;
    public GameObject LockPickObject, BrokenLockPickObject, dragObject;

    public triggerValue()
    {

    }

    void Start()
    {
        // An object named Check with a triggerCheck must exist, or every later use of boltCount
        // throws a NullReferenceException.
        boltCount = GameObject.Find("Check").GetComponent<triggerCheck>();

        // If more than one b flag is set, the last matching branch wins.
        if (b0)
        {
            value = value0;
            Debug.Log("0");
        }

        if (b1)
        {
            value = value1;
            Debug.Log("1");
        }

        if (b2)
        {
            value = value2;
            Debug.Log("2");
        }
        if (b3)
        {
            value = value3;
            Debug.Log("3");
        }
        if (b4)
        {
            value = value4;
            Debug.Log("4");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Only slots 4 and 0 refresh value here. The touch handler reloads value from its own slot
        // field before it compares anything.
        if (b4)
        {
            value = value4;
        }
        if (b0)
        {
            value = value0;
        }

        animDownPlayer = boltCount.pickMiss;
        pickBreakCount = boltCount.pickDestroy;

        // A fourth miss in a row (a correct hit resets pickMiss) lowers every bolt, clears the
        // raised flags and sets boltNum to 0, so the order restarts at 1. This repeats every frame
        // until the bolt numbered 1 is hit.
        if (animDownPlayer > 3)
        {
            anim0.SetBool("isDown", true);
            anim1.SetBool("isDown", true);
            anim2.SetBool("isDown", true);
            anim3.SetBool("isDown", true);
            anim4.SetBool("isDown", true);

            boltCount.zeroBolt = false;
            boltCount.firstBolt = false;
            boltCount.secondBolt = false;
            boltCount.thirdBolt = false;
            boltCount.fourthBolt = false;
            boltCount.boltNum = 0;
        }

        else if (pickBreakCount >= 6)
        {
            // Six or more misses since the last reset lower the bolts the same way, and
            // pickDestroy returns to 0 one second later. Each frame spent here queues another
            // reset.
            anim0.SetBool("isDown", true);
            anim1.SetBool("isDown", true);
            anim2.SetBool("isDown", true);
            anim3.SetBool("isDown", true);
            anim4.SetBool("isDown", true);

            boltCount.zeroBolt = false;
            boltCount.firstBolt = false;
            boltCount.secondBolt = false;
            boltCount.thirdBolt = false;
            boltCount.fourthBolt = false;
            boltCount.boltNum = 0;

            Invoke("ResetPickDestroyCounter", 1f);
        }

        else
        {
            anim0.SetBool("isDown", false);
            anim1.SetBool("isDown", false);
            anim2.SetBool("isDown", false);
            anim3.SetBool("isDown", false);
            anim4.SetBool("isDown", false);
        }

    }

    private void OnTriggerEnter2D()
    {
        // pickBreakCount is the copy Update made on the last frame. When it shows six or more
        // misses, this touch uses up one pick, swaps in the broken model and disables dragging.
        if (pickBreakCount >= 6)
        {

            boltCount.lockpickCount--;

            LockPickObject.gameObject.SetActive(false);
            BrokenLockPickObject.gameObject.SetActive(true);
            dragObject.GetComponent<Dragging>().enabled = false;
            // Setting -1 keeps later frames out of the lowering branch until the queued
            // ResetPickDestroyCounter sets the counter to 0.
            boltCount.pickDestroy = -1;


            // If picks remain, the pick and dragging come back after two seconds. At zero,
            // triggerCheck loads gameOver instead.
            if (boltCount.lockpickCount != 0)
            {
                Invoke("RevertLockPick", 2f);
            }
        }
        boltCount.boltValue = value;

        if (b0)
        {
            value = value0;

            // Bolts must be hit in number order. Example: with boltNum at 0 only the bolt numbered
            // 1 matches, and once Lock sets boltNum to 1 only the bolt numbered 2 does.
            if (value == (boltCount.boltNum + 1))
            {
                anim0.SetBool("isUp", true);
                boltCount.pickMiss = 0;
                boltCount.zeroBolt = true;
                c0 = true;
                // The counter rises after 0.25 seconds, so a quick second touch still compares
                // against the old number and queues Lock again.
                Invoke("Lock", 0.25f);
            }


            else if (c0 == false)
            {
                // c0 is only ever set to true, so after this bolt rises, a later non-matching
                // touch on it counts no miss.
                boltCount.pickMiss = boltCount.pickMiss + 1;
                boltCount.pickDestroy = boltCount.pickDestroy + 1;
            }
        }//end of expression

        // Slots 1 to 4 repeat the slot 0 logic with their own animator, shared flag and c field.
        if (b1)
        {
            value = value1;

            if (value == (boltCount.boltNum + 1))
            {
                anim1.SetBool("isUp", true);
                boltCount.pickMiss = 0;
                boltCount.firstBolt = true;
                c1 = true;
                Invoke("Lock", 0.25f);
            }

            else if (c1 == false)
            {
                boltCount.pickMiss = boltCount.pickMiss + 1;
                boltCount.pickDestroy = boltCount.pickDestroy + 1;
            }
        }

        if (b2)
        {
            value = value2;

            if (value == (boltCount.boltNum + 1))
            {
                anim2.SetBool("isUp", true);
                boltCount.pickMiss = 0;
                boltCount.secondBolt = true;
                c2 = true;
                Invoke("Lock", 0.25f);
            }

            else if (c2 == false)
            {
                boltCount.pickMiss = boltCount.pickMiss + 1;
                boltCount.pickDestroy = boltCount.pickDestroy + 1;
            }
        }

        if (b3)
        {
            value = value3;

            if (value == (boltCount.boltNum + 1))
            {
                anim3.SetBool("isUp", true);
                boltCount.pickMiss = 0;
                boltCount.thirdBolt = true;
                c3 = true;
                Invoke("Lock", 0.25f);
            }

            else if (c3 == false)
            {
                boltCount.pickMiss = boltCount.pickMiss + 1;
                boltCount.pickDestroy = boltCount.pickDestroy + 1;
            }
        }

        if (b4)
        {
            value = value4;

            if (value == (boltCount.boltNum + 1))
            {
                anim4.SetBool("isUp", true);
                boltCount.fourthBolt = true;
                boltCount.pickMiss = 0;
                c4 = true;
                Invoke("Lock", 0.25f);
            }

            else if (c4 == false)
            {
                boltCount.pickMiss = boltCount.pickMiss + 1;
                boltCount.pickDestroy = boltCount.pickDestroy + 1;
            }

        }
    }//end of trigger

    /// <summary>
    /// Advances the expected bolt past this one; a call queued again by a quick second touch adds nothing.
    /// </summary>
    void Lock()
    {
        boltCount.boltNum = value;
    }

    void ResetPickDestroyCounter()
    {
        boltCount.pickDestroy = 0;
    }

    void RevertLockPick()
    {
        LockPickObject.gameObject.SetActive(true);
        BrokenLockPickObject.gameObject.SetActive(false);
        dragObject.GetComponent<Dragging>().enabled = true;
    }
}
