/*
 * Holds an agent's id and platform key plus a nested PlatformInfo, which Json.NET reads and writes
 * under the names in the JsonProperty attributes.
 */
using Newtonsoft.Json;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class AgentInfo
    {
        public AgentInfo() { }

        [JsonProperty("id")]
        public String Id { get; set; }

        [JsonProperty("platformKey")]
        public String PlatformKey { get; set; }

        [JsonProperty("platformInfo")]
        public PlatformInfo PlatformInfo { get; set; }
    }
}
