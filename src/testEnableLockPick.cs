/*
 * Clicking this object's collider activates the assigned lock-pick object.
 */
using UnityEngine;

public class testEnableLockPick : MonoBehaviour
{
    public GameObject LockPick;

    public testEnableLockPick()
    {

    }

    void OnMouseDown()
    {
        LockPick.gameObject.SetActive(true);
    }
}
