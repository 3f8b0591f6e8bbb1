using System.ComponentModel;

/// <summary>
/// Enum values for specifying tapjoyDisplayAd size in the showTapjoyDisplayAd method.
/// </summary>
public enum TapjoyDisplayAdSize
{
	/// <summary>
	/// Description holds width by height in pixels, readable through reflection.
	/// </summary>
	[Description("320x50")]SIZE_320X50,
	[Description("640x100")]SIZE_640X100,
	[Description("768x90")]SIZE_768X90
}
