// Stand-in for the device's local notifications: a scheduled notification is recorded by id and logged.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public static readonly Dictionary<int, (int Delay, int Repeat, string Title)> Scheduled = new Dictionary<int, (int, int, string)>();

	public static void SendRepeatingNotification( int id, int delay, int timeout, string title, string message, Color bgColor, bool sound, bool vibrate, bool lights, string bigIcon ) {
		Scheduled[ id ] = ( delay, timeout, title );
		Debug.Log( "Notification " + id + " in " + delay + " s, every " + timeout + " s: " + title );
	}
}
