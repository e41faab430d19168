/*
 * Records one test step, the operation results under it, its status and times, an id and the
 * step's operation statistics.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class StepResult
    {
        public StepResult() { }

        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("type"), JsonConverter(typeof(StringEnumConverter))]
        public ResultType Type { get { return ResultType.STEP; } }

        [JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
        public StatusType Status { get; set; }

        [JsonProperty("results")]
        public OperationResult[] Results { get; set; }

        [JsonProperty("startTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime EndTime { get; set; }

        [JsonProperty("version"), JsonConverter(typeof(VersionConverter))]
        public Version Version { get { return ExecutionConsts.Version; } }

        [JsonProperty("id")]
        public Guid Id { get; set; }

        /// <summary>
        /// This is a plain StatisticsEntry, unlike the multi-level entries used by TestResult and
        /// SuiteResult. It starts null because the constructor sets nothing.
        /// </summary>
        [JsonProperty("statistics")]
        public StatisticsEntry Statistics { get; set; }

        /// <summary>
        /// Order is nullable; with Json.NET's default settings an unset order is written as null
        /// rather than left out.
        /// </summary>
        [JsonProperty("order")]
        public Int32? Order { get; set; }
    }
}
