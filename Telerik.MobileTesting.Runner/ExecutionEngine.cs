/*
 * Runs iOS, Android and web tests against a device and builds nested results: operation results
 * inside step results, inside test results, inside one agent result. Execute picks either a
 * single-test path or a test-list path. Each test goes through RunTest, which picks a typed action
 * executor. ExecuteTest then launches the app, loads any code-behind, runs the selected and
 * enabled steps in order, and closes the app. Fields shared by the tests of one list decide
 * whether the app is launched and closed once per list or once per test. Progress is reported
 * through the StepExecuted, TestExecuted and LogMessage events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.Extensions;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors;
using Telerik.MobileTesting.Runtime;

namespace Telerik.MobileTesting.Runner
{
    internal class ExecutionEngine
    {
        public ExecutionEngine()
        {
            _resultFactory = new ResultFactory();
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it when nothing has subscribed does
        /// not throw.
        /// </summary>
        public event Action<Test, Step, StepResult> StepExecuted = delegate { };
        public event Action<Test, TestResult> TestExecuted = delegate { };
        public event Action<LogEntryType, string> LogMessage = delegate { };

        public RunContext Context => _context;

        /// <summary>
        /// Stores the context in the static RunContext.Current and in this instance before running.
        /// Every run type other than TestSuite takes the single-test path.
        /// </summary>
        public AgentResult Execute(RunContext context)
        {
            RunContext.Current = context;
            _context = context;

            if (context.Type != RunType.TestSuite)
            {
                return RunSingleTest(context);
            }
            if (context.Type == RunType.TestSuite)
            {
                return RunTestList(context);
            }

            return new AgentResult();
        }

        private AgentResult RunTestList(RunContext context)
        {
            var tests = context.TestList.GetTests().ToList();

            var testResults = new List<TestResult>();
            var agentStartTime = DateTime.Now;

            // Read once per list; ExecuteLaunchAppAction and ExecuteStopAppAction use it with
            // _isAppLaunched and _shouldClose to keep one app session open across the whole list.
            _recycleApp = context.TestList.Settings.RecycleApp;

            var idx = 0;
            foreach (var test in tests)
            {
                // A non-empty list-level identifier overrides the identifier of every test in the
                // list.
                if (!string.IsNullOrEmpty(context.TestList.Settings.AppIdentifier))
                {
                    test.AppIdentifier = context.TestList.Settings.AppIdentifier;
                }
                idx++;

                context.Test = test;

                // True only for the last test, e.g. with 3 tests idx becomes 1, 2, 3 and only the
                // third sees true, so a recycled app is closed once at the end.
                _shouldClose = idx == tests.Count;

                var result = RunTest(test, context);
                testResults.Add(result);
            }

            // The list fails if any single test failed, otherwise it passes.
            var status = testResults.Any(tr => tr.Status == StatusType.Failed)
                ? StatusType.Failed
                : StatusType.Passed;

            // Create and return agent result
            return _resultFactory.CreateAgentResult(context.Device, Context.RunName, status,
                testResults.ToArray(), agentStartTime,
                DateTime.Now);
        }

        private AgentResult RunSingleTest(RunContext context)
        {
            var test = context.Test;

            var agentStartTime = DateTime.Now;

            var testResults = new List<TestResult>();
            var status = StatusType.Passed;

            var result = RunTest(test, context);

            testResults.Add(result);

            if (result.Status == StatusType.Failed)
            {
                status = StatusType.Failed;
            }

            // Create and return agent result
            return _resultFactory.CreateAgentResult(context.Device, Context.RunName, status,
                testResults.ToArray(), agentStartTime,
                DateTime.Now);
        }

        /// <summary>
        /// Picks the executor from the test's base type and casts the context device to the
        /// matching type; the `as` cast gives null if the device is of another type. Any other test
        /// type throws.
        /// </summary>
        private TestResult RunTest(Test test, RunContext context)
        {
            TestResult result = null;

            switch (test.GetBaseTestType())
            {
                case TestType.IOS:
                    result = ExecuteTest(context.Device as IOSDevice, test, new ActionExecutor<IOSDevice>());
                    break;
                case TestType.Android:
                    result = ExecuteTest(context.Device as AndroidDevice, test, new ActionExecutor<AndroidDevice>());
                    break;
                case TestType.Web:
                    result = ExecuteTest(context.Device as WebDevice, test, new ActionExecutor<WebDevice>());
                    break;
                default:
                    throw new Exception("Not supported type");
            }

            return result;
        }

        /// <summary>
        /// Creates the result as Passed up front and publishes it on Context.CurrentOperationResult
        /// while the executor runs. Any exception is caught and turned into a Failed result
        /// carrying its message, so a failing action never breaks out of the step loop.
        /// </summary>
        private OperationResult ExecuteAction<TDevice>(TDevice device, StepPlatform platform,
            ActionDescriptor actionDescriptor, IActionExecutor<TDevice> actionExecutor, ElementIndex elementIndex, Guid elementId)
            where TDevice : Device
        {
            var result = _resultFactory.CreateOperationResult(actionDescriptor.Action, StatusType.Passed, "success", DateTime.Now);
            Context.CurrentOperationResult = result;

            try
            {
                actionExecutor.ExecuteAction(device, platform, actionDescriptor, elementIndex, elementId);
            }
            catch (Exception ex)
            {
                result.Details = OperationDetail.CreateReasonResult(ex.Message);
                result.Status = StatusType.Failed;
            }

            result.EndTime = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Flattens the element tree depth-first into index.ById, keyed by element Id, so an action
        /// can reach any nested element without walking the tree. A null collection ends the
        /// recursion.
        /// </summary>
        private void BuildElementIndex(IEnumerable<Element> elements, ElementIndex index)
        {
            if (elements == null)
                return;

            foreach (var element in elements)
            {
                index.ById[element.Id] = element;
                BuildElementIndex(element.Children, index);
            }
        }

        /// <summary>
        /// Runs one test and returns its result. Once skipSteps is set, every later action except
        /// Close is recorded as Skipped instead of run. forceClose marks a failed launch, after
        /// which no close step is run.
        /// </summary>
        private TestResult ExecuteTest<TDevice>(TDevice device, Test test,
            IActionExecutor<TDevice> actionExecutor)
            where TDevice : Device
        {
            var selectedSteps = Context.SelectedSteps;
            var skipSteps = false;
            var forceClose = false;
            var testStartTime = DateTime.Now;
            var stepResults = new List<StepResult>();
            var status = StatusType.Passed;

            // Build the element index
            var index = new ElementIndex();
            BuildElementIndex(test.Elements, index);

            // Execute Launch action
            if (Context.Type != RunType.Step && !ExecuteLaunchAppAction(device, test, stepResults, actionExecutor))
            {
                // A failed launch fails the test, skips all of its steps and suppresses the close
                // step. Runs of type Step never launch the app here.
                forceClose = true;
                skipSteps = true;
                status = StatusType.Failed;
            }

            // this load should happen after driver starts the app to ensure that all .dlls are loaded, before Launch
            // all code-behind code should be inside Launch otherwise its blocking
            if (test.HasCodeBehind)
            {
                string message;

                // On failure the error is recorded as a one-operation step result, so it appears
                // alongside the real steps, and it is also logged. On success the code-behind is
                // told that the test is starting.
                if (!LoadCodeBehind(out message))
                {
                    skipSteps = true;
                    status = StatusType.Failed;

                    // add fake step result with 1 operation result representing error that will be in html report
                    var stepResult = CreateEmptyStepResult("Load code-behind", message, StatusType.Failed);

                    stepResults.Add(stepResult);

                    LogMessage(LogEntryType.Error, message);
                }
                else
                {
                    CodeHandler.Instance.InvokeBeforeTestStarted();
                }
            }


            var stepIndex = 0;
            
            // Steps run by Order. stepIndex is 1-based and counts every step, disabled or not, so
            // with selected steps {2, 4} only the second and fourth steps by Order run, and only
            // if they are enabled.
            foreach (var step in test.Steps.OrderBy(s => s.Order))
            {
                Context.CurrentStep = step;

                stepIndex = stepIndex + 1;

                if (selectedSteps != null && !selectedSteps.Contains(stepIndex))
                {
                    continue;
                }

                if (!step.IsEnabled)
                {
                    continue;
                }

                var stepStartTime = DateTime.Now;
                var operationResults = new List<OperationResult>();
                var stepStatus = skipSteps ? StatusType.Skipped : StatusType.Passed; // steps with no operations do not fail the test

                foreach (var actionDescriptor in step.ActionDescriptors)
                {
                    // Reset for each action; it stays null for actions that are skipped.
                    Context.CurrentOperationResult = null;
                    OperationResult operationResult;
                    
                    if (skipSteps)
                    {
                        // do not skip the close action
                        if (actionDescriptor.Action != "Close")
                        {
                            operationResult = _resultFactory.CreateOperationResult(actionDescriptor.Action, StatusType.Skipped,
                                "Skipped.", DateTime.Now, DateTime.Now);
                            operationResults.Add(operationResult);
                            continue;
                        }
                    }

                    operationResult = ExecuteAction(device, step.Platform, actionDescriptor, actionExecutor, index, step.ElementId);

                    if (operationResult.Status == StatusType.Failed)
                    {
                        // With ContinueOnFailure false, the remaining actions of this step and all
                        // later steps are skipped. With true, the test is still marked failed but
                        // execution goes on.
                        skipSteps = step.ContinueOnFailure == false; // if negative - stop
                        status = StatusType.Failed;
                        stepStatus = StatusType.Failed;
                    }

                    operationResults.Add(operationResult);
                }

                var stepResult = _resultFactory.CreateStepResult(step.DisplayName, step.Id, stepStatus,
                    operationResults.ToArray(), stepStartTime, DateTime.Now, step.Order);

                stepResults.Add(stepResult);

                StepExecuted(test, step, stepResult);
            }

            // Runs whenever the test has code-behind, including when loading it failed above.
            if (test.HasCodeBehind)
            {
                // stop test code and release objects
                CodeHandler.Instance.InvokeAfterTestCompleted();
                CodeHandler.Instance.UnLoadTestCodeBehind();
            }

            // The close step runs when the test does not reuse the app or the run is Manual. It is
            // not run for Step runs or after a failed launch, and a failed close fails the test.
            if (!test.ReuseApp || Context.Type == RunType.Manual)
            {
                // RecycleApp can never be set to true when running single test or a group of selected steps
                if (Context.Type != RunType.Step && !forceClose && !ExecuteStopAppAction(device, test, stepResults, actionExecutor))
                {
                    status = StatusType.Failed;
                }
            }

            // Create and return test result
            var testResult = _resultFactory.CreateTestResult(test.Name, test.Id, status,
                stepResults.ToArray(), testStartTime, DateTime.Now);

            TestExecuted(test, testResult);

            return testResult;
        }

        /// <summary>
        /// Executes actions of the specified step.
        /// </summary>
        private StatusType ExecuteCustomStep<TDevice>(Step step, TDevice device, Test test, List<StepResult> stepResults,
            IActionExecutor<TDevice> actionExecutor)
            where TDevice : Device
        {
            var stepStartTime = DateTime.Now;
            var operationResults = new List<OperationResult>();
            var status = StatusType.Passed;

            // Execute all operations of step
            foreach (var actionDescriptor in step.ActionDescriptors)
            {
                // Unlike the steps in ExecuteTest, no element index or element id is passed, and
                // every action runs even after one fails; any failed action makes the whole step
                // Failed.
                var operationResult = ExecuteAction(device, step.Platform, actionDescriptor, actionExecutor, null, Guid.Empty);

                if (operationResult.Status == StatusType.Failed)
                {
                    status = StatusType.Failed;
                }

                operationResults.Add(operationResult);
            }

            var stepResult = _resultFactory.CreateStepResult(step.DisplayName, step.Id, status,
                operationResults.ToArray(), stepStartTime, DateTime.Now);

            StepExecuted(test, step, stepResult);

            stepResults.Add(stepResult);

            return status;
        }

        /// <summary>
        /// Builds a synthetic step with one action taken from test.AppIdentifier: Launch with appId
        /// for iOS, Launch with package for Android, and Navigate to with uri for web. Any other
        /// type gets a step with no actions, which ExecuteCustomStep reports as Passed.
        /// </summary>
        private Step CreateLaunchStep(Test test)
        {
            var step = new Step();

            if (test.GetBaseTestType() == TestType.IOS)
            {
                var action = new ActionDescriptor();

                action.Action = "Launch";
                action["appId"] = test.AppIdentifier; // elementId
                action.Id = Guid.NewGuid();

                step.AddAction(action);
                step.DisplayName = string.Format("{0} '{1}'", "Launch", test.AppIdentifier);
                step.Platform = StepPlatform.IOS;
                step.Id = Guid.NewGuid();
            }
            else if (test.GetBaseTestType() == TestType.Android)
            {
                var action = new ActionDescriptor();

                action.Action = "Launch";
                action["package"] = test.AppIdentifier;

                step.AddAction(action);
                step.DisplayName = string.Format("{0} '{1}'", "Launch", test.AppIdentifier);
                step.Platform = StepPlatform.Android;
            }
            else if (test.TestType == TestType.Web)
            {
                var action = new ActionDescriptor();

                action.Action = "Navigate to";
                action["uri"] = test.AppIdentifier;

                step.AddAction(action);
                step.DisplayName = string.Format("{0} '{1}'", "Navigate to", test.AppIdentifier);
                step.Platform = StepPlatform.Web;
            }

            return step;
        }

        private bool ExecuteLaunchAppAction<TDevice>(TDevice device, Test test, List<StepResult> stepResults,
            IActionExecutor<TDevice> actionExecutor)
            where TDevice : Device
        {
            // With recycling on, only the first successful launch in a list actually starts the
            // app; later tests reuse it.
            if (_recycleApp && _isAppLaunched)
            {
                //we have started up the app in onetest, no need to do it in every test
                return true;
            }

            var launchStep = CreateLaunchStep(test);
            StatusType status = ExecuteCustomStep(launchStep, device, test, stepResults, actionExecutor);
            // Only a launch that passed marks the app launched, so the next test tries again.
            _isAppLaunched = status == StatusType.Passed;

            return status == StatusType.Passed;
        }

        /// <summary>
        /// Builds a step result holding a single operation, with an empty step Id, to report an
        /// error that is not tied to a real step.
        /// </summary>
        private StepResult CreateEmptyStepResult(string action, string message, StatusType status)
        {
            var operationResults = new List<OperationResult>();
            operationResults.Add(_resultFactory.CreateOperationResult(action, status, message, DateTime.Now));

            return _resultFactory.CreateStepResult(action, Guid.Empty, status,
                operationResults.ToArray(), DateTime.Now, DateTime.Now);
        }

        /// <summary>
        /// Builds the Close step for iOS and Android; for any other type the step has no actions.
        /// </summary>
        private Step CreateCloseStep(Test test)
        {
            var step = new Step();
            if (test.GetBaseTestType() == TestType.IOS)
            {
                var action = new ActionDescriptor();

                action.Action = "Close";
                action.Id = Guid.NewGuid();

                step.AddAction(action);
                step.DisplayName = "Close";
                step.Platform = StepPlatform.IOS;
                step.Id = Guid.NewGuid();
            }
            else if (test.GetBaseTestType() == TestType.Android)
            {
                var action = new ActionDescriptor();

                action.Action = "Close";

                step.AddAction(action);
                step.DisplayName = "Close";
                step.Platform = StepPlatform.Android;
            }

            return step;
        }

        private bool ExecuteStopAppAction<TDevice>(TDevice device, Test test, List<StepResult> stepResults,
            IActionExecutor<TDevice> actionExecutor)
            where TDevice : Device
        {
            // Because && binds before ||, closing is skipped for every web test. It is also
            // skipped for mobile tests when recycling is on and the test is not the last in the
            // list, e.g. test 2 of 3 keeps the app open while test 3 closes it.
            if (_recycleApp && !_shouldClose || test.TestType == TestType.Web)
            {
                return true;
            }

            var closeStep = CreateCloseStep(test);
            StatusType status = ExecuteCustomStep(closeStep, device, test, stepResults, actionExecutor);
            // Cleared even when the close failed, so the next test launches the app again.
            _isAppLaunched = false;

            return status == StatusType.Passed;
        }

        /// <summary>
        /// Catches any load exception and turns it into false plus the exception message; error
        /// stays empty on success.
        /// </summary>
        private bool LoadCodeBehind(out string error)
        {
            error = string.Empty;

            try
            {
                CodeHandler.Instance.LoadTestCodeBehind();
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        #region Fields

        private readonly ResultFactory _resultFactory;
        private RunContext _context;
        /// <summary>
        /// Set from the list settings in RunTestList and kept between tests.
        /// </summary>
        private bool _recycleApp;
        /// <summary>
        /// Shared across tests so a recycled app session is launched only once.
        /// </summary>
        private bool _isAppLaunched;
        /// <summary>
        /// True only while the last test of a list runs.
        /// </summary>
        private bool _shouldClose;
        #endregion Fields
    }
}
