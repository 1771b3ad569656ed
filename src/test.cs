/*
 * Switches an Animator between an empty state and a slide state: empty at start and when a 2D
 * collider leaves, slide when one enters.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public Animator anim;

    public test()
    {

    }
    // Use this for initialization
    void Start()
    {
        anim.SetBool("isEmpty", true);
        anim.SetBool("isSlide", false);
    }

    void OnTriggerEnter2D()
    {
        Debug.Log("enter");
        anim.SetBool("isSlide", true);
        anim.SetBool("isEmpty", false);
    }

    void OnTriggerExit2D()
    {
        Debug.Log("exit");
        anim.SetBool("isEmpty", true);
        anim.SetBool("isSlide", false);
    }
}
