// A stand-in for the Etcetera Android plugin: a toast is printed, not shown on a device.
using System;

public static class EtceteraAndroid {
	public static void showToast(string text, bool useShortDuration) => Console.WriteLine("Toast: " + text);
}
