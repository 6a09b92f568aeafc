// Device bridge stand-in: no push service on this host, and the share sheet only logs what would be shared.
using System;
using UnityEngine;

namespace LanmeTia
{
	public static class NativeUtility
	{
		public enum ShareType
		{
			Facebook,
			Twitter,
		}

		public static void GetNotificationIDAsync(Action<string> onSuccess, Action<string> onError)
		{
			onError("No push notification service on this host");
		}

		public static void SendShare(string title, string subject, string message, ShareType type)
		{
			Debug.Log("Share to " + type + ": " + title + " " + subject + " " + message);
		}
	}
}
