/*
 * Each Start raises a shared offset by 1000 and adds it to the sorting order of child renderers,
 * so the second instance to start adds 2000.
 */
using UnityEngine;

public class IncreaseSortingOrder : MonoBehaviour
{
    static int renderOrderOffset = 0;
	void Start ()
    {
        renderOrderOffset += 1000;
        Renderer[] r = GetComponentsInChildren<Renderer>();
        foreach (Renderer i in r)
        {
            i.sortingOrder += renderOrderOffset;
        }
	}
}
