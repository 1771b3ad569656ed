/*
 * Drags the lock pick sideways with the mouse, the same way Drag does: a press on a collider
 * records a grab offset, and while the button is held the hit object follows the cursor with y
 * fixed at 0.5 and z at 0. The first drag frame hides the instruction arrow. Every frame, the
 * object named Drag is kept between x -16.5 and -4.5.
 */
using UnityEngine;

public class Dragging : MonoBehaviour
{
    public GameObject instructionArrow;
    private RaycastHit hit;
    private GameObject gameObjectTodrag;
    private Vector3 GOcenter, touchPosition, offset, newGOCenter;
    private bool draggingMode;

    public Dragging()
    {

    }
    void Start()
    {
        // This start value lies inside the clamp range, so nothing is moved until a drag changes
        // newGOCenter.
        newGOCenter.x = -16.3f;
        instructionArrow.gameObject.SetActive(true);
        Cursor.visible = true;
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
                Debug.Log("true");
                draggingMode = true;
            }
        }
        if (Input.GetMouseButton(0) && draggingMode)
        {
            touchPosition =
               Camera.main.ScreenToWorldPoint(Input.mousePosition);
            newGOCenter = touchPosition - offset;

            gameObjectTodrag.transform.position =
               new Vector3(newGOCenter.x, 0.5f, 0);
            instructionArrow.gameObject.SetActive(false);


        }
        if (Input.GetMouseButtonUp(0))
        {
            draggingMode = false;
        }

        // Example: a drag that puts newGOCenter.x at -17 places Drag at -16.5, and the clamp
        // reapplies each frame until a held frame moves newGOCenter back in range.
        if (newGOCenter.x <= -16.5f)
        {
            newGOCenter.x = -16.5f;
            GameObject.Find("Drag").gameObject.transform.position =
                new Vector3(-16.5f, 0.5f, 0);
        }

        else if (newGOCenter.x >= -4.5f)
        {
            newGOCenter.x = -4.5f;
            GameObject.Find("Drag").gameObject.transform.position =
                new Vector3(-4.5f, 0.5f, 0f);

        }
    }
}
