namespace TapForTap.API
{
    /// <summary>
    /// Specifies the position of the banner.
    /// </summary>
	public enum AdPosition
	{
        /// <summary>
        /// The banner will appear at the top of the screen.
        /// </summary>
		TopCenter,

        /// <summary>
        /// The banner will appear at the bottom of the screen.
        /// </summary>
        BottomCenter,

		/// <summary>
		/// The banner will appear at the top left of the screen.
		/// </summary>
		TopLeft,

		/// <summary>
		/// The banner will appear at the top right of the screen.
		/// </summary>
		TopRight,

		/// <summary>
		/// The banner will appear at the bottom left of the screen.
		/// </summary>
		BottomLeft,
		
		/// <summary>
		/// The banner will appear at the bottom right of the screen.
		/// </summary>
		BottomRight
	}
}
