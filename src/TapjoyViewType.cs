/// <summary>
/// Enum values for specifying the TapjoyView type in the initTapjoyView function.
/// </summary>
public enum TapjoyViewType
{
	/// <summary>
	/// Show an offerwall in the Tapjoy View.
	/// </summary>
	OFFERWALL,

	/// <summary>
	/// Show a full screen advertisement in the Tapjoy View.
	/// </summary>
	FULL_SCREEN_AD,
	
	/// <summary>
	/// Show a video advertisement in the Tapjoy View.
	/// </summary>
	VIDEO_AD
}
