/*
 * A banner client is created with a size and screen position, then starts, stops, hides, shows or
 * replaces ads.
 */
using TapForTap.API;

namespace TapForTap.Common
{
	internal interface ITapForTapBannerClient
	{
		void create(AdSize adSize, AdPosition position);

		void startShowingAds();
		void stopShowingAds();
		void hide();
		void show();
		void showNewAd();
	}
}
