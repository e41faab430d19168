// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using Newtonsoft.Json;

namespace Telerik.MobileTesting.Framework
{
    public class IOSQuery : Query
    {
        [JsonProperty("class", NullValueHandling = NullValueHandling.Ignore)]
        public string Class { get; set; }
    }
}
