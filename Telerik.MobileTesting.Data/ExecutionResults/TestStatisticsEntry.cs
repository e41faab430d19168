/*
 * Groups the pass, fail and skip counts for one test at the operation and step levels; the
 * constructor creates both with zero counts.
 */
using Newtonsoft.Json;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class TestStatisticsEntry
    {
        public TestStatisticsEntry()
        {
            this.OperationStats = new StatisticsEntry();
            this.StepStats = new StatisticsEntry();
        }

        [JsonProperty("operationStats")]
        public StatisticsEntry OperationStats { get; set; }

        [JsonProperty("stepStats")]
        public StatisticsEntry StepStats { get; set; }
    }
}
