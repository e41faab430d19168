/*
 * Writes log messages to the console with a prefix naming their kind, showing errors in dark red
 * and warnings in yellow.
 */
using System;

namespace Telerik.MobileTesting.Runner.Logging
{
    public class ConsoleLogger : ILogger, Runtime.ILog
    {
        const ConsoleColor RED = ConsoleColor.DarkRed;
        const ConsoleColor YELLOW = ConsoleColor.Yellow;

        public void LogError(string message)
        {
            // Each coloured method saves the current foreground colour and restores it after
            // writing, so later output keeps the caller's colour.
            var oldColor = Console.ForegroundColor;
            Console.ForegroundColor = RED;
            Console.WriteLine("Error: '{0}'", message);
            Console.ForegroundColor = oldColor;
        }

        public void LogError(int code, string message)
        {
            var oldColor = Console.ForegroundColor;
            Console.ForegroundColor = RED;
            Console.WriteLine("Error: {0} - '{1}'", code, message);
            Console.ForegroundColor = oldColor;
        }

        public void LogError(int code, string message, Exception ex)
        {
            var oldColor = Console.ForegroundColor;
            Console.ForegroundColor = RED;
            Console.WriteLine("Error: {0} - '{1}'", code, message);
            // The exception's message and stack trace follow the header on separate lines.
            Console.WriteLine(ex.Message);
            Console.WriteLine(ex.StackTrace);
            Console.ForegroundColor = oldColor;
        }

        public void LogError(int code, string message, string error)
        {
            var oldColor = Console.ForegroundColor;
            Console.ForegroundColor = RED;
            Console.WriteLine("Error: {0} - '{1}'", code, message);
            Console.WriteLine(error);
            Console.ForegroundColor = oldColor;
        }

        public void LogInfo(string message)
        {
            Console.WriteLine("Info: {0}", message);
        }

        /// <summary>
        /// Passes the format straight to Console.WriteLine, so unlike the other overload no "Info:"
        /// prefix is added.
        /// </summary>
        public void LogInfo(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        public void LogWarning(int code, string message)
        {
            var oldColor = Console.ForegroundColor;
            Console.ForegroundColor = YELLOW;
            Console.WriteLine("Warning: {0} - '{1}'", code, message);
            Console.ForegroundColor = oldColor;
        }
    }
}
