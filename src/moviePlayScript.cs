using UnityEngine;

public class moviePlayScript : MonoBehaviour
{
    /// <summary>
    /// Empty constructor; Unity creates MonoBehaviours itself.
    /// </summary>
    public moviePlayScript()
    {

    }

    /// <summary>
    /// Only logs; plays nothing.
    /// </summary>
    public void playMovie()
    {
        Debug.Log("movie");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
