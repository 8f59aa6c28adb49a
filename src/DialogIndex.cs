/// <summary>
/// The dialogs; each is the object of the same name.
/// </summary>
public enum DialogIndex
{
    MessageDialog
}
