// Stand-in for the analytics SDK (IgaworksUnityPluginAOS.Adbrix): each event is printed.
using System;

namespace IgaworksUnityPluginAOS
{
	public static class Adbrix
	{
		public static void firstTimeExperience(string name) { Console.WriteLine("[Adbrix] firstTimeExperience " + name); }
		public static void retention(string name) { Console.WriteLine("[Adbrix] retention " + name); }
	}
}
