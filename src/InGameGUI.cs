using UnityEngine;

/// <summary>
/// The fight's HUD.
/// </summary>
public class InGameGUI : SingletonMono<InGameGUI>
{
    public GameObject hud;

    public void HideAll()
    {
        hud.SetActive(false);
    }
}
