using UnityEngine.UI;

/// <summary>
/// Shows a message over the current screen until OK closes it.
/// </summary>
public class MessageDialog : View
{
	public Text LBL_MESSAGE;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		LBL_MESSAGE.text = ((MessageDialogParams)viewParams).msg;
	}
	#endregion

	#region Click Event
	public void OnOK ()
	{
		gameObject.SetActive (false);
	}
	#endregion
}
