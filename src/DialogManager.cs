/// <summary>
/// Opens a dialog over the current screen.
/// </summary>
public static class DialogManager
{
    public static void Show(DialogIndex index, ViewParams viewParams)
    {
        var dialog = ViewManager.Find(index.ToString());
        dialog.Setup(viewParams);
        dialog.gameObject.SetActive(true);
    }
}
