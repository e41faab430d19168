// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// One query object: a bag of key/values that the device matches against its elements. The
    /// recorded keys pass through unchanged.
    /// </summary>
    public class Query
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> values = new Dictionary<string, JToken>();
    }
}
