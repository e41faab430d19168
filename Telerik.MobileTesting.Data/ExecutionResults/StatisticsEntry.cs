/*
 * Counts passed, failed and skipped items at one level; each count starts at zero and is written
 * as a JSON number.
 */
using Newtonsoft.Json;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class StatisticsEntry
    {
        public StatisticsEntry() { }

        [JsonProperty("passed")]
        public Int32 Passed { get; set; }

        [JsonProperty("failed")]
        public Int32 Failed { get; set; }

        [JsonProperty("skipped")]
        public Int32 Skipped { get; set; }
    }
}
