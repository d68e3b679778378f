// Stand-in for the device's notification plug-in: prints the notification it was asked to schedule,
// with its times and texts; nothing is scheduled.
using UnityEngine;

public static class LocalNotification {
	public static void SendRepeatingNotification (int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon) {
		Engine.Print ("notification " + id + " scheduled in " + delay + " s, repeating every " + timeout + " s: " + title + " / " + message);
	}
}
