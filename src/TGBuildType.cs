/// <summary>
/// Kinds of build that TGBuildConfig.BUILD_TYPE chooses between.
/// </summary>
public enum TGBuildType
{
	Free,
	Paid,
	Premium,
	GOOGLE_PLAY,
	AMAZON
}
