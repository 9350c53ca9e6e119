/*
 * The client contract for SDK-wide settings: initialization with an API key and optional plugins,
 * enable and test-mode switches with their queries, user targeting data, environment, and getters
 * for the key and version.
 */
using TapForTap.API;

namespace TapForTap.Common
{
	internal interface ITapForTapClient
	{
		void initialize(string apiKey);
		void initialize(string apiKey, params Plugin[] plugins);

		void disableTapForTap();
		void enableTapForTap();

		void setYearOfBirth(int yearOfBirth);
		void setGender(Gender gender);
		void setLocation(double latitude, double longitude);
		void setUserAccountId(string userAccountId);

		bool isEnabled();

		void enableTestMode();
		void disableTestMode();
		bool isInTestMode();

		void setEnvironment(string environment);

		string getApiKey();
		string getVersion();
	}
}
