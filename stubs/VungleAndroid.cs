// Stand-in for the video-ad SDK (VungleAndroid): its start is printed.
using System;

public static class VungleAndroid
{
	public static void init(string appId) { Console.WriteLine("[Vungle] init " + appId); }
}
