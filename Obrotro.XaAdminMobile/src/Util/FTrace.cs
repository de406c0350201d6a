using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Obrotro.XaAdminMobile.Util
{
    /// <summary>
    /// Failure and detail tracing through System.Diagnostics.Trace, written to a timestamped log
    /// file in the user's temporary folder.
    /// </summary>
    internal static class FTrace
    {
        /// <summary>
        /// The log file the listener writes to.
        /// </summary>
        internal static readonly string LogFile = Path.Combine(Path.GetTempPath(), "Obrotro.XaAdminMobile.log");

        private static readonly object SyncRoot = new object();
        private static bool registered;

        /// <summary>
        /// Traces an exception caught in the given method.
        /// </summary>
        public static void Except(MethodBase method, Exception exception)
        {
            Write(method, "Exception: " + exception);
        }

        /// <summary>
        /// Traces a detail message from the given method.
        /// </summary>
        public static void Trace5(MethodBase method, string message)
        {
            Write(method, message);
        }

        private static void Write(MethodBase method, string message)
        {
            lock (SyncRoot)
            {
                // The listener is registered on first use, once, and every line is flushed so a
                // failure reaches the file even if the process ends right after.
                if (!registered)
                {
                    Trace.Listeners.Add(new TimestampTextFileTraceListener(LogFile));
                    Trace.AutoFlush = true;
                    registered = true;
                }

                Trace.WriteLine(string.Format("{0}.{1}: {2}", method.DeclaringType, method.Name, message));
            }
        }
    }
}
