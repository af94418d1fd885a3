using UnityEngine;

namespace Uniject.Impl
{
    /// <summary>
    /// Reads come from PlayerPrefs. SetInt and SetString leave PlayerPrefs unchanged.
    /// </summary>
    public class UnityPlayerPrefsStorage : IStorage
    {
        public UnityPlayerPrefsStorage()
        {
        }

        #region IStorage implementation

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetInt(string key, int value)
        {
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public void SetString(string key, string val)
        {
        }
        #endregion
    }
}
