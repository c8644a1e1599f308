// Stand-in for the maker's native plugin (device, analytics, installed apps). It fits no stage, sends nothing,
// and no other app is installed unless a test's own call sets installedPackages.
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class dornetroUnityPlugin2
	{
		public static float BASE_WIDTH, BASE_HEIGHT;
		public static string[] installedPackages = new string[0];

		public static void Initialize ()
		{
		}

		public static void setStageSizeFitBaseSize (GameObject camera)
		{
		}

		public static void startGoogleAnalyticsCombo (string trackingId, string secondTrackingId)
		{
		}

		public static void sendGoogleAnalyticsEvent (string category, string action, string label)
		{
		}

		public static string[] GetInstalledPackages ()
		{
			return installedPackages;
		}
	}
}
