namespace Telerik.MobileTesting.Runner
{
    /// <summary>
    /// The kind of a message the engine reports through its LogMessage event.
    /// </summary>
    public enum LogEntryType
    {
        Info,
        Warning,
        Error
    }
}
