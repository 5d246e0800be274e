/*
 * Destroys the GameObject carrying this component two seconds after its Start.
 */
using UnityEngine;

public class CloseLoadedScene : MonoBehaviour
{

	void Start ()
	{
        Destroy(transform.gameObject, 2);
	}
}
