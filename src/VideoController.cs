using UnityEngine;

public class VideoController : MonoBehaviour
{
    /// <summary>
    /// Empty behaviour with no effect.
    /// </summary>
    public VideoController()
    {

    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
