/*
 * Records one test, the step results under it, its status and times, an id and its statistics.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class TestResult
    {
        public TestResult() { }

        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("type"), JsonConverter(typeof(StringEnumConverter))]
        public ResultType Type { get { return ResultType.TEST; } }

        [JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
        public StatusType Status { get; set; }

        [JsonProperty("results")]
        public StepResult[] Results { get; set; }

        [JsonProperty("startTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime EndTime { get; set; }

        [JsonProperty("version"), JsonConverter(typeof(VersionConverter))]
        public Version Version { get { return ExecutionConsts.Version; } }

        /// <summary>
        /// Serialized through Json.NET's Guid handling as a string.
        /// </summary>
        [JsonProperty("id")]
        public Guid Id { get; set; }

        /// <summary>
        /// TestStatisticsEntry counts only operations and steps; unlike StepResult, this class has
        /// no order field.
        /// </summary>
        [JsonProperty("statistics")]
        public TestStatisticsEntry Statistics { get; set; }
    }
}
