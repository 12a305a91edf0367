// Stand-in for the Unity Analytics service: it prints what was asked instead of reaching the service.
using System;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string projectId)
		{
			Console.WriteLine("Analytics started for project " + projectId);
		}
	}
}
