using UnityEngine;

/// <summary>
/// Cover shown while one screen changes to another; the screen that comes in ends it.
/// </summary>
public class LoadUIView : MonoBehaviour
{
    public void StartLoadView(System.Action callback)
    {
        gameObject.SetActive(true);
        if (callback != null) callback();
    }

    public void EndLoadView()
    {
        gameObject.SetActive(false);
    }
}
