/*
 * Schedules a configured set of local notifications on iOS or Android as a persistent singleton
 * and reports app launches that came from a notification. Start subscribes to the Android
 * launch-id event, asks for that id and schedules. Scheduling runs again whenever the app pauses
 * or quits, and pending notifications are cancelled first each time. A launch id other than -1 is
 * logged and sent to AnalyticsManager as an event. On iOS, a handler that removes itself logs
 * whether scheduling succeeded and which notification types are allowed.
 */
using System;
using UnityEngine;

public class CustomNotificationManager : CustomUnitySingletonPersistent<CustomNotificationManager>
{
	[Serializable]
	public class CustomNotification
	{
		/// <summary>
		/// Passed unchanged as the time argument to both platform schedulers.
		/// </summary>
		public int time;

		/// <summary>
		/// Used only by the iOS scheduler.
		/// </summary>
		public int badges;

		/// <summary>
		/// Used only on Android; iOS receives message, sound and badges instead.
		/// </summary>
		public string title = "Hello";

		public string message = "Come and Play!";

		public bool sound = true;
	}

	public CustomNotification[] notifications;

	/// <summary>
	/// Set once Start has run.
	/// </summary>
	internal bool initialized;

	private void Start()
	{
		initialized = true;
		SA_Singleton<AndroidNotificationManager>.instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		SA_Singleton<AndroidNotificationManager>.instance.LocadAppLaunchNotificationId();
		// setNotifications cancels what is pending before it schedules anew.
		setNotifications();
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			setNotifications();
		}
	}

	private void OnApplicationQuit()
	{
		setNotifications();
	}

	private void setNotifications()
	{
		// On iOS the result handler is subscribed before scheduling, so the first result is seen.
		// What is still pending is cancelled first, so the notifications are replaced, not piled up.
		bool iOS = Application.platform == RuntimePlatform.IPhonePlayer;
		if (iOS)
		{
			ISN_Singleton<IOSNotificationController>.instance.CancelAllLocalNotifications();
			ISN_Singleton<IOSNotificationController>.instance.OnNotificationScheduleResult += OnNotificationScheduleResult;
		}
		else
		{
			SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
		}
		foreach (CustomNotification notification in notifications)
		{
			if (iOS)
			{
				ISN_Singleton<IOSNotificationController>.instance.ScheduleNotification(notification.time, notification.message, notification.sound, notification.badges);
			}
			else
			{
				SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(notification.title, notification.message, notification.time);
			}
		}
	}

	private void OnNotificationIdLoaded(int notificationid)
	{
		// Launches with id -1 are ignored; any other id is logged and reported.
		if (notificationid != -1)
		{
			Debug.Log("App was launched with notification id: " + notificationid);
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("OnNotificationIdLoaded", "OnNotificationIdLoaded", "OnNotificationIdLoaded" + notificationid);
		}
	}

	private void OnNotificationScheduleResult(ISN_Result res)
	{
		// Because the handler unsubscribes at once, only the first result after each scheduling
		// pass is logged.
		ISN_Singleton<IOSNotificationController>.instance.OnNotificationScheduleResult -= OnNotificationScheduleResult;
		string text = string.Empty;
		if (res.IsSucceeded)
		{
			text += "Notification was successfully scheduled \n allowed notifications types: \n";
			// AllowedNotificationsType is read as bits: 4 for alert, 2 for sound and 1 for badge,
			// so a value of 6 logs "Alert Sound".
			if ((IOSNotificationController.AllowedNotificationsType & 4) != 0)
			{
				text += "Alert ";
			}
			if ((IOSNotificationController.AllowedNotificationsType & 2) != 0)
			{
				text += "Sound ";
			}
			if ((IOSNotificationController.AllowedNotificationsType & 1) != 0)
			{
				text += "Badge ";
			}
		}
		else
		{
			text += "Notification scheduling failed";
		}
		Debug.Log("On Notification Schedule Result " + text);
	}
}
