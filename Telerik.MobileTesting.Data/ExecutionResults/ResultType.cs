/*
 * The levels an execution result can belong to, from the agent down to a single operation.
 */
namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public enum ResultType
    {
        AGENT,
        SUITE,
        TEST,
        STEP,
        OPERATION
    }
}
