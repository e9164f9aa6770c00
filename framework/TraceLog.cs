using System;
using System.Diagnostics;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Trace output of the framework, written to the trace listeners and the console's error stream.
    /// </summary>
    public static class TraceLog
    {
        public static void WriteException(Exception x)
        {
            Write(TraceLevel.Error, x.ToString(), x.Source);
        }

        public static void WriteException(string message)
        {
            Write(TraceLevel.Error, message, null);
        }

        public static void Write(TraceLevel level, string message, string source)
        {
            string line = string.Format("{0:HH:mm:ss.fff} {1} [{2}] {3}", DateTime.Now, level, source, message);
            Console.Error.WriteLine(line);
            Trace.WriteLine(line);
        }
    }
}
