/// <summary>
/// Leaves the fight for the main scene, which opens GameManager's defaultViewIndex.
/// </summary>
public class InGameManager : SingletonMono<InGameManager>
{
    public void ChangeScene()
    {
        SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SceneIndex.MainScene);
    }
}
