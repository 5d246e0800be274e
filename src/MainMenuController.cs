/*
 * Starts the background music track once, when this menu object starts.
 */
using UnityEngine;
public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// Track name passed to AudioController.PlayMusic in Start.
    /// </summary>
    string BackMusic = "GameBackground";

	void Start ()
	{
      AudioController.PlayMusic(BackMusic, null);
    }

	void Update ()
	{
		
	}

}
