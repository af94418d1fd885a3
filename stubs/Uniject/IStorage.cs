// Stand-in for Uniject's key-value storage interface (implemented by Uniject.Impl.UnityPlayerPrefsStorage).
namespace Uniject
{
	public interface IStorage
	{
		int GetInt(string key, int defaultValue);
		void SetInt(string key, int value);
		string GetString(string key, string defaultValue);
		void SetString(string key, string val);
	}
}
