/*
 * Snaps the object once, at Start, to an edge of the camera's view: optionally to the left or
 * right edge in X and to the top or bottom edge in Y, by converting screen corners to world
 * points.
 */
using UnityEngine;

public class LocingElementOnScrean : MonoBehaviour
{
    private enum positionOnScrean
    {
        left, right, top, bot
    }
   
    [SerializeField]
    private Camera mainCamera;
    [SerializeField]
    private bool locX, locY;
    [SerializeField]
    private positionOnScrean positionX, positionY;
    [SerializeField]
    private float range = 1;
    /// <summary>
    /// The edge getters are recomputed on each read from the camera's current placement; left and
    /// bottom both come from the screen's bottom-left pixel corner.
    /// </summary>
    float left
    {
        get
        {
            return mainCamera.ScreenToWorldPoint(Vector3.zero).x;
        }
    }

    /// <summary>
    /// right and top both come from the top-right screen corner.
    /// </summary>
    float right
    {
        get
        {
            return mainCamera.ScreenToWorldPoint(new Vector3(mainCamera.pixelWidth, Screen.height, 0)).x;
        }
    }

    float bottom
    {
        get
        {
            return mainCamera.ScreenToWorldPoint(Vector3.zero).y;
        }
    }

    float top
    {
        get
        {
            return mainCamera.ScreenToWorldPoint(new Vector3(mainCamera.pixelWidth, Screen.height, 0)).y;
        }
    }


    void Start()
    {
        // positionX only acts for left or right, and positionY only for top or bot; any other
        // choice leaves that axis unchanged.
        if (locX)
        {
            switch (positionX)
            {
                case positionOnScrean.left:
                    // Assigning a Vector2 sets z to 0.
                    transform.position = new Vector2(left, transform.position.y);
                    break;
                case positionOnScrean.right:
                    transform.position = new Vector2(right, transform.position.y);
                    break;
            }
        }

        if (locY)
        {
            switch (positionY)
            {
                case positionOnScrean.top:
                    transform.position = new Vector2(transform.position.x, top);
                    break;
                case positionOnScrean.bot:
                    transform.position = new Vector2(transform.position.x, bottom);
                    break;
            }
        }
    }
}
