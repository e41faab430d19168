// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using Newtonsoft.Json;

namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// A device command: its name and its parameters.
    /// </summary>
    public class Command<T>
    {
        [JsonProperty("cmd")]
        public string Cmd { get; set; }

        [JsonProperty("params")]
        public T Params { get; set; }
    }
}
