/*
 * ILogger that writes to Unity's console only in debug builds. Log and LogError add "prefix: "
 * when prefix is set, and format through safeFormat, which falls back to the raw message on a
 * FormatException. LogWarning formats with String.Format directly and adds no prefix.
 */
using System;
using UnityEngine;

namespace Uniject.Impl
{
    public class UnityLogger : ILogger
    {

        #region ILogger implementation

        public void LogWarning (string message, params object[] formatArgs)
        {
            if (Debug.isDebugBuild)
            {
                Debug.LogWarning (String.Format (message, formatArgs));
            }
        }

        public string prefix { get; set; }

        #endregion

        #region ILogger implementation

        /// <summary>
        /// Written only in debug builds, with the prefix, as errors are.
        /// </summary>
        public void Log (string message)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log (formatMessageWithPrefix (message));
            }
        }

        public void Log (string message, object[] args)
        {
            Log (
                safeFormat (message, args)
            );
        }

        public void LogError (string message, params object[] formatArgs)
        {
            if (Debug.isDebugBuild)
            {
                Debug.LogError (formatMessageWithPrefix (safeFormat (message, formatArgs)));
            }
        }

        #endregion

        private string safeFormat (string message, params object[] formatArgs)
        {
            try
            {
                return String.Format (message, formatArgs);
            }
            catch (FormatException e)
            {
                // Logs the exception data, then the raw message is returned unformatted.
                Log (e.Data.ToString ());
            }
            return message;
        }

        private string formatMessageWithPrefix (string message)
        {
            // A null prefix leaves the message unchanged; otherwise "p" and "hi" give "p: hi".
            return prefix == null ? message : safeFormat ("{0}: {1}", prefix, message);
        }
    }
}
