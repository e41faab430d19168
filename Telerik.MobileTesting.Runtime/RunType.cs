namespace Telerik.MobileTesting.Runtime
{
    /// <summary>
    /// What a run covers: a test list, one test, or selected steps of one test.
    /// </summary>
    public enum RunType
    {
        TestSuite,
        Manual,
        Step
    }
}
