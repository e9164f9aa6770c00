using System;
using System.Diagnostics;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Message log of the instrument control components. Each line goes to the console of the
    /// hosting process and to the trace listeners.
    /// </summary>
    public static class LCCLogging
    {
        /// <summary>
        /// Writes one message with the name of the component that sent it.
        /// </summary>
        public static void LogMessage(string message, string source)
        {
            string line = string.Format("{0:HH:mm:ss.fff} [{1}] {2}", DateTime.Now, source, message);
            Console.WriteLine(line);
            Trace.WriteLine(line);
        }

        /// <summary>
        /// Writes an exception with the name of the component that caught it.
        /// </summary>
        public static void LogException(Exception x, string source)
        {
            LogMessage("EXCEPTION " + x.GetType().Name + ": " + x.Message, source);
        }
    }
}
