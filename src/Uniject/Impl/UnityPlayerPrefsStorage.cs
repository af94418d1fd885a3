/*
 * Adapts Unity's PlayerPrefs to IStorage with one PlayerPrefs call per method, so its keys share
 * one global namespace with every other PlayerPrefs user, and getters return the caller's default
 * for an absent key.
 */
using UnityEngine;

namespace Uniject.Impl
{
    /// <summary>
    /// Reads and writes go through PlayerPrefs.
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
            // Nothing is saved here. Writes reach disk only when PlayerPrefs.Save runs or the
            // application quits.
            PlayerPrefs.SetInt(key, value);
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public void SetString(string key, string val)
        {
            PlayerPrefs.SetString(key, val);
        }
        #endregion
    }
}
