// Stand-in for the ad SDK's types that src/GoogleMobileAds names (the SDK is not here); nothing calls them.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}
}
