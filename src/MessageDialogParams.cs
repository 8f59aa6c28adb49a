/// <summary>
/// Holds the message that MessageDialog.Setup casts its parameters to and shows.
/// </summary>
public class MessageDialogParams : ViewParams
{
    public string msg;
}
