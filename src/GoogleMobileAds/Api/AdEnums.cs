/*
 * Declares ad screen positions, a gender value, and a native ad type with one member,
 * CustomTemplate.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition : int
	{
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
		Center = 6,
	}

	public enum Gender : int
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}

	public enum NativeAdType : int
	{
		CustomTemplate = 0,
	}
}
