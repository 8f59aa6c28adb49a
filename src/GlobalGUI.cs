using UnityEngine;

/// <summary>
/// Screens shared by every scene: the loading background, the loading cover and the cheat mask.
/// </summary>
public class GlobalGUI : SingletonMono<GlobalGUI>
{
    public LoadMainMenu loadMainMenu;
    public LoadUIView loadUIView;
    public GameObject cheatMask;
}
