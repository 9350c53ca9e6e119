/*
 * An interstitial client has three load variants (a plain break, a rescue with title, branding,
 * enticement, reward and opt-in texts, and an achievement with reward details) plus show and a
 * readiness check.
 */
namespace TapForTap.Common
{
	internal interface ITapForTapInterstitialClient
	{
		void loadBreakInterstitial();

		void loadRescueInterstitial(string rescueTitle, string rescueBranding, string rescueEnticement, string rescueRewardDescription, string rescueRewardIconUrl, string rescueOptInText);

		void loadAchievementInterstitial(string achievementDescription, string achievementRewardDescription, string achievementRewardIconUrl);

		void show();

		bool isReadyToShow();
	}
}
