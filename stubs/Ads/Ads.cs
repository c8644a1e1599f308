// Stand-in for the ad networks (i-mobile, the maker's web view ad) and the review prompt. No ad is loaded or shown:
// the AdManager only keeps which ad shows and where, and the confirm ad at the end of the app just quits.
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public interface IAdParamSet
	{
		string key { get; }
	}

	public class AdManager
	{
		public class Ad
		{
			public bool shown;
			public int x, y;

			public void Move (int x, int y)
			{
				this.x = x;
				this.y = y;
			}
		}

		static AdManager instance;
		readonly Dictionary<string, Ad> ads = new Dictionary<string, Ad> ();

		public static AdManager GetInstance ()
		{
			if (instance == null) {
				instance = new AdManager ();
			}
			return instance;
		}

		public void Init (int adSetting)
		{
			ads.Clear ();
		}

		public void Add (IAdParamSet[] paramSets)
		{
			foreach (IAdParamSet paramSet in paramSets) {
				ads [paramSet.key] = new Ad ();
			}
		}

		public Ad Get (string key)
		{
			return ads [key];
		}

		public void HideAll ()
		{
			ShowSelect ();
		}

		public void ShowSelect (params string[] keys)
		{
			foreach (KeyValuePair<string, Ad> ad in ads) {
				ad.Value.shown = System.Array.IndexOf (keys, ad.Key) >= 0;
			}
		}
	}

	public class DornetroWebViewAd
	{
		public class ParamSet : IAdParamSet
		{
			public string key { get; set; }
			public int height, y;
		}
	}

	public static class AppStartTimeRectangleAd
	{
		public static bool waitingFirstLoop;
	}

	public static class FiveStarReview
	{
		public static bool waitingFirstLoop;
	}

	public static class AppFinishTimeConfirmAd
	{
		public static void Run ()
		{
			Application.Quit ();
		}
	}
}

namespace IMobileSDKAdnroid
{
	using com.dornetro.unityLibraries.LS;

	public class IMobileBannerAd
	{
		public class ParamSet : IAdParamSet
		{
			public string key { get; set; }
			public int android_mediaId, android_spotId, iOS_mediaId, iOS_spotId;
		}
	}

	public class IMobileIconAd
	{
		public class ParamSet : IMobileBannerAd.ParamSet
		{
			public bool titleEnable;
			public int iconNums, size;
		}
	}
}
