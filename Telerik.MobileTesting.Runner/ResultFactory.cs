/*
 * Builds execution results bottom-up: operations into steps, steps into tests, and tests into one
 * suite inside an agent result. Each level's statistics come from counting the statuses of the
 * levels below it through Count. The statuses themselves are taken as passed in by the caller and
 * are not derived from the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner
{
    /// <summary>
    /// Builds the result tree; each level's statistics are counted from its children, and the
    /// agent result holds the tests in one suite.
    /// </summary>
    internal class ResultFactory
    {
        /// <summary>
        /// EndTime defaults to startTime, giving a zero-length operation; the message becomes the
        /// operation's reason detail.
        /// </summary>
        public OperationResult CreateOperationResult(string name, StatusType status, string message, DateTime startTime, DateTime? endTime = null)
        {
            return new OperationResult
            {
                Name = name,
                Status = status,
                Details = OperationDetail.CreateReasonResult(message),
                StartTime = startTime,
                EndTime = endTime ?? startTime
            };
        }

        /// <summary>
        /// The step's statistics count its own operations, so operations Passed, Failed, Passed
        /// give 2 passed, 1 failed and 0 skipped; Order stays null when not given.
        /// </summary>
        public StepResult CreateStepResult(string name, Guid id, StatusType status, OperationResult[] results, DateTime startTime, DateTime endTime, int? order = null)
        {
            return new StepResult
            {
                Name = name,
                Id = id,
                Status = status,
                Results = results,
                StartTime = startTime,
                EndTime = endTime,
                Order = order,
                Statistics = Count(results.Select(r => r.Status))
            };
        }

        public TestResult CreateTestResult(string name, Guid id, StatusType status, StepResult[] results, DateTime startTime, DateTime endTime)
        {
            // Operation statistics span the operations of every step, and step statistics span the
            // steps themselves.
            var statistics = new TestStatisticsEntry
            {
                OperationStats = Count(results.SelectMany(s => s.Results).Select(r => r.Status)),
                StepStats = Count(results.Select(s => s.Status))
            };
            return new TestResult { Name = name, Id = id, Status = status, Results = results, StartTime = startTime, EndTime = endTime, Statistics = statistics };
        }

        public AgentResult CreateAgentResult(Device device, string runName, StatusType status, TestResult[] results, DateTime startTime, DateTime endTime)
        {
            // Steps are flattened across all tests once and reused for both the operation and the
            // step counts.
            var steps = results.SelectMany(t => t.Results).ToList();
            var suiteStatistics = new SuiteStatisticsEntry
            {
                OperationStats = Count(steps.SelectMany(s => s.Results).Select(r => r.Status)),
                StepStats = Count(steps.Select(s => s.Status)),
                TestStats = Count(results.Select(t => t.Status))
            };
            var suite = new SuiteResult { Name = runName, Status = status, Results = results, StartTime = startTime, EndTime = endTime, Statistics = suiteStatistics };
            // The agent level copies the suite's counts and adds SuiteStats for its single suite,
            // so exactly one of those counters is 1 when status is Passed, Failed or Skipped.
            var statistics = new AgentStatisticsEntry
            {
                OperationStats = suiteStatistics.OperationStats,
                StepStats = suiteStatistics.StepStats,
                TestStats = suiteStatistics.TestStats,
                SuiteStats = Count(new[] { status })
            };

            // Agent is null without a device; otherwise PlatformKey is the device's runtime class
            // name, such as AndroidHybridDevice.
            return new AgentResult
            {
                Agent = device == null ? null : new AgentInfo { Id = device.DeviceId, PlatformKey = device.GetType().Name },
                RunName = runName,
                Status = status,
                Results = new[] { suite },
                StartTime = startTime,
                EndTime = endTime,
                Statistics = statistics
            };
        }

        /// <summary>
        /// Statuses other than Passed, Failed and Skipped fall in no counter, so the three can sum
        /// to less than the input; the list makes the input enumerate only once.
        /// </summary>
        private static StatisticsEntry Count(IEnumerable<StatusType> statuses)
        {
            var list = statuses.ToList();
            return new StatisticsEntry
            {
                Passed = list.Count(s => s == StatusType.Passed),
                Failed = list.Count(s => s == StatusType.Failed),
                Skipped = list.Count(s => s == StatusType.Skipped)
            };
        }
    }
}
