/*
 * Holds a browser's name and version; Json.NET's VersionConverter writes the Version as its dotted
 * string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class BrowserInfo
    {
        public BrowserInfo() { }

        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("version"), JsonConverter(typeof(VersionConverter))]
        public Version Version { get; set; }
    }
}
