/*
 * Groups the pass, fail and skip counts for an agent at four levels: operations, steps, tests and
 * suites.
 */
using Newtonsoft.Json;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class AgentStatisticsEntry
    {
        /// <summary>
        /// All four entries start as new StatisticsEntry objects with zero counts, so a fresh
        /// instance can be counted into without null checks.
        /// </summary>
        public AgentStatisticsEntry()
        {
            this.OperationStats = new StatisticsEntry();
            this.StepStats = new StatisticsEntry();
            this.TestStats = new StatisticsEntry();
            this.SuiteStats = new StatisticsEntry();
        }

        [JsonProperty("operationStats")]
        public StatisticsEntry OperationStats { get; set; }

        [JsonProperty("stepStats")]
        public StatisticsEntry StepStats { get; set; }

        [JsonProperty("suiteStats")]
        public StatisticsEntry SuiteStats { get; set; }

        [JsonProperty("testStats")]
        public StatisticsEntry TestStats { get; set; }
    }
}
