/*
 * Records one operation, the leaf of the result tree under StepResult: its name, its status, an
 * optional detail, a screenshot string and its start and end times.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class OperationResult
    {
        public OperationResult() { }

        [JsonProperty("name")]
        public String Name { get; set; }

        /// <summary>
        /// Always OPERATION; StringEnumConverter writes the enum's name rather than its number.
        /// </summary>
        [JsonProperty("type"), JsonConverter(typeof(StringEnumConverter))]
        public ResultType Type { get { return ResultType.OPERATION; } }

        [JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
        public StatusType Status { get; set; }

        [JsonProperty("details")]
        public OperationDetail Details { get; set; }

        [JsonProperty("screenshot")]
        public String Screenshot { get; set; }

        /// <summary>
        /// With the converter in this namespace, a start time one second after the Unix epoch is
        /// written as 1000.
        /// </summary>
        [JsonProperty("startTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime"), JsonConverter(typeof(UnixDateTimeConverter))]
        public DateTime EndTime { get; set; }

        [JsonProperty("version"), JsonConverter(typeof(VersionConverter))]
        public Version Version { get { return ExecutionConsts.Version; } }
    }
}
