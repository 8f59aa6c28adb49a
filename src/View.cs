using UnityEngine;

/// <summary>
/// One screen of the main scene. ViewManager calls Setup, PreWalkIn and WalkedIn when it opens the screen,
/// and WalkedOut when it leaves it. A plain View stands for a screen with no code of its own.
/// </summary>
public class View : MonoBehaviour
{
	public virtual void Setup (ViewParams viewParams)
	{
	}

	public virtual bool PreWalkIn ()
	{
		return true;
	}

	/// <summary>
	/// Screens are opened behind the loading cover, which comes off once the screen is in.
	/// </summary>
	public virtual void WalkedIn ()
	{
		SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView ();
	}

	public virtual void WalkedOut ()
	{
	}
}
