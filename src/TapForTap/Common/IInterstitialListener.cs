/*
 * Callbacks that follow an interstitial through its life: received or failed with a reason, shown,
 * tapped, dismissed and rewarded.
 */
namespace TapForTap.Common
{
	internal interface IInterstitialListener
	{
		void interstitialDidReceiveAd();

		void interstitialDidFail(string reason);

		void interstitialDidShow();

		void interstitialWasTapped();

		void interstitialWasDismissed();

		void interstitialAdWasRewarded();
	}
}
