/*
 * Gives the five bolts distinct random numbers from 1 to 5 at scene start. Each bolt receives its
 * number in the field that matches its slot, such as value1 on v1.
 */
using UnityEngine;

public class randomNoValue : MonoBehaviour
{
    private int random0, random1, random2, random3, random4;
    public triggerValue v0, v1, v2, v3, v4;

    public randomNoValue()
    {

    }
    void Start()
    {
        // Random.Range with int bounds excludes 6, so each do-while rerolls until it gets an
        // unused number, and the last draw has only one value left.
        random1 = Random.Range(1, 6);
        v1.value1 = random1;
        do
        {
            random2 = Random.Range(1, 6);
            v2.value2 = random2;
        }
        while(random2 == random1);

        do
        {
            random3 = Random.Range(1, 6);
            v3.value3 = random3;
        }
        while(random3 == random1 || random3 == random2);

        do
        {
            random4 = Random.Range(1, 6);
            v4.value4 = random4;
        }
        while (random4 == random1 || random4 == random2 || random4 == random3);

        do
        {
            random0 = Random.Range(1, 6);
            v0.value0 = random0;
        }
        while (random0 == random1 || random0 == random2 || random0 == random3 || random0 == random4);
    }
}
