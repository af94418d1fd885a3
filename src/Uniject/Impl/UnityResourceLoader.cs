/*
 * Loads a text asset from Resources by path and returns its text through a StringReader.
 */
using System.IO;
using UnityEngine;

namespace Uniject.Impl
{
    public class UnityResourceLoader : IResourceLoader
    {

        public UnityResourceLoader()
        {
        }

        #region IResourceLoader implementation

        public TextReader openTextFile(string path)
        {
            // If the asset is absent the cast result is null, so reading .text throws.
            return new System.IO.StringReader(((TextAsset)Resources.Load(path, typeof(TextAsset))).text);;
        }

        #endregion

    }
}
