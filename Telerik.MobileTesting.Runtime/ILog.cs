namespace Telerik.MobileTesting.Runtime
{
    /// <summary>
    /// Where test code writes its messages during a run.
    /// </summary>
    public interface ILog
    {
        void LogInfo(string message);
    }
}
