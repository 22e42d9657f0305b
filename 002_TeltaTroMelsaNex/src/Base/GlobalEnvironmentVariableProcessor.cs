/*
 * Stores and reads a boolean flag as a process-level environment variable. A shared lock
 * serializes the setter and the getter, and any exception either one raises is swallowed.
 */
using System;

namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// Responsible for maintaining and querying Environment variables related to different MelsaNex Global Flags.
    /// </summary>
    public static class GlobalEnvironmentVariableProcessor
    {

        #region Private Constants

        private const string _strEnvVarIsEnglishMelsaNex = "IsEnglishMelsaNex";

        #endregion
        #region Public Methods

        public static void IsEnglishMelsaNex( bool bIsEnglishMelsaNex )
        {
            lock( _objLock )
            {
                try
                {
                    // The flag is written as the exact text "true" or "false". If the write fails,
                    // the previous value remains.
                    Environment.SetEnvironmentVariable( _strEnvVarIsEnglishMelsaNex, bIsEnglishMelsaNex ? "true" : "false", EnvironmentVariableTarget.Process );
                }
                catch {}
            }
        }

        public static bool IsEnglishMelsaNex()
        {
            string strEnvVarIsEnglishMelsaNex = "true";
            lock (_objLock)
            {
                try
                {
                    // An unset variable yields null, which reads as false. The initial "true" only
                    // survives when this call throws.
                    strEnvVarIsEnglishMelsaNex = Environment.GetEnvironmentVariable(_strEnvVarIsEnglishMelsaNex, EnvironmentVariableTarget.Process);
                }
                catch { }
            }
            // The comparison is case-sensitive, so only the exact text "true" gives true.
            return strEnvVarIsEnglishMelsaNex == "true";
        }

        #endregion

        #region Private Fields

        private static object _objLock = new object();

        #endregion

    }
}
