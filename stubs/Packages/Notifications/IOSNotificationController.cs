// Stand-in for the iOS native plugin: local notifications, kept and logged; scheduling always succeeds.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IOSNotificationController : ISN_Singleton<IOSNotificationController>
{
	// Alert 4, sound 2, badge 1.
	public static int AllowedNotificationsType = 7;

	public event Action<ISN_Result> OnNotificationScheduleResult;
	public List<string> scheduled = new List<string>();

	public void CancelAllLocalNotifications()
	{
		Debug.Log("iOS notifications: cancel all");
		scheduled.Clear();
	}

	public void ScheduleNotification(int seconds, string message, bool sound, int badges)
	{
		string text = "in " + seconds + " s: " + message + (sound ? " (sound)" : "") + " badges " + badges;
		Debug.Log("iOS notifications: " + text);
		scheduled.Add(text);
		if (OnNotificationScheduleResult != null)
			OnNotificationScheduleResult(new ISN_Result(true));
	}
}
