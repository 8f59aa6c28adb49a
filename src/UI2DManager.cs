using UnityEngine;

/// <summary>
/// Backdrops behind the screens; one is shown at a time.
/// </summary>
public class UI2DManager : SingletonMono<UI2DManager>
{
    public enum UI2D
    {
        ARCADE,
        SHOP
    }

    /// <summary>
    /// One backdrop per UI2D value, in the same order.
    /// </summary>
    public GameObject[] backdrops;

    public void ShowUI(UI2D ui)
    {
        for (int i = 0; i < backdrops.Length; i++)
        {
            backdrops[i].SetActive(i == (int)ui);
        }
    }
}
