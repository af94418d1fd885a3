// Stand-in for Unity Standard Assets' CrossPlatformInput and Cameras namespaces: the game only names them in a `using`.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class NamespacePlaceholder { }
}

namespace UnityStandardAssets.Cameras
{
	public static class NamespacePlaceholder { }
}
