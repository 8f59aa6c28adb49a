using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Background shown while a scene loads; whoever handles the loaded scene hides it.
/// </summary>
public class LoadMainMenu : MonoBehaviour
{
    public void ShowBackground(int sceneIndex)
    {
        gameObject.SetActive(true);
        SceneManager.LoadScene(sceneIndex);
    }

    public void HideBackground()
    {
        gameObject.SetActive(false);
    }
}
