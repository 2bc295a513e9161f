using UnityEngine;

/// <summary>
/// Base of the game's windows: a window starts hidden and shows while it is open.
/// </summary>
public class WindowController : MonoBehaviour
{
    public virtual void Awake()
    {
        gameObject.SetActive(false);
    }

    public void OpenWindow()
    {
        gameObject.SetActive(true);
    }

    public virtual void CloseWindow()
    {
        gameObject.SetActive(false);
    }
}
