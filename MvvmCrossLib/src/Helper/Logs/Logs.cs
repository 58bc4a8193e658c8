using System;

namespace MvvmCrossLib.Helper.Logs
{
    /// <summary>
    /// Console logger. isSendLog marks entries meant for a remote log; there is no remote target
    /// here, so it only tags the line.
    /// </summary>
    public static class Logs
    {
        public static void Log(string message)
        {
            Write("LOG", message, false);
        }

        public static void LogInfo(string message, bool isSendLog = false)
        {
            Write("INFO", message, isSendLog);
        }

        public static void LogWarning(string message)
        {
            Write("WARNING", message, false);
        }

        public static void LogError(string message, bool isSendLog = false)
        {
            Write("ERROR", message, isSendLog);
        }

        public static void LogEx(this Exception ex, string message = "", bool isSendLog = false)
        {
            Write("EXCEPTION", message + Environment.NewLine + ex, isSendLog);
        }

        private static void Write(string level, string message, bool isSendLog)
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} [{level}]{(isSendLog ? " [send]" : "")} {message}");
        }
    }
}
