/// <summary>
/// What this build is and where it ships. BUILD_TYPE Free grants nothing that a purchase should;
/// the app ids are placeholders.
/// </summary>
public static class TGBuildConfig
{
	public static TGBuildType BUILD_TYPE = TGBuildType.Free;
	public static TGPlatformTarget BUILD_PLATFORM = TGPlatformTarget.Android_GooglePlay;

	public static string IOS_FREE_APPID = "000000001";
	public static string IOS_PAID_APPID = "000000002";
	public static string IOS_PREMIUM_APPID = "000000003";
	public static string MAC_PREMIUM_APPID = "000000004";
	// Store product ids are FULL_BUNDLE_ID + "." + bundle.
	public static string FULL_BUNDLE_ID = "com.example.flightsim";
}
