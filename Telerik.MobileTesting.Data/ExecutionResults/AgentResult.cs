/*
 * Forms the top of the result tree: an agent result holds suite results, each suite holds test
 * results, each test holds step results and each step holds operation results. Every level carries
 * a status, start and end times and a fixed type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class AgentResult
    {
        public AgentResult() { }

        [JsonProperty("agent")]
        public AgentInfo Agent { get; set; }

        /// <summary>
        /// Type has only a getter that returns AGENT, so Json.NET writes it but cannot set it when
        /// reading; the same holds for Version, which comes from ExecutionConsts.
        /// </summary>
        [JsonProperty("type"), JsonConverter(typeof(StringEnumConverter))]
        public ResultType Type { get { return ResultType.AGENT; } }

        [JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
        public StatusType Status { get; set; }

        [JsonProperty("results")]
        public SuiteResult[] Results { get; set; }

        /// <summary>
        /// Times go through the UnixDateTimeConverter declared in this namespace and appear in JSON
        /// as milliseconds since the Unix epoch.
        /// </summary>
        [JsonProperty("startTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime EndTime { get; set; }

        [JsonProperty("runName")]
        public String RunName { get; set; }

        [JsonProperty("version"), JsonConverter(typeof(VersionConverter))]
        public Version Version { get { return ExecutionConsts.Version; } }

        [JsonProperty("statistics")]
        public AgentStatisticsEntry Statistics { get; set; }
    }
}
