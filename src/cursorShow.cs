/*
 * Makes the mouse cursor visible when the scene starts.
 */
using UnityEngine;

public class cursorShow : MonoBehaviour
{
    public cursorShow()
    {

    }
    void Start()
    {
        Cursor.visible = true;
    }
    void Update()
    {

    }
}
