/*
 * Records one suite and the test results under it, with the suite's status, times and statistics.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class SuiteResult
    {
        public SuiteResult() { }

        [JsonProperty("name")]
        public String Name { get; set; }

        /// <summary>
        /// Always SUITE, written by name; like Version it has no setter, so reading JSON does not
        /// change it.
        /// </summary>
        [JsonProperty("type"), JsonConverter(typeof(StringEnumConverter))]
        public ResultType Type { get { return ResultType.SUITE; } }

        [JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
        public StatusType Status { get; set; }

        [JsonProperty("results")]
        public TestResult[] Results { get; set; }

        [JsonProperty("startTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime EndTime { get; set; }

        [JsonProperty("version"), JsonConverter(typeof(VersionConverter))]
        public Version Version { get { return ExecutionConsts.Version; } }

        /// <summary>
        /// SuiteStatisticsEntry counts operations, steps and tests but not suites, which only
        /// AgentStatisticsEntry adds; this property starts null.
        /// </summary>
        [JsonProperty("statistics")]
        public SuiteStatisticsEntry Statistics { get; set; }
    }
}
