/*
 * Pages through the tutorial step objects, keeping exactly one active. The step index wraps at
 * both ends, and each change calls ShowStep to refresh which object is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialView : View
{
	public GameObject[] tutorialStep;

	/// <summary>
	/// Starts at 0 and is not reset by Setup, so reopening shows the last viewed step.
	/// </summary>
	private int currentStep;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		ShowStep ();
	}

	public override bool PreWalkIn ()
	{
		SingletonMono<UI2DManager>.I.ShowUI (UI2DManager.UI2D.ARCADE);
		return base.PreWalkIn ();
	}

	public override void WalkedIn ()
	{
		SingletonMono<AudioManager>.I.PlayMusic (MusicIndex.MAIN);
		SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView ();
	}

	public override void WalkedOut ()
	{
		SingletonMono<AudioManager>.I.StopMusic ();
	}
	#endregion

	#region Click Event
	public void OnNext ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CHOOSE);
		currentStep++;
		// Wraps around: with 3 steps, Next from step 2 returns to 0, and Pre from 0 goes to 2.
		if (currentStep >= tutorialStep.Length) {
			currentStep = 0;
		}

		ShowStep ();
	}

	public void OnPre ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CHOOSE);
		currentStep--;
		if (currentStep < 0) {
			currentStep = tutorialStep.Length - 1;
		}

		ShowStep ();
	}

	private void ShowStep ()
	{
		var stepCount = tutorialStep.Length;
		for (var i = 0; i < stepCount; i++) {
			tutorialStep [i].SetActive (i == currentStep);
		}
	}

	public void OnBack ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.BACK);
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.BackEmptyWithView (ViewIndex.MenuView);
		});
	}
	#endregion
}
