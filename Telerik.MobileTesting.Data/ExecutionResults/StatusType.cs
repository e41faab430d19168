/*
 * The outcome recorded for an execution result: passed, failed or skipped.
 */
namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public enum StatusType
    {
        Passed,
        Failed,
        Skipped
    }
}
