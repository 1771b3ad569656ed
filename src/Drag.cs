/*
 * Lets the player drag any object that has a collider, using the left mouse button. A press casts
 * a ray from the main camera and stores the hit object and the offset between the cursor's world
 * point and the object's center. While the button is held, the object follows the cursor minus
 * that offset, and releasing the button ends the drag.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{
    private RaycastHit hit;
    private GameObject gameObjectTodrag;
    private Vector3 GOcenter, touchPosition, offset, newGOCenter;
    private bool draggingMode;

    public Drag()
    {

    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                gameObjectTodrag = hit.collider.gameObject;
                GOcenter = gameObjectTodrag.transform.position;
                touchPosition =
                   Camera.main.ScreenToWorldPoint(Input.mousePosition);
                offset = touchPosition - GOcenter;
                draggingMode = true;
            }
        }
        if (Input.GetMouseButton(0) && draggingMode)
        {
            touchPosition =
               Camera.main.ScreenToWorldPoint(Input.mousePosition);
            newGOCenter = touchPosition - offset;
            // Depth stays at the z the object had when pressed, so it moves only in x and y.
            gameObjectTodrag.transform.position =
               new Vector3(newGOCenter.x, newGOCenter.y, GOcenter.z);
        }
        if (Input.GetMouseButtonUp(0))
        {
            draggingMode = false;
        }
    }
}
