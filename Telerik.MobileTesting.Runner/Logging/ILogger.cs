using System;

namespace Telerik.MobileTesting.Runner.Logging
{
    /// <summary>
    /// Where the runner writes what happens during a run.
    /// </summary>
    public interface ILogger
    {
        void LogError(string message);

        void LogError(int code, string message);

        void LogError(int code, string message, Exception ex);

        void LogError(int code, string message, string error);

        void LogInfo(string message);

        void LogInfo(string format, params object[] args);

        void LogWarning(int code, string message);
    }
}
