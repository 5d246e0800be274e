using UnityEngine;

/// <summary>
/// The quit dialog.
/// </summary>
public class QuitMenu : MonoBehaviour
{
    public void ShowMenu()
    {
        gameObject.SetActive(true);
    }
}
