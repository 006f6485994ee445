// Stand-in for the Android native plugin: local notifications, kept and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	// The notification the game was opened from; -1 when it was not.
	public static int launchNotificationId = -1;

	public event Action<int> OnNotificationIdLoaded;
	public List<string> scheduled = new List<string>();
	int lastId;

	public void LocadAppLaunchNotificationId()
	{
		if (OnNotificationIdLoaded != null)
			OnNotificationIdLoaded(launchNotificationId);
	}

	public void CancelAllLocalNotifications()
	{
		Debug.Log("Android notifications: cancel all");
		scheduled.Clear();
	}

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		lastId++;
		string text = "#" + lastId + " in " + seconds + " s: " + title + " - " + message;
		Debug.Log("Android notifications: " + text);
		scheduled.Add(text);
		return lastId;
	}
}
