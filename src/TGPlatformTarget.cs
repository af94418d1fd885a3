/// <summary>
/// Store platforms that TGBuildConfig.BUILD_PLATFORM chooses between.
/// </summary>
public enum TGPlatformTarget
{
	Android_GooglePlay,
	Apple_iOS,
	Apple_MacOSX,
	HTML5_WebGL
}
