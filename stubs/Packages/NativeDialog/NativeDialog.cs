// Stand-in for the device's native two-button dialog: the host prints it and answers it by label.
using System;
using UnityEngine;

public class NativeDialog
{
	public static NativeDialog Current;

	public string title;
	public string message;
	public string yesLabel;
	public string noLabel;
	Action<bool> onAnswer;

	public static void Show(string title, string message, string yesLabel, string noLabel, Action<bool> onAnswer)
	{
		Current = new NativeDialog { title = title, message = message, yesLabel = yesLabel, noLabel = noLabel, onAnswer = onAnswer };
		Debug.Log("[Dialog] " + title + " - " + message + " [" + yesLabel + "] [" + noLabel + "]");
	}

	public static bool Click(string label)
	{
		NativeDialog dialog = Current;
		if (dialog == null || (label != dialog.yesLabel && label != dialog.noLabel))
			return false;
		// Closed before answering, so the answer may open another dialog.
		Current = null;
		if (dialog.onAnswer != null)
			dialog.onAnswer(label == dialog.yesLabel);
		return true;
	}
}
