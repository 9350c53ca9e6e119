/// <summary>
/// Specifies whether/how the store should be opened with IAP engagement ads.  Applies only to *First party*
/// unprompted store opens.
/// </summary>
public enum IAPEngagementType
{
	/// <summary>
	/// No engagement should be shown for IAP links that do not go through TapForTap SDK.
	/// </summary>
	NONE,

	/// <summary>
	/// Engagement is shown as overlay in innactive game.
	/// </summary>
	OVERLAY,

	/// <summary>
	/// Engagement is shown as end card when returning to active game.
	/// </summary>
	END_CARD,

	/// <summary>
	/// AUTOMATIC engagement attempts to show OVERLAY and falls back to END_CARD.  In all cases the user
	/// eventually sees the desired engagement.
	/// </summary>
	AUTOMATIC
}
