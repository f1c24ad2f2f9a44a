namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents an optional demographic data option.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Should use setting with no targeting.
		/// </summary>
		Unknown,
		/// <summary>
		/// Should use setting to target male demographic.
		/// </summary>
		Male,
		/// <summary>
		/// Should use setting to target female demographic.
		/// </summary>
		Female
	}
}
