namespace TapForTap.API
{
	/// <summary>
	/// Represents the gender of a user.  To be used when calling
	/// {@link TapForTap#setGender(Gender) TapForTap.setGender}.
	/// </summary>
    public enum Gender
    {
		/// <summary>
		/// Specifically states that the gender is not known.
		/// </summary>
		none = -1,

		/// <summary>
		/// The user is male.
		/// </summary>
		male = 0,

		/// <summary>
		/// The user is female.
		/// </summary>
		female = 1
    }
}
