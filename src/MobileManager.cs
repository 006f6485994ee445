using System;
using UnityEngine;

/// <summary>
/// The device's native dialog and the rate-this-app prompt.
/// </summary>
public class MobileManager : CustomUnitySingletonPersistent<MobileManager>
{
	private const string RATE_KEY = "rateThisAppAnswered";

	/// <summary>
	/// The prompt comes on every third screen change until it is answered.
	/// </summary>
	private const int TRANSITIONS_TO_RATE = 3;

	private int transitions;

	/// <summary>
	/// Shows a two-button dialog; the chosen button's action runs, then onClose.
	/// </summary>
	public void nativeDialog(string title, string message, Action onNo, Action onYes, Action onClose, string yesLabel, string noLabel)
	{
		NativeDialog.Show(title, message, yesLabel, noLabel, yes =>
		{
			Action action = yes ? onYes : onNo;
			if (action != null)
			{
				action();
			}
			if (onClose != null)
			{
				onClose();
			}
		});
	}

	public void rateThisApp()
	{
		if (PlayerPrefs.HasKey(RATE_KEY) || ++transitions % TRANSITIONS_TO_RATE != 0)
		{
			return;
		}
		nativeDialog("Rate this game", "Enjoying the game? Please take a moment to rate it.", () => PlayerPrefs.SetString(RATE_KEY, "no"), () =>
		{
			PlayerPrefs.SetString(RATE_KEY, "yes");
			UtilParking.OpenURL("https://play.google.com/store/apps/details?id=" + CustomUnitySingletonPersistent<GameManager>.Instance.bundleId);
		}, null, "Rate", "No");
	}
}
