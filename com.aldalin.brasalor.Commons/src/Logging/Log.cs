using System;

namespace com.aldalin.brasalor.Commons.Logging
{
    /// <summary>
    /// The application log, written through 'System.Diagnostics.Trace' so that the host chooses the listeners.
    /// A message given without arguments is written as it is, not formatted.
    /// </summary>
    public static class Log
    {
        public static void Trace(string message, params object[] args) { Write("TRACE", message, args); }

        public static void Info(string message, params object[] args) { Write("INFO", message, args); }

        public static void Error(string message, params object[] args) { Write("ERROR", message, args); }

        public static void Error(Exception exception) { Write("ERROR", exception?.ToString(), null); }

        private static void Write(string level, string message, object[] args)
        {
            var text = args == null || args.Length == 0 ? message : string.Format(message, args);
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + level + " " + text);
        }
    }
}
