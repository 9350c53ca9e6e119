/*
 * Callbacks for a banner: ad received, failure with a reason, and tap.
 */
namespace TapForTap.Common
{
	internal interface IBannerListener
	{
		void bannerOnReceive();

		void bannerOnFail(string reason);

		void bannerOnTap();
	}
}
