/*
 * Stand-ins for the ad SDKs, not the SDKs: no ad is fetched or shown. Chartboost caches an
 * interstitial at once when asked; GoogleMobileAds' AdSize and AdRequest are only named by the
 * interfaces in src/.
 */
using System.Collections.Generic;

namespace ChartboostSDK {

	public class CBLocation {

		public static readonly CBLocation GameLoopEnd = new CBLocation();
	}

	public static class Chartboost {

		/// <summary>Each cache asked for, in order, for the host to read.</summary>
		public static readonly List<CBLocation> cached = new List<CBLocation>();

		public static void cacheInterstitial(CBLocation location){
			cached.Add(location);
		}

		public static bool hasInterstitial(CBLocation location){
			return cached.Contains(location);
		}
	}
}

namespace GoogleMobileAds.Api {

	public class AdSize {
	}

	public class AdRequest {
	}
}
