/*
 * Groups the pass, fail and skip counts for one suite at three levels. The constructor fills all
 * three with zeroed entries so they can be counted into right away.
 */
using Newtonsoft.Json;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class SuiteStatisticsEntry
    {
        public SuiteStatisticsEntry()
        {
            this.OperationStats = new StatisticsEntry();
            this.StepStats = new StatisticsEntry();
            this.TestStats = new StatisticsEntry();
        }

        [JsonProperty("operationStats")]
        public StatisticsEntry OperationStats { get; set; }

        [JsonProperty("stepStats")]
        public StatisticsEntry StepStats { get; set; }

        [JsonProperty("testStats")]
        public StatisticsEntry TestStats { get; set; }
    }
}
