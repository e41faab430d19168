namespace Telerik.MobileTesting.Runtime
{
    using System.Collections.Generic;
    using Data.ExecutionResults;
    using Data.ObjectModel;
    using Framework;

    /// <summary>
    /// Everything one run needs: what to run, on which device, where results go, and the test,
    /// step and operation being run now.
    /// </summary>
    public class RunContext : IRunContext
    {
        public static RunContext Current { get; set; }

        public RunType Type { get; set; }

        public string RunName { get; set; }

        public Device Device { get; set; }

        public Test Test { get; set; }

        public TestList TestList { get; set; }

        public IEnumerable<int> SelectedSteps { get; set; }

        public string OutputDir { get; set; }

        public string OutputFile { get; set; }

        public ILog Log { get; set; }

        public Step CurrentStep { get; set; }

        public OperationResult CurrentOperationResult { get; set; }
    }
}
