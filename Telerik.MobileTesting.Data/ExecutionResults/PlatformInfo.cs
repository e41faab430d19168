using Newtonsoft.Json;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    /// <summary>
    /// Describes the device and OS the agent runs on. Browser is set only for web runs.
    /// </summary>
    public class PlatformInfo
    {
        public PlatformInfo() { }

        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("platformKey")]
        public String PlatformKey { get; set; }

        [JsonProperty("system")]
        public String System { get; set; }           // iOS, Android, Windows, etc.

        [JsonProperty("platform")]
        public String Platform { get; set; }         // HTC One, Nexus 4, iPhone 3GS, iPhone Retina 5, etc.

        [JsonProperty("systemVersion")]
        public String SystemVersion { get; set; }    // Version of the OS running on the device e.g. iOS 6, Android 4, etc.

        [JsonProperty("browser")]
        public BrowserInfo Browser { get; set; }
    }
}
