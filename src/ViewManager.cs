using System.Linq;
using UnityEngine;

/// <summary>
/// Shows one screen at a time.
/// </summary>
public static class ViewManager
{
    static View currentView;

    public static void SwitchView(ViewIndex index, System.Action callback = null)
    {
        if (currentView != null)
        {
            currentView.WalkedOut();
            currentView.gameObject.SetActive(false);
        }

        currentView = Find(index.ToString());
        currentView.Setup(null);
        currentView.PreWalkIn();
        currentView.gameObject.SetActive(true);
        currentView.WalkedIn();

        if (callback != null) callback();
    }

    /// <summary>
    /// No history of screens is kept, so going back to a screen leaves none behind it.
    /// </summary>
    public static void BackEmptyWithView(ViewIndex index)
    {
        SwitchView(index);
    }

    public static View Find(string name)
    {
        return Object.FindObjectsOfType<View>(true).First(view => view.gameObject.name == name);
    }
}
