// Stand-in for the phone's app list (AppJumpManager): the installed packages are the comma-separated
// INSTALLED_APPS setting; a launch is printed.
using System;

public static class AppJumpManager
{
	public static bool isInstalledApplication(string package)
	{
		string installed = Environment.GetEnvironmentVariable("INSTALLED_APPS") ?? "";
		return Array.IndexOf(installed.Split(','), package) >= 0;
	}
	public static void anotherAppJump(string package) { Console.WriteLine("[AppJump] launch " + package); }
}
