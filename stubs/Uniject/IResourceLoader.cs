// Stand-in for Uniject's resource loader interface (implemented by Uniject.Impl.UnityResourceLoader).
using System.IO;

namespace Uniject
{
	public interface IResourceLoader
	{
		TextReader openTextFile(string path);
	}
}
