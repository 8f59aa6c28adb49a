/*
 * Shows the image of the fighter stored at GameManager's npc index; OK switches to the arcade
 * view.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockFighterView : View
{
	public Image newFighterImage;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		base.Setup (viewParams);
		// show unlocked fighter UI
		var config = ConfigDataManager.configFighter.records [SingletonMono<GameManager>.I.npc];
		newFighterImage.sprite = Resources.Load<Sprite> (string.Format ("UI/Intro/{0}", config.image));
	}

	public void OnOK ()
	{
		ViewManager.SwitchView (ViewIndex.ArcadeView);
	}

	public override bool PreWalkIn ()
	{
		SingletonMono<UI2DManager>.I.ShowUI (UI2DManager.UI2D.ARCADE);
		return base.PreWalkIn ();
	}
	#endregion
}
