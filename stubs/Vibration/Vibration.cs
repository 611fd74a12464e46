/*
 * Plain stand-in for the phone's vibrator: a vibration prints one line on standard output.
 */
using System;

public static class Vibration
{
	public static void Vibrate(long milliseconds)
	{
		Console.WriteLine("vibrate: " + milliseconds + " ms");
	}
}
